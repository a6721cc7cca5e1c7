/*
 * Reads and edits an image catalogue kept as an XML file, and backs up or restores a SQL Server
 * database. GetNode streams the file into ImageXML objects. UpdateNode and GetTitle load the whole
 * document and find the image element whose id attribute matches; UpdateNode then writes the file
 * back in place. The backup and restore methods each open their own SqlConnection, bind the
 * statement through PrepareCommand and close the connection when done.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;
using System.Data.SqlClient;
using System.Configuration;

namespace Common
{
   public class HandlXML
    {
       public List<ImageXML> GetNode(string path)
       {
           List<ImageXML> images = new List<ImageXML>();

           XmlTextReader reader = new XmlTextReader(path);

           // With no resolver, external resources the file refers to, such as a DTD, are not
           // fetched.
           reader.XmlResolver = null;

           // The reader is closed in finally, so a missing id or imageName, or a malformed file,
           // does not leave the file open.
           try
           {
               while (reader.Read())
               {
                   // MoveToContent skips whitespace, comments and processing instructions; every
                   // element with at least one attribute becomes an entry whatever its name, including
                   // the root if it carries attributes.
                   if (reader.MoveToContent() == XmlNodeType.Element)
                   {
                       if (reader.HasAttributes == true)
                       {
                           ImageXML model = new ImageXML();

                           // id and imageName must be present on such an element; title is optional.
                           model.Id = reader.GetAttribute("id").ToString();

                           model.ImageName = reader.GetAttribute("imageName").ToString();

                           if(reader.GetAttribute("title")!=null)
                               model.Title = reader.GetAttribute("title").ToString();

                           images.Add(model);

                           model = null;


                       }
                   }
               
               }
           }
           finally
           {
               reader.Close();
           }

           return images;

       }

       public void UpdateNode(string path,string text,string id)
       {
           //执行更新操作
           XmlDocument doc = new XmlDocument();

           doc.XmlResolver = null;

           doc.Load(path);

           // The path is taken from the document node, so the root must be imagestore with image
           // children; for id 7 the query is imagestore/image[@id='7'] and the first match is
           // used. With no match element is null and the next line throws.
           XmlElement element = doc.SelectSingleNode("imagestore/image[@id='" + id + "']") as XmlElement;

           element.SetAttribute("imageName", text);

           // Save rewrites the whole file at path.
           doc.Save(path);
       }

       public void UpdateNode(string path, string text, string id,string title)
       {
           //执行更新操作
           XmlDocument doc = new XmlDocument();

           doc.XmlResolver = null;

           doc.Load(path);

           XmlElement element = doc.SelectSingleNode("imagestore/image[@id='" + id + "']") as XmlElement;
           //添加标注
           element.SetAttribute("title", title);
           // Both SetAttribute calls add the attribute when it is absent and overwrite it
           // otherwise.
           element.SetAttribute("imageName", text);

           doc.Save(path);
       }

       public string GetTitle(string path, string id)
       {
           XmlDocument doc = new XmlDocument();

           doc.XmlResolver = null;

           doc.Load(path);

           XmlElement element = doc.SelectSingleNode("imagestore/image[@id='" + id + "']") as XmlElement;
           
           // GetAttribute returns an empty string, not null, when the image has no title
           // attribute.
           return element.GetAttribute("title").ToString();
       }

       
       #region SQL备份数据库
       /// <summary>
       /// 最基本的Sql语句执行方法
       /// </summary>
       private static void PrepareCommand(SqlCommand cmd, SqlConnection con, string cmdText, SqlParameter[] parames)
       {
           //判断数据库是否关闭
           if (con.State != ConnectionState.Open)
           {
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

       #region 数据库的备份与还原
       /// <summary>
       /// 备份数据库
       /// </summary>
       /// <param name="databasename">备份的数据库名称</param>
       /// <param name="backuptodatabase">备份文件路径</param>
       /// <returns></returns>
       public int BackUpDataBase(string databasename, string backuptodatabase)
       {
           // Uses the same sqlConnection connection string that GetInstance reads for SQL Server.
           SqlConnection con = new SqlConnection(ConfigurationManager.ConnectionStrings["sqlConnection"].ConnectionString.ToString().Trim());

           SqlCommand cmd = new SqlCommand();

           //参数化的sql字符串
           string sql = "BACKUP DATABASE @databasename to DISK = @backuptodatabase";

           // The database name and the target file are passed as parameters rather than pasted
           // into the statement text.
           SqlParameter[] parames = new SqlParameter[]
           {
               new SqlParameter("@databasename", databasename),
               new SqlParameter("@backuptodatabase", backuptodatabase)
           };

           //执行影响的行数
           int rw = 0;

           try
           {
               PrepareCommand(cmd, con, sql, parames);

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
       /// 还原数据库，
       /// </summary>
       /// <param name="databasename">还原的数据库名称</param>
       /// <param name="databasefile">还原所用的备份文件路径</param>
       /// <returns></returns>
       public int RestoreDataBase(string databasename, string databasefile)
       {
           // Restore opens its own connection to master instead of the configured one, since the
           // database being restored cannot be the one the connection is using.
           SqlConnection con = new SqlConnection("server=.;uid=sa;pwd=YOUR_PASSWORD;database=master");

           SqlCommand cmd = new SqlCommand();
           
           //拼接sql字符串
           string sql1 = "ALTER DATABASE [" + databasename.Replace("]", "]]") + "] SET OFFLINE WITH ROLLBACK IMMEDIATE ";
           // The ALTER statement quotes the name as a bracketed identifier, doubling any ] so that
           // a]b becomes [a]]b]; the RESTORE takes the name and file as parameters.
           string sql2 = "RESTORE   DATABASE   @databasename from DISK = @databasefile";

           SqlParameter[] parames = new SqlParameter[]
           {
               new SqlParameter("@databasename", databasename),
               new SqlParameter("@databasefile", databasefile)
           };

           //执行影响的行数
           int rw = 0;

           try
           {
               //将数据库设置为脱机，回滚未提交的事务
               PrepareCommand(cmd, con, sql1, null);
               // Taking the database offline with ROLLBACK IMMEDIATE rolls back open transactions
               // and ends other connections, so RESTORE can get exclusive use; this must run
               // first.
               cmd.ExecuteNonQuery();

               //执行还原数据库
               PrepareCommand(cmd, con, sql2, parames);

               // The same command object is reused: PrepareCommand has swapped in the new text and
               // added the parameters, and the connection is still open from the first step.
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
       #endregion

       #endregion

    }
}
