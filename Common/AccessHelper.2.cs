/*
 * Runs SQL text against an Access database through one OLE DB connection kept per instance,
 * implementing the three operations BaseHelper declares. Each public method builds a new command,
 * lets PrepareCommand open the shared connection if needed and attach it, then executes.
 * ExecuteNonQuery and ExecuteSclar close the connection before returning or rethrowing, while
 * ExecuteReader leaves it open until the caller closes the returned reader.
 */
using System.Data;
using System.Data.OleDb;  



    /// <summary>
    /// 用户访问Access数据库的类
    /// </summary>
namespace Common 
{
    public class AccessHelper : BaseHelper
    {
        /// <summary>
        /// Shared by every call on this instance. A call made while a reader from ExecuteReader is
        /// still open would close that reader's connection in its own finally block.
        /// </summary>
        OleDbConnection con = null;
        /// <summary>
        /// 将连接access数据库的连接字符串和OleDbConnection对象链接起来
        /// </summary>
        /// <param name="connectionString"></param>
        public AccessHelper(string connectionString)
        {
            con = new OleDbConnection(connectionString);
        }
        /// <summary>
        /// 将sql语句的参数和OleDbConnection数据库相关连接管理，OleDbCommand对象链接起来构造的一个私有的方法
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="con"></param>
        /// <param name="cmdText"></param>
        /// <param name="parames"></param>
        private static void PrepareCommand(OleDbCommand cmd, OleDbConnection con, string cmdText, OleDbParameter[] parames)
        {
            //判断数据库的连接状态是否为打开状态
            if (con.State != ConnectionState.Open)
            {
                // Open throws on a connection that is already open, so this check lets a
                // connection still held open by an unfinished reader be reused.
                con.Open();
            }
            //将OleDbConnection的对象con赋值给OleDbCommand的对象cmd
            cmd.Connection = con;
            cmd.CommandType = CommandType.Text;
            //将参数化的sql语句赋给OleDbCommand对象的属性
            cmd.CommandText = cmdText;
            // A null array means no parameters; all three public methods here pass null.
            if (parames != null)
            {
                //添加参数到OleDbCommand的参数集合中
                foreach (OleDbParameter parame in parames)
                {
                    cmd.Parameters.Add(parame);
                }
            }

        }
        public override IDataReader ExecuteReader(string sql)
        {
            //con为连接数据库的connection
            OleDbCommand cmd = new OleDbCommand();
            try
            {
                PrepareCommand(cmd, con, sql, null);
                //执行sql语句得到一个OleDbDatareader阅读器对象
                OleDbDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return reader;
            }
            catch
            {
                // On failure no reader reaches the caller, so the connection is closed here before
                // the original exception is rethrown.
                con.Close();
                throw;
            }
        }
        public override int ExecuteNonQuery(string sql)
        {
            OleDbCommand cmd = new OleDbCommand();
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
            OleDbCommand cmd = new OleDbCommand();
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
            // ExecuteScalar gives the first column of the first row, or null when the query
            // returns no rows.
            return value;
        }
    }
}
