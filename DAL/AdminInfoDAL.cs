/*
 * Reads and writes rows of the AdminInfo table by building SQL text and passing it to the
 * BaseHelper that the constructor obtains. Text values go through SqlText.Quote before they are
 * placed between single quotes. The list query runs through _queryInfo, which turns each reader
 * row into an AdminInfo. Lookups by admin name return the raw scalar result, and each write
 * returns the int that ExecuteNonQuery gives back.
 */
using System;
using System.Data;
using Models;
using Common;
using System.Collections.Generic;
namespace DAL
{
    public class AdminInfoDAL
    {
        /// <summary>
        /// Assigned once by the constructor and used by every method, so each query depends on the
        /// connection string given there.
        /// </summary>
        BaseHelper objHelper = null;
        public AdminInfoDAL(string connection)
        {
            objHelper = BaseHelper.GetInstance(connection);
        }
        //查询集合
        private List<AdminInfo> _queryInfo(string sqlStr)
        {
            // Rows are added in reader order, so the caller sees the ORDER BY of the given query;
            // a query with no rows yields an empty list, not null.
            List<AdminInfo> adminInfoList = new List<AdminInfo>();
            IDataReader idr = null;
            try
            {
                idr = objHelper.ExecuteReader(sqlStr);
                AdminInfo adminInfo = null;
                while (idr.Read())
                {
                    adminInfo = new AdminInfo();
                    // The key column is read as "id"; an empty (DBNull) or non-numeric value makes
                    // int.Parse throw, and the catch below rethrows it with the same message.
                    adminInfo.AdminId = int.Parse(idr["id"].ToString());
                    // The as cast leaves the property null for a DBNull or non-string value
                    // instead of throwing.
                    adminInfo.AdminName = idr["AdminName"] as string;
                    adminInfo.AdminPwd = idr["AdminPwd"] as string;
                    adminInfo.Purview = idr["Purview"] as string;
                    adminInfoList.Add(adminInfo);
                }
            }
            catch (Exception ex)
            {
                // Any failure from the helper or from parsing surfaces as a plain Exception that
                // carries only the original message.
                throw new Exception(ex.Message);
            }
            finally
            {
                // The reader is closed whether mapping succeeds or fails; it is still null if
                // ExecuteReader itself threw.
                if (idr != null)
                {
                    idr.Close();
                }
            }
            return adminInfoList;
        }
        //查询实体
        public List<AdminInfo> QueryInfo(string type, string value)
        {
            string sqlStr = null;
            //查询全部
            if (type == "All")
            {
                sqlStr = "select * from AdminInfo order by id desc";
            }
            // Only the exact, case-sensitive type "All" builds a query; any other type leaves
            // sqlStr null, and the method returns null rather than an empty list.
            if (sqlStr == null)
            {
                return null;
            }
            return _queryInfo(sqlStr);
        }
        //密码
        public Object QueryPwd(string userName)
        {
            // Doubling the quotes makes a name such as O'Neil match as 'O''Neil'; the caller gets
            // whatever ExecuteSclar returns for the adminPwd column.
            string sqlStr = "select adminPwd from AdminInfo where adminName='" + SqlText.Quote(userName) + "'";
            return objHelper.ExecuteSclar(sqlStr);
        }
        public Object QueryPurview(string userName)
        {
            string sqlStr = "select Purview from AdminInfo where adminName='" + SqlText.Quote(userName) + "'";
            return objHelper.ExecuteSclar(sqlStr);
        }

        public int UpdatePwd(string userName, string newPwd)
        {
            // Every row whose adminName matches gets the new password; the return value is what
            // ExecuteNonQuery reports.
            string sql = "update AdminInfo set adminPwd='" + SqlText.Quote(newPwd) + "' where adminName='" + SqlText.Quote(userName) + "'";
            return objHelper.ExecuteNonQuery(sql);
        }
        public int UpdatePurview(string purview, string userName)
        {
            string sql = "update AdminInfo set Purview='" + SqlText.Quote(purview) + "' where adminName='" + SqlText.Quote(userName) + "'";
            return objHelper.ExecuteNonQuery(sql);
        }

        public bool QueryByName(string userName)
        {
            string sql = "select adminPwd from adminInfo where adminName='" + SqlText.Quote(userName) + "'";
            // Returns true only when the scalar result is not null, so the answer depends on how
            // ExecuteSclar reports a name with no row.
            if (objHelper.ExecuteSclar(sql) != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        //删除
        public int DeleteById(int id)
        {
            // The id is an int, so it goes into the text directly without quoting.
            string sqlStr = "delete from AdminInfo where Id = " + id;
            return objHelper.ExecuteNonQuery(sqlStr);
        }

        //插入
        public int InsertInfo(AdminInfo adminInfo)
        {
            // A null field becomes the empty literal '' because Quote returns null and C#
            // concatenation treats null as empty; id is not listed, so its value is left to the
            // database.
            string sql = "insert into AdminInfo(adminName,adminPwd,Purview) values ('" +
                SqlText.Quote(adminInfo.AdminName) + "','" + SqlText.Quote(adminInfo.AdminPwd) + "','" + SqlText.Quote(adminInfo.Purview) + "')";
            return objHelper.ExecuteNonQuery(sql);
        }
    }
}
