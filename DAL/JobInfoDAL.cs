/*
 * Loads and saves job postings in the JobInfo table, turning each row into a JobInfo and building
 * SQL text for lookups, inserts, updates and deletes. QueryInfo chooses a statement by a type
 * keyword and runs it through _queryInfo, which parses the numeric columns and copies the text
 * columns. Lists are ordered by JobDate, newest text first, rather than by key. The
 * connection-string constructor is the only one that gives the helper a value.
 */
using System;
using System.Data;
using Models;
using Common;
using System.Collections.Generic;
namespace DAL
{
    public class JobInfoDAL
    {
         /// <summary>
         /// Null until the connection-string constructor assigns it.
         /// </summary>
         BaseHelper objHelper = null;
        public JobInfoDAL(string connection)
        {
            objHelper = BaseHelper.GetInstance(connection);
        }
        /// <summary>
        /// Leaves objHelper null, so any data method called on such an instance throws
        /// NullReferenceException when it reaches the helper.
        /// </summary>
        public JobInfoDAL() { }
        //查询集合
        private List<JobInfo> _queryInfo(string sqlStr)
        {
            List<JobInfo> jobInfoList = new List<JobInfo>();
            IDataReader idr = null;
            try
            {
                idr = objHelper.ExecuteReader(sqlStr);
                JobInfo jobInfo = null;
                while (idr.Read())
                {
                    jobInfo = new JobInfo();
                    jobInfo.JobId = int.Parse(idr["JobId"].ToString());
                    jobInfo.JobName = idr["JobName"] as string;
                    jobInfo.JobType = idr["JobType"] as string;
                    // JobNum is parsed like the key, so both JobId and JobNum must hold numeric
                    // text or the whole query fails.
                    jobInfo.JobNum = int.Parse(idr["JobNum"].ToString());
                    jobInfo.JobAddress = idr["JobAddress"] as string;
                    // The column JobInfo maps to the property JobInfomation; InsertInfo and
                    // UpdateByJobId write the same pair.
                    jobInfo.JobInfomation = idr["JobInfo"] as string;
                    // JobDate is kept as a string in both directions, so the sort below compares
                    // its stored form.
                    jobInfo.JobDate = idr["JobDate"] as string;
                    jobInfoList.Add(jobInfo);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if (idr != null)
                {
                    idr.Close();
                }
            }
            return jobInfoList;
        }
         //查询实体
        public List<JobInfo> QueryInfo(string type, string value)
        {
            string sqlStr = null;
            //查询全部
            if (type == "All")
            {
                sqlStr = "select * from JobInfo order by JobDate desc";
            }
                //按职位ID查询某一记录
            if (type == "JobId")
            {
                // Only a converted int reaches the SQL; null gives 0 and non-numeric text throws
                // FormatException.
                sqlStr = "select * from JobInfo where JobId = " + Convert.ToInt32(value);
            }
                //按职位名称查询某一记录
            if (type == "JobName")
            {
                sqlStr = "select * from JobInfo where JobName = '" + SqlText.Quote(value) + "'";
            }
                //按职位分类查询某一记录
             if (type == "JobType")
            {
                // Every row with the given JobType is returned, newest JobDate first, like the All
                // query.
                sqlStr = "select * from JobInfo where JobType = '" + SqlText.Quote(value) + "' order by JobDate desc";
            }
            // An unknown type keyword returns null, so callers must check for null as well as for
            // an empty list.
            if (sqlStr == null)
            {
                return null;
            }
            return _queryInfo(sqlStr);
        }
        //删除
        public int DeleteByJobId(int jobId)
        {
            string sqlStr = "delete from JobInfo where JobId = " + jobId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }
        //插入（职位）
        public int InsertInfo(JobInfo jobInfo)
        {
            // JobNum is an int written without quotes, while the text fields are escaped and
            // quoted; JobId is left to the database.
            string sql = "insert into JobInfo(JobName,JobType,JobNum,JobAddress,JobInfo,JobDate) values ('" +
                           SqlText.Quote(jobInfo.JobName) + "','" + SqlText.Quote(jobInfo.JobType) + "'," + jobInfo.JobNum + ",'" + SqlText.Quote(jobInfo.JobAddress) +
                          "','" + SqlText.Quote(jobInfo.JobInfomation) + "','" + SqlText.Quote(jobInfo.JobDate) +"')";
            return objHelper.ExecuteNonQuery(sql);
        }
        //更改
        public int UpdateByJobId(JobInfo jobInfo)
        {
            // Every column except JobId is overwritten, so the caller must fill in the whole
            // object; a null text field is stored as ''.
            string sql = "update JobInfo set JobName = '" + SqlText.Quote(jobInfo.JobName) +
                "',JobType = '" + SqlText.Quote(jobInfo.JobType) + "',JobNum = " + jobInfo.JobNum +
                ",JobAddress = '" + SqlText.Quote(jobInfo.JobAddress) + "',JobInfo = '" + SqlText.Quote(jobInfo.JobInfomation) +
                "', JobDate='" + SqlText.Quote(jobInfo.JobDate) + "' where JobId = " + jobInfo.JobId;
            return objHelper.ExecuteNonQuery(sql);
        }
    }
}
