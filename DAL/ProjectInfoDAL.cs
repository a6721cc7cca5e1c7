/*
 * Reads and writes rows of the ProjectInfo table as ProjectInfo objects by building SQL text for a
 * BaseHelper fetched for the connection string. QueryInfo maps a filter name to a select statement
 * and hands it to _queryInfo, which reads every row into a list and closes the reader in its
 * finally block. The other methods return the integer result of ExecuteNonQuery. Text is escaped
 * and quoted, and ids enter the SQL as integers.
 */
using System;
using System.Collections.Generic;
using Common;
using Models;
using System.Data;

namespace DAL
{
    /// <summary>
    /// 项目介绍操作类
    /// </summary>
    public class ProjectInfoDAL
    {
        private BaseHelper objHelper = null;
        public ProjectInfoDAL(string connection)
        {
            objHelper = BaseHelper.GetInstance(connection);
        }

        /// <summary>
        /// 执行查询语句
        /// </summary>
        private List<ProjectInfo> _queryInfo(string sqlStr)
        {
            List<ProjectInfo> projectInfoList = new List<ProjectInfo>();
            // Kept outside the try so finally can close the reader if a row fails to map.
            IDataReader dr = null;
            ProjectInfo projectInfo = null;
            try
            {
                dr = objHelper.ExecuteReader(sqlStr);
                while (dr.Read())
                {
                    projectInfo = new ProjectInfo();
                    // The id is read by parsing its text form, so a null id column gives an empty
                    // string and int.Parse throws.
                    projectInfo.ProjectId = int.Parse(dr["ProjectId"].ToString());
                    projectInfo.ProjectName = dr["ProjectName"] as string;
                    // The column ProjectInfo maps to the property ProjectInfomation.
                    projectInfo.ProjectInfomation = dr["ProjectInfo"] as string;
                    projectInfo.UploadDate = dr["UploadDate"] as string;
                    projectInfoList.Add(projectInfo);
                }
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
            }
            return projectInfoList;
        }

        /// <summary>
        /// 封装查询语句
        /// </summary>
        public List<ProjectInfo> QueryInfo(string type, string value)
        {
            string sqlStr = null;
            if (type == "All")
            {
                sqlStr = "select * from ProjectInfo order by ProjectId desc";
            }
            if (type == "ProjectId")
            {
                // A non-numeric value throws from int.Parse before any SQL runs.
                sqlStr = "select * from ProjectInfo where ProjectId = " + int.Parse(value);
            }
            if (type == "ProjectName")
            {
                sqlStr = "select * from ProjectInfo where ProjectName = '" + SqlText.Escape(value) + "'";
            }

            // An unknown filter name gives null, not an empty list.
            if (sqlStr == null)
            {
                return null;
            }
            else
            {
                return _queryInfo(sqlStr);
            }
        }

        /// <summary>
        /// 根据项目介绍Id删除数据
        /// </summary>
        public int DeleteByProjectId(int projectId)
        {
            string sqlStr = "delete from ProjectInfo where ProjectId = " + projectId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }

        /// <summary>
        /// 添加项目介绍数据
        /// </summary>
        public int InsertInfo(ProjectInfo projectInfo)
        {
            // Escape returns null for a null property, and concatenation treats null as empty, so
            // a null property becomes an empty '' literal.
            string sqlStr = "insert into ProjectInfo(ProjectName,ProjectInfo,UploadDate) values ('" +
          SqlText.Escape(projectInfo.ProjectName) + "','" +
          SqlText.Escape(projectInfo.ProjectInfomation) + "','" +
          SqlText.Escape(projectInfo.UploadDate) + "')";
            return objHelper.ExecuteNonQuery(sqlStr);
        }

        /// <summary>
        /// 更新项目介绍
        /// </summary>
        public int UpdateByProjectId(ProjectInfo projectInfo)
        {
            // Overwrites the name, text and date for the row whose ProjectId matches.
            string sqlStr = "update ProjectInfo set ProjectName = '" + SqlText.Escape(projectInfo.ProjectName) +
          "',ProjectInfo = '" + SqlText.Escape(projectInfo.ProjectInfomation) +
          "',UploadDate = '" + SqlText.Escape(projectInfo.UploadDate) +
              "' where ProjectId = " + projectInfo.ProjectId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }
    }
}
