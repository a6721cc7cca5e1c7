/*
 * Runs plain SQL text against an Access file through the OLE DB provider, matching the SQL Server
 * helper call for call. The constructor receives the full provider string built by
 * BaseHelper.GetInstance and keeps one OleDbConnection for the instance's lifetime. Every public
 * method makes a fresh OleDbCommand, lets PrepareCommand open and attach the shared connection,
 * then executes. Only ExecuteReader hands the open connection to the caller through the reader;
 * the other two close it before returning.
 */
using System.Data.OleDb;
using System.Data.SqlClient;

namespace Common
{
  public  class AccessHelper : BaseHelper
    {
        /// <summary>
        /// Reused by all calls; its state decides in PrepareCommand whether Open is needed, so a
        /// call made while a reader is open runs on that same connection.
        /// </summary>
        OleDbConnection con = null;


        #region Sql帮助类的构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public AccessHelper(string connectionString)
        {
            con = new OleDbConnection(connectionString);
        }
        #endregion


        #region 所有Sql语句的执行方法
        /// <summary>
        /// 最基本的Sql语句执行方法
        /// </summary>
        private static void PrepareCommand(OleDbCommand cmd, OleDbConnection con, string cmdText, OleDbParameter[] parames)
        {
            //判断数据库是否关闭
            if (con.State != System.Data.ConnectionState.Open)
            {
                con.Open();
            }

            cmd.Connection = con;

            cmd.CommandType = System.Data.CommandType.Text;

            cmd.CommandText = cmdText;

            if (parames != null)
            {

                foreach (OleDbParameter parameter in parames)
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
        public override System.Data.IDataReader ExecuteReader(string sql)
        {
            OleDbCommand cmd = new OleDbCommand();

            try
            {
                PrepareCommand(cmd, con, sql, null);

                //返回的数据读取器，利用自定关闭连接
                OleDbDataReader reader = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);

                //清空
                cmd.Parameters.Clear();

                // Closing this reader closes con as well, because of
                // CommandBehavior.CloseConnection; until then the connection stays open.
                return reader;
            }
            catch
            {
                // No reader was handed out, so the connection is closed here before the exception
                // is rethrown.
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
            OleDbCommand cmd = new OleDbCommand();

            //执行影响的行数
            int rw = 0;

            try
            {
                PrepareCommand(cmd, con, sql, null);

                // For INSERT, UPDATE and DELETE this is the number of rows changed; rw is assigned
                // before the finally block closes the connection, so it is still returned.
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
            OleDbCommand cmd = new OleDbCommand();

            OleDbParameter[] parames = new OleDbParameter[values.Length];

            for (int i = 0; i < values.Length; i++)
            {
                parames[i] = new OleDbParameter("@p" + i, values[i]);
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
            OleDbCommand cmd = new OleDbCommand();

            object value = null;

            try
            {
                PrepareCommand(cmd, con, sql, null);

                // ExecuteScalar gives the first column of the first row, or null when the query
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
