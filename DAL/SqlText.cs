/*
 * Doubles every single quote so a value can sit inside a quoted SQL literal; null stays null.
 */
namespace DAL
{
    /// <summary>
    /// SQL 字符串转义
    /// </summary>
    internal static partial class SqlText
    {
        public static string Escape(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''");
        }
    }
}
