/*
 * Forwards ReporInfo queries, deletes, inserts and updates to a ReporInfoDAL made from the
 * constructor's connection string, returning each result unchanged.
 */
using System.Collections.Generic;
using Models;
using DAL;
namespace BLL
{
    public class ReporInfoBLL
    {
        ReporInfoDAL objDAL = null;
        public ReporInfoBLL(string connection)
        {
            objDAL = new ReporInfoDAL(connection);
        }
        public List<ReporInfo> QueryInfo(string type, string value)
        {
            return objDAL.QueryInfo(type, value);
        }
        /// <summary>
        /// The id passes through unchecked, and the data layer's int result is returned as is.
        /// </summary>
        public int DeleteByReportId(int reportId)
        {
            return objDAL.DeleteByReportId(reportId);
        }
        public int InsertInfo(ReporInfo info)
        {
            return objDAL.InsertInfo(info);
        }
        public int UpdateByReportId(ReporInfo info)
        {
            return objDAL.UpdateByReportId(info);
        }
    }
}
