/*
 * Forwards JobInfo queries, deletes, inserts and updates to a JobInfoDAL made from the
 * constructor's connection string, returning each result unchanged.
 */
using System.Collections.Generic;
using Models;
using DAL;
namespace BLL
{
    public class JobInfoBLL
    {
        JobInfoDAL objDAL = null;
        public JobInfoBLL(string connection)
        {
            objDAL = new JobInfoDAL(connection);
        }
        public List<JobInfo> QueryInfo(string type, string value)
        {
            return objDAL.QueryInfo(type, value);
        }
        public int DeleteByJobId(int jobId)
        {
            return objDAL.DeleteByJobId(jobId);
        }
        /// <summary>
        /// info goes to the data layer as given; a null reference is not caught here.
        /// </summary>
        public int InsertInfo(JobInfo info)
        {
            return objDAL.InsertInfo(info);
        }
        public int UpdateByJobId(JobInfo info)
        {
            return objDAL.UpdateByJobId(info);
        }
    }
}
