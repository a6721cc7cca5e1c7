/*
 * Declares the three SQL operations every helper must provide and chooses the concrete helper at
 * run time from configuration. GetInstance reads the DateType app setting and returns an
 * AccessHelper or SqlHelper built with the matching connection string.
 */
using System;
using System.Data;


    /// <summary>
    /// 定义一个类 只由此类来操作相应的数据库
    /// </summary>
namespace Common
{
    public abstract class BaseHelper
    {
        /// <summary>
        /// 用于操作数据库的公共抽象方法
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public abstract IDataReader ExecuteReader(string sql);
        public abstract int ExecuteNonQuery(string sql);
        public abstract object ExecuteSclar(string sql);
        public static BaseHelper GetInstance(string connection)
        {
            BaseHelper baseHelper = null;
            /*获取DateType配置,创建对象，访问相应的数据库*/
            string dataBasesType = System.Configuration.ConfigurationManager.AppSettings["DateType"].ToString().Trim();
            //操作数据库的连接字符串
            string connectionString = null;
            // The setting is trimmed and lower-cased, so " Access " also matches; the connection
            // argument is used only in this branch, as the Access file path.
            if (dataBasesType.Trim().ToLower() == "access")
            {
                //http://www.connectionstrings.com/   可以在这里查询各种连接字符串
                //用于连接access数据库的连接字符串
                connectionString = "provider=Microsoft.Jet.OLEDB.4.0;" + "DATA Source = " + connection;
                baseHelper = new AccessHelper(connectionString);

            }
            else if (dataBasesType.Trim().ToLower() == "sqlserver")
            {
                //用于连接sql server数据库的数据连接字符串
                connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["sqlConnection"].ConnectionString.ToString().Trim();
                // This branch ignores the argument and takes the sqlConnection entry from
                // configuration instead.
                baseHelper = new SqlHelper(connectionString);
            }
            // Any other DateType value leaves baseHelper null, which is returned as is.
            return baseHelper;
        }
    }
}
