/*
 * Reads and writes the FriendInfo table, whose rows carry an id, a Title and a Url, by building
 * SQL text for a BaseHelper tied to one connection string. QueryInfo picks a statement from its
 * type argument and hands it to _queryInfo for row mapping. The other methods return the helper's
 * ExecuteNonQuery result.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using Common;
using Models;
namespace DAL
{
    public class FriendInfoDAL
    {
        //声明数据库连接类
        private BaseHelper objHelper = null;

        public FriendInfoDAL(string connection)
        {
            //实例化数据库连接类
            objHelper = BaseHelper.GetInstance(connection);
        }

        #region 公共

        //转义字符串中的单引号
        private static string _escape(string value)
        {
            // Doubles single quotes so Title and Url stay inside their quoted literals; a null
            // becomes an empty literal once concatenated.
            return value == null ? null : value.Replace("'", "''");
        }

        //数字参数校验，不是数字时不匹配任何记录
        private static string _number(string value)
        {
            long number;
            // A non-numeric id turns into NULL, so FriendId = NULL matches nothing and the query
            // returns an empty list.
            return value != null && long.TryParse(value.Trim(), out number) ? value.Trim() : "NULL";
        }

        private List<FriendInfo> _queryInfo(string sqlStr)
        {
            List<FriendInfo> friendInfos = new List<FriendInfo>();


            IDataReader reader = null;

            try
            {
                //创建数据库连接读取器
                reader = objHelper.ExecuteReader(sqlStr);

                FriendInfo friendInfo = null;
                while (reader.Read())
                {
                    friendInfo = new FriendInfo();
                    // int.Parse on the id's text throws for a NULL id, and that error is rethrown
                    // below as a plain Exception carrying only its message.
                    friendInfo.FriendId = int.Parse(reader["FriendId"].ToString());
                    friendInfo.Title = reader["Title"] as string;
                    friendInfo.Url = reader["Url"] as string;


                    friendInfos.Add(friendInfo);
                }
            }
            catch (Exception ex)
            {
                //抛出异常
                throw new Exception(ex.Message);
            }
            finally
            {
                //销毁对象
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return friendInfos;
        }

        #endregion


        public List<FriendInfo> QueryInfo(string type, string value)
        {
            string sqlStr = null;

            if (type == "All")
            {
                sqlStr = "select * from FriendInfo order by FriendId desc";
            }

            if (type == "FriendId")
            {
                sqlStr = "select * from FriendInfo where FriendId = " + _number(value);
            }

            if (sqlStr == null)
            {
                // Only All and FriendId are recognised; any other type gives null, not an empty
                // list.
                return null;
            }

            return _queryInfo(sqlStr);

        }



        public int DeleteById(int friendId)
        {
            string sqlStr = "delete from FriendInfo where FriendId = " + friendId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }

        public int InsertInfo(FriendInfo friendInfo)
        {
            // FriendId is not inserted, so its value is left to the database.
            string sqlStr = "insert into FriendInfo(title,url) values ('"
                 + _escape(friendInfo.Title)
                + "','" + _escape(friendInfo.Url)
                  + "')";
            return objHelper.ExecuteNonQuery(sqlStr);
        }

        public int UpdateById(FriendInfo friendInfo)
        {
            // Both columns are always rewritten, and the row is chosen by the int FriendId alone.
            string sqlStr = "update FriendInfo set title = '" + _escape(friendInfo.Title)
                + "',url = '" + _escape(friendInfo.Url)
                 + "' where FriendId = " + friendInfo.FriendId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }
    }
}
