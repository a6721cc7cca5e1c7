/*
 * Runs SQL text against SQL Server through one SqlConnection kept per instance, following the same
 * pattern as the Access helper. Each public method creates a new command, and PrepareCommand opens
 * the shared connection when it is not already open and binds it to that command. Non-query and
 * scalar calls close the connection in every outcome. ExecuteReader hands the open connection to
 * the returned reader, which closes it when the reader is closed.
 */
using System.Data;
using System.Data.SqlClient;



    /// <summary>
    /// 用于操作SQLServer数据库工具类
    /// </summary>
namespace Common
{
    public class SqlHelper : BaseHelper
    {
        /// <summary>
        /// Created once in the constructor and reused across calls; it is opened lazily and closed
        /// after each non-reader call, so an open reader from this instance loses its connection if
        /// another call runs first.
        /// </summary>
        SqlConnection con = null;

        /// <summary>
        /// 用连接字符串构造SqlConnection对象
        /// </summary>
        /// <param name="connectionString"></param>
        public SqlHelper(string connectionString)
        {
            con = new SqlConnection(connectionString);
        }

        /// <summary>
        /// 将sql语句的参数和SqlConnection数据库相关连接管理，SqlCommand对象链接起来构造的一个私有的方法
        /// </summary>
        private static void PrepareCommand(SqlCommand cmd, SqlConnection con, string cmdText, SqlParameter[] parames)
        {
            //判断数据库的连接状态是否为打开状态
            if (con.State != ConnectionState.Open)
            {
                // Opening an open connection throws, so the state check lets an already open
                // connection be reused without reopening it.
                con.Open();
            }
            //将SqlConnection的对象con赋值给SqlCommand的对象cmd
            cmd.Connection = con;
            cmd.CommandType = CommandType.Text;
            //将参数化的sql语句赋给SqlCommand对象的属性
            cmd.CommandText = cmdText;
            // When parames is null nothing is added; every caller in this class passes null.
            if (parames != null)
            {
                //添加参数到SqlCommand的参数集合中
                foreach (SqlParameter parame in parames)
                {
                    cmd.Parameters.Add(parame);
                }
            }

        }
        public override IDataReader ExecuteReader(string sql)
        {
            //con为连接数据库的connection
            SqlCommand cmd = new SqlCommand();
            try
            {
                PrepareCommand(cmd, con, sql, null);
                //执行sql语句得到一个SqlDatareader阅读器对象
                SqlDataReader sdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return sdr;
            }
            catch
            {
                // If preparing or executing fails, no reader is returned, so the connection is
                // closed here and the exception is rethrown with its stack intact.
                con.Close();
                throw;
            }
        }
        public override int ExecuteNonQuery(string sql)
        {
            SqlCommand cmd = new SqlCommand();
            int nExecute = 0;
            try
            {
                PrepareCommand(cmd, con, sql, null);
                //得到sql语句执行的结果
                nExecute = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
            }
            catch
            {
                con.Close();
                throw;
            }
            finally
            {
                //关闭数据库
                con.Close();
            }
            return nExecute;
        }
        public override object ExecuteSclar(string sql)
        {
            SqlCommand cmd = new SqlCommand();
            object value = null;
            try
            {
                PrepareCommand(cmd, con, sql, null);
                //得到sql语句执行的结果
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
                //关闭数据库连接
                con.Close();
            }
            // value holds the first column of the first row, or null if the result set is empty.
            return value;
        }
    }
}
