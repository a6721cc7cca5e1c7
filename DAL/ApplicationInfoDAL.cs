/*
 * Maps the ApplicationInfo table to ApplicationInfo objects and back through SQL text run by a
 * BaseHelper. QueryInfo picks one of four statements by a type keyword and hands it to _queryInfo,
 * which reads every row into a list. Inserts and updates escape text with SqlText.Quote. IsPass is
 * stored as the text '1' or '0' and turned back into a bool when read, so the writers and the
 * reader must keep to that pair.
 */
using System;
using System.Data;
using Models;
using Common;
using System.Collections.Generic;
namespace DAL
{
    public class ApplicationInfoDAL
    {
        /// <summary>
        /// Set once by the constructor; every query and write goes through it.
        /// </summary>
        BaseHelper objHelper = null;
        public ApplicationInfoDAL(string connection)
        {
            objHelper = BaseHelper.GetInstance(connection);
        }
        //查询集合
        private List<ApplicationInfo> _queryInfo(string sqlStr)
        {
            List<ApplicationInfo> applicationInfoList = new List<ApplicationInfo>();
            IDataReader idr = null;
            try
            {
                idr = objHelper.ExecuteReader(sqlStr);
                ApplicationInfo applicationInfo = null;
                while (idr.Read())
                {
                    applicationInfo = new ApplicationInfo();
                    // ApplicationId is parsed from its text form; a DBNull or non-numeric value
                    // throws, and the catch rethrows it as a plain Exception.
                    applicationInfo.ApplicationId = int.Parse(idr["ApplicationId"].ToString());
                    applicationInfo.CompanyName = idr["CompanyName"] as string;
                    applicationInfo.LinkMan = idr["LinkMan"] as string;
                    applicationInfo.Phone = idr["Phone"] as string;
                    applicationInfo.Address = idr["Address"] as string;
                    applicationInfo.FAX = idr["FAX"] as string;
                    applicationInfo.Suggest = idr["Suggest"] as string;
                    // Only a value whose text is "1" after trimming counts as passed; "0", DBNull
                    // (empty text) or any other text gives false.
                    if (idr["IsPass"].ToString().Trim() == "1")
                    {
                        applicationInfo.IsPass = true;
                    }
                    else
                    {
                        applicationInfo.IsPass = false;
                    }
                    applicationInfoList.Add(applicationInfo);
                }
            }
            catch (Exception ex)
            {
                // Rethrows with only the message, for errors from the reader as well as from
                // parsing.
                throw new Exception(ex.Message);
            }
            finally
            {
                // The reader is closed on both the success and the failure path.
                if (idr != null)
                {
                    idr.Close();
                }
            }
            return applicationInfoList;
        }
        //查询实体
        public List<ApplicationInfo> QueryInfo(string type, string value)
        {
            string sqlStr = null;
            //查询全部
            if (type == "All")
            {
                sqlStr = "select * from ApplicationInfo order by ApplicationId desc";
            }
                //按申请ID查询某一记录
            if (type == "ApplicationId")
            {
                // Convert.ToInt32 throws FormatException for non-numeric text and returns 0 for
                // null, so a null value looks up ApplicationId 0.
                sqlStr = "select * from ApplicationInfo where ApplicationId = " + Convert.ToInt32(value);
            }
                //按公司名称查询某一记录
            if (type == "CompanyName")
            {
                sqlStr = "select * from ApplicationInfo where CompanyName = '" + SqlText.Quote(value) + "'";
            }
                //按审核状态查询
            if (type == "IsPass")
            {
                // The value is compared as quoted text, so callers pass "1" or "0" to match how
                // InsertInfo and UpdateByApplicationId store the flag.
                sqlStr = "select * from ApplicationInfo where IsPass = '" + SqlText.Quote(value) + "' order by ApplicationId desc";
            }
            // Each type keyword matches at most one branch; an unknown or misspelled keyword
            // returns null instead of a list.
            if (sqlStr == null)
            {
                return null;
            }
            return _queryInfo(sqlStr);
        }
            //删除
        public int DeleteByApplicationId(int applicationId)
        {
            string sqlStr = "delete from ApplicationInfo where ApplicationId = " + applicationId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }
        //插入
        public int InsertInfo(ApplicationInfo applicationInfo)
        {
            // The statement is left open after IsPass's opening quote; the lines below add the
            // flag and close the literal and the parenthesis, so these three pieces must stay in
            // this order. ApplicationId is not listed, so its value is left to the database.
            string sql = "insert into ApplicationInfo(CompanyName,LinkMan,Phone,Address,FAX,Suggest,IsPass) values ('" +
                          SqlText.Quote(applicationInfo.CompanyName) + "','" + SqlText.Quote(applicationInfo.LinkMan) + "','" + SqlText.Quote(applicationInfo.Phone) + "','" + SqlText.Quote(applicationInfo.Address) +
                          "','" + SqlText.Quote(applicationInfo.FAX) + "','" + SqlText.Quote(applicationInfo.Suggest) + "','" ;
            // true is written as 1 and false as 0, the same text that _queryInfo reads back as
            // true or false.
            if (applicationInfo.IsPass == true)
            {
                sql = sql + "1";
            }
            else
            {
                sql = sql + "0";
            }
            sql = sql +  "')";
            return objHelper.ExecuteNonQuery(sql);
        }
            //更改
        public int UpdateByApplicationId(ApplicationInfo applicationInfo)
        {
            // Only IsPass is changed; every other field of the passed object is ignored, and
            // ApplicationId selects the row.
            string sql = "update ApplicationInfo set IsPass = '";
            if (applicationInfo.IsPass == true)
            {
                sql = sql + "1";
            }
            else
            {
                sql = sql + "0";
            }
            sql = sql + "' where ApplicationId = " + applicationInfo.ApplicationId;
            return objHelper.ExecuteNonQuery(sql);
        }
    }
}
