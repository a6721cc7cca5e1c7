/*
 * Reads and updates the SuggestInfo row with SuggestId 1, which holds both suggestion text columns
 * and contact details. QueryInfo() reads the six contact columns into a SuggestInfo, and
 * QueryInfo(type) reads one column named by the caller through ExecuteSclar. UpdateBySuggestId and
 * UpdateLink write back to that same row, while InsertInfo adds a new row with one named column
 * filled. Where a column name arrives as type, it goes into the SQL as written, and only values
 * are escaped.
 */
using System;
using System.Collections.Generic;
using Common;
using Models;
using System.Data;

namespace DAL
{
    /// <summary>
    /// 意见操作类
    /// </summary>
    public class SuggestInfoDAL
    {
        private BaseHelper objHelper = null;
        public SuggestInfoDAL(string connection)
        {
            objHelper = BaseHelper.GetInstance(connection);
        }

        /// <summary>
        /// 执行查询语句
        /// </summary>
        private List<SuggestInfo> _queryInfo(string sqlStr)
        {
            List<SuggestInfo> suggestInfoList = new List<SuggestInfo>();
            IDataReader dr = null;
            SuggestInfo suggestInfo = null;
            try
            {
                dr = objHelper.ExecuteReader(sqlStr);
                while (dr.Read())
                {
                    suggestInfo = new SuggestInfo();
                    suggestInfo.SuggestId = int.Parse(dr["SuggestId"].ToString());
                    suggestInfo.RecruitingProcess = dr["RecruitingProcess"] as string;
                    suggestInfo.PersonTactics = dr["PersonTactics"] as string;
                    suggestInfo.DistributorSupport = dr["DistributorSupport"] as string;
                    suggestInfoList.Add(suggestInfo);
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
            return suggestInfoList;
        }
        #region 查询联系方式
        public SuggestInfo QueryInfo()
        {
            // Only the contact columns are selected. If no row has SuggestId 1, the loop never
            // runs and an empty SuggestInfo is returned.
            string sqlStr = "select  CompanyAddress,LinkPhone,FAX,Website,Email,ZipCode from SuggestInfo where SuggestId=1";
            SuggestInfo suggest = new SuggestInfo();
            IDataReader dr = null;
            try
            {
                dr = objHelper.ExecuteReader(sqlStr);
                while (dr.Read())
                {
                    suggest.CompanyAddress = dr["CompanyAddress"] as string;
                    suggest.LinkPhone = dr["LinkPhone"] as string;
                    suggest.Fax  = dr["FAX"] as string;
                    suggest.Website = dr["Website"] as string;
                    suggest.Email = dr["Email"] as string;
                    suggest.ZipCode = dr["ZipCode"] as string;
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
            return suggest;
        }
        #endregion

        #region 查询单项信息
        public string QueryInfo(string type)
        {
            // type is a column name used as is; "PersonTactics" gives select PersonTactics from
            // SuggestInfo where SuggestId=1.
            string sqlStr = "select " + type + " from SuggestInfo where SuggestId=1";
            // The scalar is fetched once for the null check and again for the value, so the
            // statement runs twice; a null result returns null.
            if (objHelper.ExecuteSclar(sqlStr) != null)
            {
                return objHelper.ExecuteSclar(sqlStr).ToString();
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region 添加信息
        /// <summary>
        /// 添加意见数据
        /// </summary>
        public int InsertInfo(string type,string value)
        {
            // Creates a new row with only the named column set. It does not change the SuggestId 1
            // row that the reads use.
            string sqlStr = "insert into  SuggestInfo ("+type+") values ('"+SqlText.Escape(value)+"')";
            return objHelper.ExecuteNonQuery(sqlStr);
        }
        #endregion

        #region 更新单项信息
        /// <summary>
        /// 更新意见
        /// </summary>
        public int UpdateBySuggestId(string type,string value)
        {
            // Writes the escaped value into the named column of row 1 only.
            string sqlStr = "update SuggestInfo set " + type + " = '" + SqlText.Escape(value)+"' where SuggestId =1";
            return objHelper.ExecuteNonQuery(sqlStr);
        }

        #endregion

        #region 更新联系我们
        public int UpdateLink(SuggestInfo suggest)
        {
            // Overwrites all six contact columns of row 1 at once; a null property becomes an
            // empty '' literal.
            string sqlStr = "update SuggestInfo set CompanyAddress='" + SqlText.Escape(suggest.CompanyAddress)
                +"', LinkPhone='"+SqlText.Escape(suggest.LinkPhone)
                + "', FAX='" + SqlText.Escape(suggest.Fax) +
                "',Website='" + SqlText.Escape(suggest.Website) +
                "',Email='" + SqlText.Escape(suggest.Email) +
                "',ZipCode='" + SqlText.Escape(suggest.ZipCode) +
                "' where SuggestId =1";
            return objHelper.ExecuteNonQuery(sqlStr);
        }
        #endregion

    }
}
