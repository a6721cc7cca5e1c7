/*
 * Stores and reads entries of the ReporInfo table, each a name plus a ReportImage string.
 * QueryInfo turns a type keyword into one of three statements and _queryInfo maps the rows to
 * ReporInfo objects. Lists come back with the highest ReportId first. Inserts and updates escape
 * both text fields with SqlText.Quote.
 */
using System;
using System.Data;
using Models;
using Common;
using System.Collections.Generic;
namespace DAL
{
    public class ReporInfoDAL
    {
        /// <summary>
        /// Set once by the constructor and shared by every method.
        /// </summary>
        BaseHelper objHelper = null;
        public ReporInfoDAL(string connection)
        {
            objHelper = BaseHelper.GetInstance(connection);
        }
        //查询集合
        private List<ReporInfo> _queryInfo(string sqlStr)
        {
            List<ReporInfo> reporInfoList = new List<ReporInfo>();
            IDataReader idr = null;
            try
            {
                idr = objHelper.ExecuteReader(sqlStr);
                ReporInfo reporInfo = null;
                while (idr.Read())
                {
                    reporInfo = new ReporInfo();
                    // A DBNull or non-numeric ReportId makes int.Parse throw, and the catch
                    // rethrows it with only the message.
                    reporInfo.ReportId = int.Parse(idr["ReportId"].ToString());
                    reporInfo.ReportName = idr["ReportName"] as string;
                    // ReportImage is read and written only as text; no file handling happens here.
                    reporInfo.ReportImage = idr["ReportImage"] as string;
                    reporInfoList.Add(reporInfo);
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
            return reporInfoList;
        }
           //查询实体
        public List<ReporInfo> QueryInfo(string type, string value)
        {
            string sqlStr = null;
            //查询全部
            if (type == "All")
            {
                sqlStr = "select * from ReporInfo order by ReportId desc";
            }
                //按ID查询某一记录
            if (type == "ReportId")
            {
                // A null value converts to 0 and non-numeric text throws FormatException before
                // any query runs.
                sqlStr = "select * from ReporInfo where ReportId = " + Convert.ToInt32(value);
            }
                //按名称查询某一记录
            if (type == "ReportName")
            {
                // Several rows can share a name; all of them are returned, highest ReportId first.
                sqlStr = "select * from ReporInfo where ReportName = '" + SqlText.Quote(value) + "' order by ReportId desc";
            }
            // An unknown type keyword returns null instead of a list.
            if (sqlStr == null)
            {
                return null;
            }
            return _queryInfo(sqlStr);
        }
            //删除
        public int DeleteByReportId(int reportId)
        {
            // Removes one row by its int key.
            string sqlStr = "delete from ReporInfo where ReportId = " + reportId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }
                //插入
        public int InsertInfo(ReporInfo reporInfo)
        {
            // ReportId is not listed, so its value is left to the database.
            string sql = "insert into ReporInfo(ReportName,ReportImage) values ('" +
                          SqlText.Quote(reporInfo.ReportName) + "','" + SqlText.Quote(reporInfo.ReportImage) + "')";
            return objHelper.ExecuteNonQuery(sql);
        }
                //更改
        public int UpdateByReportId(ReporInfo reporInfo)
        {
            // Both the name and the image text are overwritten for the row chosen by ReportId.
            string sql = "update ReporInfo set ReportName = '" + SqlText.Quote(reporInfo.ReportName) + "',ReportImage = '" + SqlText.Quote(reporInfo.ReportImage) +
                "' where ReportId = " + reporInfo.ReportId;
            return objHelper.ExecuteNonQuery(sql);
        }
    }
}
