/*
 * Forwards DistributorInfo queries, deletes, inserts and updates to a DistributorInfoDAL made from
 * the constructor's connection string; every int result comes back unchanged for the caller to
 * interpret.
 */
using System.Collections.Generic;
using Models;
using DAL;
namespace BLL
{
    public class DistributorInfoBLL
    {
        DistributorInfoDAL objDAL = null;
        public DistributorInfoBLL(string connection)
        {
            objDAL = new DistributorInfoDAL(connection);
        }
        public List<DistributorInfo> QueryInfo(string type, string value)
        {
            return objDAL.QueryInfo(type, value);
        }
        /// <summary>
        /// No range check on the id is made here, so any int reaches the data layer.
        /// </summary>
        public int DeleteByDistributorId(int distributorId)
        {
            return objDAL.DeleteByDistributorId(distributorId);
        }
        public int InsertInfo(DistributorInfo info)
        {
            return objDAL.InsertInfo(info);
        }
        public int UpdateByDistributorId(DistributorInfo info)
        {
            return objDAL.UpdateByDistributorId(info);
        }
    }
}
