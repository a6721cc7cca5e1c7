/*
 * Exposes AdminInfo operations by forwarding each call to an AdminInfoDAL created from the
 * constructor's connection string. UpdatePwd, DeleteById and InsertInfo report true only when the
 * returned count is above zero, so a count of zero or less gives false. The other calls,
 * UpdatePurview included, return the data-access result as it is.
 */
using System.Collections.Generic;
using Models;
using DAL;
namespace BLL
{
    public class AdminBLL
    {
        AdminInfoDAL objDAL = null;
        public AdminBLL(string connection)
        {
            objDAL = new AdminInfoDAL(connection);
        }
        public List<AdminInfo> QueryInfo(string type, string value)
        {
            return objDAL.QueryInfo(type, value);
        }
        public string QueryPwd(string userName)
        {
            // The as cast gives null instead of throwing when the returned value is not a string;
            // QueryPurview below does the same.
            return objDAL.QueryPwd(userName) as string;
        }
        public string QueryPurview(string userName)
        {
            return objDAL.QueryPurview(userName) as string;
        }
        public bool UpdatePwd(string userName, string newPwd)
        {
            return objDAL.UpdatePwd(userName, newPwd) > 0;
        }
        public int UpdatePurview(string purview, string userName)
        {
            return objDAL.UpdatePurview(purview, userName);
        }
        public bool QueryByName(string userName)
        {
            return objDAL.QueryByName(userName);
        }
        public bool DeleteById(int id)
        {
            return objDAL.DeleteById(id) > 0;
        }
        public bool InsertInfo(AdminInfo info)
        {
            return objDAL.InsertInfo(info) > 0;
        }
    }
}
