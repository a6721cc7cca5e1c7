/*
 * Forwards ResumeInfo queries, deletes, counting and state updates to a ResumeInfoDAL made from
 * the constructor's connection string, returning each result unchanged.
 */
using System.Collections.Generic;
using Models;
using DAL;
namespace BLL
{
    public class ResumeInfoBLL
    {
        ResumeInfoDAL objDAL = null;
        public ResumeInfoBLL(string connection)
        {
            objDAL = new ResumeInfoDAL(connection);
        }
        public List<ResumeInfo> QueryInfo(string type, string value)
        {
            return objDAL.QueryInfo(type, value);
        }
        public int DeleteByResumeId(int resumeId)
        {
            return objDAL.DeleteByResumeId(resumeId);
        }
        /// <summary>
        /// The count arrives from the data layer as a string and is returned without parsing.
        /// </summary>
        public string CountNum()
        {
            return objDAL.CountNum();
        }
        public int UpdateState(string value)
        {
            return objDAL.UpdateState(value);
        }
    }
}
