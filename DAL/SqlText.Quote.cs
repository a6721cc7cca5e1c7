/*
 * Escapes text for single-quoted SQL literals by doubling each single quote; null is returned
 * unchanged.
 */
namespace DAL
{
    internal static partial class SqlText
    {
        //转义单引号
        public static string Quote(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''");
        }
    }
}
