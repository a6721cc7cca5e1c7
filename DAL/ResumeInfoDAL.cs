/*
 * Manages resumes in the ResumeInfo table, including an IsLook flag that marks a resume as read.
 * QueryInfo builds a statement from a type keyword and _queryInfo maps each row, turning IsLook
 * into a bool. CountNum and UpdateState read the DateType app setting: when it is "access" they
 * write the flag as a quoted literal, and otherwise as a bare number. The other text fields are
 * escaped with SqlText.Quote.
 */
using System;
using System.Data;
using Models;
using Common;
using System.Collections.Generic;
using System.Configuration;
namespace DAL
{
    public class ResumeInfoDAL
    {
        /// <summary>
        /// Set by the constructor and used by every method.
        /// </summary>
        BaseHelper objHelper = null;
        public ResumeInfoDAL(string connection)
        {
            objHelper = BaseHelper.GetInstance(connection);
        }
        //查询集合
        private List<ResumeInfo> _queryInfo(string sqlStr)
        {
            List<ResumeInfo> resumeInfoList = new List<ResumeInfo>();
            IDataReader idr = null;
            try
            {
                idr = objHelper.ExecuteReader(sqlStr);
                ResumeInfo resumeInfo = null;
                while (idr.Read())
                {
                    resumeInfo = new ResumeInfo();
                    // A DBNull or non-numeric ResumeId makes int.Parse throw, and the catch
                    // rethrows it as a plain Exception.
                    resumeInfo.ResumeId = int.Parse(idr["ResumeId"].ToString());
                    resumeInfo.TrueName = idr["TrueName"] as string;
                    resumeInfo.Sex = idr["Sex"] as string;
                    // Birthdate is kept as text in both directions; no date parsing happens here.
                    resumeInfo.Birthdate = idr["Birthdate"] as string;
                    resumeInfo.Phone = idr["Phone"] as string;
                    resumeInfo.Degree = idr["Degree"] as string;
                    resumeInfo.Speciality = idr["Speciality"] as string;
                    resumeInfo.JobName = idr["JobName"] as string;
                    resumeInfo.WorkExperience = idr["WorkExperience"] as string;
                    resumeInfo.QQ = idr["QQ"] as string;
                    resumeInfo.Email = idr["Email"] as string;
                    // Only text that is "1" after trimming counts as read; "0", DBNull or any
                    // other text gives false.
                    if (idr["IsLook"].ToString().Trim() == "1")
                    {
                        resumeInfo.IsLook = true;
                    }
                    else
                    {
                        resumeInfo.IsLook = false;
                    }
                    resumeInfoList.Add(resumeInfo);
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
            return resumeInfoList;
        }
        //查询实体
        public List<ResumeInfo> QueryInfo(string type, string value)
        {
            string sqlStr = null;
            //查询全部
            if (type == "All")
            {
                sqlStr = "select * from ResumeInfo order by ResumeId desc";
            }
                //按简历ID查询某一记录
            if (type == "ResumeId")
            {
                // Convert.ToInt32 gives 0 for null and throws for non-numeric text.
                sqlStr = "select * from ResumeInfo where ResumeId = " + Convert.ToInt32(value);
            }
                //按姓名查询某一记录
            if (type == "TrueName")
            {
                // Returns every row whose TrueName matches exactly.
                sqlStr = "select * from ResumeInfo where TrueName = '" + SqlText.Quote(value) + "'";
            }
            // An unknown type keyword returns null.
            if (sqlStr == null)
            {
                return null;
            }
            return _queryInfo(sqlStr);
        }
        //删除
        public int DeleteByResumeId(int resumeId)
        {
            // Removes one resume by its int key.
            string sqlStr = "delete from ResumeInfo where ResumeId = " + resumeId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }
        /// <summary>
        /// Returns the number of unread resumes as text, for example "3", or null when the scalar
        /// result is null.
        /// </summary>
        public string CountNum()
        {
            // This bare-number form is the default; the branch below replaces it with a quoted '0'
            // when DateType is Access.
            string sqlStr = "select count(*) from ResumeInfo where IsLook = 0";

            // Requires a DateType key in appSettings; a missing key makes ToString throw
            // NullReferenceException. The test trims the value and ignores case, so " Access "
            // also matches.
            string dateType = ConfigurationManager.AppSettings["DateType"].ToString().Trim();
            if (dateType.Trim().ToLower() == "access")
            {
                sqlStr = "select count(*) from ResumeInfo where IsLook = '0'";
            }

            // ToString is called only after the null check, so a null scalar never throws here.
            object objQuery = objHelper.ExecuteSclar(sqlStr);
            if (objQuery != null)
            {
                return objQuery.ToString();
            }
            else
            {
                return null;
            }
        }
        public int UpdateState(string value)
        {
            // The value is converted to int before concatenation, so non-numeric text throws and
            // null marks ResumeId 0. The DateType switch matches CountNum, so the flag is written
            // in the same form that it is counted in.
            string sqlStr = "update ResumeInfo set IsLook = 1 where ResumeId = " + Convert.ToInt32(value);
            string dateType = ConfigurationManager.AppSettings["DateType"].ToString().Trim();
            if (dateType.Trim().ToLower() == "access")
            {
                sqlStr = "update ResumeInfo set IsLook = '1' where ResumeId = " + Convert.ToInt32(value);
            }
            // Returns the ExecuteNonQuery result for the single update.
            return objHelper.ExecuteNonQuery(sqlStr);
        }
        //插入添加
        public int InsertInfo(ResumeInfo resumeInfo)
        {
            // The values follow this column list, which is ordered differently from the reads in
            // _queryInfo, so both lists must stay aligned when a field is added. IsLook and
            // ResumeId are not listed, so their values are left to the database.
            string sql = "insert into ResumeInfo(TrueName,Sex,QQ,Email,Birthdate,Phone,Degree,Speciality,JobName,WorkExperience) values ('" +
                SqlText.Quote(resumeInfo.TrueName) + "','" + SqlText.Quote(resumeInfo.Sex) + "','" + SqlText.Quote(resumeInfo.QQ) + "','" + SqlText.Quote(resumeInfo.Email) + "','" + SqlText.Quote(resumeInfo.Birthdate) + "','" +
                SqlText.Quote(resumeInfo.Phone) + "','" +  SqlText.Quote(resumeInfo.Degree) + "','" + SqlText.Quote(resumeInfo.Speciality) + "','" + SqlText.Quote(resumeInfo.JobName) + "','" +
                 SqlText.Quote(resumeInfo.WorkExperience) + "')";
            return objHelper.ExecuteNonQuery(sql);
        }
        //更改
        public int UpdateByResumeId(ResumeInfo resumeInfo)
        {
            // Overwrites every text field but not IsLook, so editing a resume keeps its read
            // state; UpdateState is the only writer of the flag.
            string sql = "update ResumeInfo set TrueName = '" + SqlText.Quote(resumeInfo.TrueName) + "',Sex = '" + SqlText.Quote(resumeInfo.Sex) + "',QQ='" + SqlText.Quote(resumeInfo.QQ) + "', Email='" + SqlText.Quote(resumeInfo.Email) + "', "
              + "Birthdate = '" + SqlText.Quote(resumeInfo.Birthdate) + "',Phone = '" + SqlText.Quote(resumeInfo.Phone) + "',"
              + "Degree = '" + SqlText.Quote(resumeInfo.Degree) + "',Speciality = '" + SqlText.Quote(resumeInfo.Speciality) + "',JobName='" + SqlText.Quote(resumeInfo.JobName) + "',"
              + "WorkExperience = '" + SqlText.Quote(resumeInfo.WorkExperience) + "' where ResumeId = " + resumeInfo.ResumeId;
            return objHelper.ExecuteNonQuery(sql);
        }
    }
}
