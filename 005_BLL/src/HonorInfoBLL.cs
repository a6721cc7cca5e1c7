/*
 * Forwards HonorInfo queries, deletes, inserts and updates to a HonorInfoDAL made from the
 * constructor's connection string, returning each result unchanged.
 */
using System.Collections.Generic;
using Models;
using DAL;
namespace BLL
{
    public class HonorInfoBLL
    {
        HonorInfoDAL objDAL = null;
        public HonorInfoBLL(string connection)
        {
            objDAL = new HonorInfoDAL(connection);
        }
        /// <summary>
        /// Both strings pass through untouched, so null or empty values are handled, if at all, by
        /// the data-layer query.
        /// </summary>
        public List<HonorInfo> QueryInfo(string type, string value)
        {
            return objDAL.QueryInfo(type, value);
        }
        public int DeleteByHonorId(int honorId)
        {
            return objDAL.DeleteByHonorId(honorId);
        }
        public int InsertInfo(HonorInfo info)
        {
            return objDAL.InsertInfo(info);
        }
        public int UpdateByHonorId(HonorInfo info)
        {
            return objDAL.UpdateByHonorId(info);
        }
    }
}
