/*
 * Picks a database back end at run time and hides it behind abstract query methods.
 * GetInstance reads the DateType app setting and returns an AccessHelper or a SqlHelper, so
 * callers only ever work with the returned object's ExecuteReader, ExecuteNonQuery and
 * ExecuteSclar.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Configuration;

namespace Common
{
    /// <summary>
    /// 基类数据库实现
    /// </summary>
    public abstract class BaseHelper
    {
        /// <summary>
        /// 得到一个指向数据库的对象
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        public static BaseHelper GetInstance(string connection)
        {
            BaseHelper helper = null;


            //读取使用何种数据库
            string DateType = ConfigurationManager.AppSettings["DateType"].ToString().Trim();

            //定义连接数据源
            string connectionString = null;

            // The connection argument is used only in this branch, as the Jet data source path;
            // the SQL Server branch ignores it and reads the sqlConnection connection string
            // instead.
            if (DateType.Trim().ToLower() == "access")
            {
                //创建一个指向Access数据库的对象
               connectionString = @"provider=Microsoft.Jet.OLEDB.4.0;DATA Source = " + connection;

               helper = new AccessHelper(connectionString);

            }
            else if (DateType.Trim().ToLower() == "sqlserver")
            {
                connectionString = ConfigurationManager.ConnectionStrings["sqlConnection"].ConnectionString.ToString().Trim();

                helper = new SqlHelper(connectionString);
            }

            // Any DateType other than access or sqlserver leaves helper null, and null is what the
            // caller gets.
            return helper;
        }


        /// <summary>
        /// 执行sql语句，返回结果集
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public abstract System.Data.IDataReader ExecuteReader(string sql);

        /// <summary>
        /// 操作数据行（insert.delete. update）
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public abstract int ExecuteNonQuery(string sql);

        /// <summary>
        /// 执行带参数的sql语句（insert.delete. update），values 依次是 @p0、@p1… 的值
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public abstract int ExecuteNonQuery(string sql, params object[] values);

        /// <summary>
        /// 执行sql返回结果集中的第一行第一列的值
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public abstract object ExecuteSclar(string sql);
    }



}
