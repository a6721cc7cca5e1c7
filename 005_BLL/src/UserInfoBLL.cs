/*
 * Forwards UserInfo queries and deletes to a UserInfoDAL made from the constructor's connection
 * string, returning each list or int result unchanged.
 */
using System.Collections.Generic;
using Models;
using DAL;
namespace BLL
{
    public class UserInfoBLL
    {
        UserInfoDAL objDAL = null;
        public UserInfoBLL(string connection)
        {
            objDAL = new UserInfoDAL(connection);
        }
        public List<UserInfo> QueryInfo(string type, string value)
        {
            return objDAL.QueryInfo(type, value);
        }
        public int DeleteById(int userId)
        {
            return objDAL.DeleteById(userId);
        }
    }
}
