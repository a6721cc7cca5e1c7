/*
 * Forwards ApplicationInfo queries, deletes and updates to an ApplicationInfoDAL created from the
 * constructor's connection string, and returns each result unchanged.
 */
using System.Collections.Generic;
using Models;
using DAL;
namespace BLL
{
    public class ApplicationInfoBLL
    {
        ApplicationInfoDAL objDAL = null;
        public ApplicationInfoBLL(string connection)
        {
            objDAL = new ApplicationInfoDAL(connection);
        }
        public List<ApplicationInfo> QueryInfo(string type, string value)
        {
            return objDAL.QueryInfo(type, value);
        }
        public int DeleteByApplicationId(int applicationId)
        {
            return objDAL.DeleteByApplicationId(applicationId);
        }
        /// <summary>
        /// The int is the data layer's own result; it is not turned into a bool here as AdminBLL
        /// does.
        /// </summary>
        public int UpdateByApplicationId(ApplicationInfo info)
        {
            return objDAL.UpdateByApplicationId(info);
        }
    }
}
