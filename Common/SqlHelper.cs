/*
 * Runs plain SQL text against SQL Server through one SqlConnection held per instance. Each public
 * method builds a new SqlCommand, lets PrepareCommand open and attach the shared connection, then
 * executes. ExecuteNonQuery and ExecuteSclar close the connection before returning, while
 * ExecuteReader leaves it open until the caller closes the reader. Any other call on the same
 * instance closes the shared connection when it ends, which also ends a reader still in use.
 */
using System.Data;
using System.Data.SqlClient;

namespace Common
{
    public class SqlHelper : BaseHelper
    {
        /// <summary>
        /// Shared by every call on this instance; it is reopened by PrepareCommand whenever it is
        /// not open, so the same object is reused rather than replaced.
        /// </summary>
        SqlConnection con = null;

        #region Sql帮助类的构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public SqlHelper(string connectionString)
        {
            con = new SqlConnection(connectionString);
        }
        #endregion


        #region 所有Sql语句的执行方法
        /// <summary>
        /// 最基本的Sql语句执行方法
        /// </summary>
        private static void PrepareCommand(SqlCommand cmd, SqlConnection con, string cmdText, SqlParameter[] parames)
        {
            //判断数据库是否关闭
            if (con.State != ConnectionState.Open)
            {
                // Opening only when the state is not Open lets a call run on a connection that is
                // already open, such as one still serving a reader.
                con.Open();
            }

            cmd.Connection = con;

            cmd.CommandType = CommandType.Text;

            cmd.CommandText = cmdText;

            if (parames != null)
            {
               
                foreach (SqlParameter parameter in parames)
                {
                    cmd.Parameters.Add(parameter);
                }
            }
        }
        
        #endregion

        #region 重写的一些执行sql语句的方法

        /// <summary>
        /// 执行数据库查询，返回一个结果集
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public override IDataReader ExecuteReader(string sql)
        {
            SqlCommand cmd = new SqlCommand();

            try
            {
                PrepareCommand(cmd, con, sql, null);

                //返回的数据读取器，利用自定关闭连接
                SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);

                //清空
                cmd.Parameters.Clear();

                // The reader was created with CommandBehavior.CloseConnection, so closing it also
                // closes con; the caller owns that close.
                return reader;
            }
            catch
            {
                // On failure no reader exists to close the connection, so it is closed here before
                // the exception is rethrown.
                con.Close();

                throw;
            }
        }

        /// <summary>
        /// 执行Insert update dele 等语句
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public override int ExecuteNonQuery(string sql)
        {
            SqlCommand cmd = new SqlCommand();
            
            //执行影响的行数
            int rw = 0;

            try
            {
                PrepareCommand(cmd, con, sql, null);

                rw = cmd.ExecuteNonQuery();

                //执行了sql之后清空参数
                cmd.Parameters.Clear();
                
            }
            catch
            {
                con.Close();

                throw;
            }
            finally
            {
                //关闭连接
                con.Close();
            }

            return rw;
        }

        /// <summary>
        /// 执行带参数的Insert update dele 等语句，values 依次是 @p0、@p1… 的值
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public override int ExecuteNonQuery(string sql, params object[] values)
        {
            SqlCommand cmd = new SqlCommand();

            SqlParameter[] parames = new SqlParameter[values.Length];

            for (int i = 0; i < values.Length; i++)
            {
                parames[i] = new SqlParameter("@p" + i, values[i]);
            }

            try
            {
                PrepareCommand(cmd, con, sql, parames);

                return cmd.ExecuteNonQuery();
            }
            finally
            {
                //关闭连接
                con.Close();
            }
        }

        /// <summary>
        /// 执行查询sql语句获得第一行第一列的值
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public override object ExecuteSclar(string sql)
        {
            SqlCommand cmd = new SqlCommand();

            object value = null;

            try
            {
                PrepareCommand(cmd, con, sql, null);

                // ExecuteScalar yields the first column of the first row, or null when the query
                // returns no rows.
                value = cmd.ExecuteScalar();

                cmd.Parameters.Clear();
            }
            catch
            {
                con.Close();

                throw;
            }
            finally
            {
                //关闭连接
                con.Close();
            }

            return value;
        }

        #endregion
    }
}
