/*
 * Forwards ProjectInfo queries, deletes, inserts and updates to a ProjectInfoDAL made from the
 * constructor's connection string, returning each result unchanged.
 */
using System.Collections.Generic;
using Models;
using DAL;
namespace BLL
{
    public class ProjectInfoBLL
    {
        ProjectInfoDAL objDAL = null;
        public ProjectInfoBLL(string connection)
        {
            objDAL = new ProjectInfoDAL(connection);
        }
        public List<ProjectInfo> QueryInfo(string type, string value)
        {
            return objDAL.QueryInfo(type, value);
        }
        public int DeleteByProjectId(int projectId)
        {
            return objDAL.DeleteByProjectId(projectId);
        }
        public int InsertInfo(ProjectInfo info)
        {
            return objDAL.InsertInfo(info);
        }
        /// <summary>
        /// info is handed on as given; no field of it is validated before the data layer sees it.
        /// </summary>
        public int UpdateByProjectId(ProjectInfo info)
        {
            return objDAL.UpdateByProjectId(info);
        }
    }
}
