/*
 * Reads and writes site users in the UserInfo table through SQL text built here and run by the
 * BaseHelper. QueryInfo picks a statement by a type keyword and _queryInfo maps each row to a
 * UserInfo. Profile edits and password changes are separate operations, since UpdateById never
 * touches the name or the password. Text values are escaped with SqlText.Quote before they are
 * quoted.
 */
using System;
using System.Data;
using Models;
using Common;
using System.Collections.Generic;
namespace DAL
{
    public class UserInfoDAL
    {
         /// <summary>
         /// Set by the constructor and used by every method.
         /// </summary>
         BaseHelper objHelper = null;
        public UserInfoDAL(string connection)
        {
            objHelper = BaseHelper.GetInstance(connection);
        }
         //查询集合
        private List<UserInfo> _queryInfo(string sqlStr)
        {
            List<UserInfo> userInfoList = new List<UserInfo>();
            IDataReader idr = null;
            try
            {
                idr = objHelper.ExecuteReader(sqlStr);
                UserInfo userInfo = null;
                while (idr.Read())
                {
                    userInfo = new UserInfo();
                    // A DBNull or non-numeric UserId makes int.Parse throw, and the catch rethrows
                    // it with only the message.
                    userInfo.UserId = int.Parse(idr["UserId"].ToString());
                    userInfo.UserName = idr["UserName"] as string;
                    // The password column is copied exactly as it is stored.
                    userInfo.UserPwd = idr["UserPwd"] as string;
                    userInfo.Phone = idr["Phone"] as string;
                    userInfo.Email = idr["Email"] as string;
                    userInfo.CompanyName = idr["CompanyName"] as string;
                    userInfoList.Add(userInfo);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if (idr != null)
                {
                    idr.Close();
                }
            }
            return userInfoList;
        }
        //查询实体
        public List<UserInfo> QueryInfo(string type, string value)
        {
            string sqlStr = null;
            //查询全部
            if (type == "All")
            {
                sqlStr = "select * from UserInfo order by UserId desc";
            }
                //按用户ID查询某一记录
            if (type == "UserId")
            {
                // Convert.ToInt32 turns null into 0 and throws FormatException for non-numeric
                // text.
                sqlStr = "select * from UserInfo where UserId = " + Convert.ToInt32(value);
            }
                //按用户名称查询某一记录
            if (type == "UserName")
            {
                // Exact match on UserName; every matching row is returned.
                sqlStr = "select * from UserInfo where UserName = '" + SqlText.Quote(value) + "'";
            }
            // An unknown type keyword returns null rather than an empty list.
            if (sqlStr == null)
            {
                return null;
            }
            return _queryInfo(sqlStr);
        }
         //删除
        public int DeleteById(int userId)
        {
            // Deletes by the int key, concatenated without quotes.
            string sqlStr = "delete from UserInfo where userId = " + userId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }
        public int InsertInfo(UserInfo userInfo)
        {
            // The column list puts Email before Phone, and the values follow that order; UserId is
            // left to the database, and a null field is stored as ''.
            string sql = "insert into UserInfo(UserName,UserPwd,Email,Phone,CompanyName) values ('" +
                SqlText.Quote(userInfo.UserName) + "','" + SqlText.Quote(userInfo.UserPwd) + "','" + SqlText.Quote(userInfo.Email) + "','" + SqlText.Quote(userInfo.Phone) +
                "','" + SqlText.Quote(userInfo.CompanyName) + "' )";
            return objHelper.ExecuteNonQuery(sql);
        }
        public int UpdateById(UserInfo userInfo)
        {
            // Only Email, Phone and CompanyName change for the row chosen by UserId; UserName and
            // UserPwd keep their stored values.
            string sql = "update UserInfo set Email='" + SqlText.Quote(userInfo.Email) + "',Phone='" + SqlText.Quote(userInfo.Phone) + "',CompanyName='" + SqlText.Quote(userInfo.CompanyName) + "' where UserId = " + userInfo.UserId;
            return objHelper.ExecuteNonQuery(sql);
        }
        //密码
        public Object QueryPwd(string userName)
        {
            // Returns the raw scalar from ExecuteSclar, chosen by the escaped UserName.
            string sqlStr = "select UserPwd from UserInfo where UserName='" + SqlText.Quote(userName) + "'";
            return objHelper.ExecuteSclar(sqlStr);
        }
        public int UpdatePwd(string userName,string newPwd)
        {
            // Every row whose UserName matches gets the new password; the return value is what
            // ExecuteNonQuery reports.
            string sql = "update UserInfo set UserPwd='" + SqlText.Quote(newPwd) + "' where UserName='" + SqlText.Quote(userName)+"'";
            return objHelper.ExecuteNonQuery(sql);
        }
    }
}
