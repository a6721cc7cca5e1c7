/*
 * Stores and fetches QuestionInfo rows through SQL text run by a BaseHelper obtained for the
 * connection string. QueryInfo chooses a select statement by filter name and passes it to
 * _queryInfo, which turns each reader row into a QuestionInfo and closes the reader in finally.
 * Insert, update and delete return the integer that ExecuteNonQuery gives back. Quoted values go
 * through SqlText.Escape, so it's is written as 'it''s'.
 */
using System;
using System.Collections.Generic;
using Common;
using Models;
using System.Data;

namespace DAL
{
    /// <summary>
    /// 问题信息操作类
    /// </summary>
    public class QuestionInfoDAL
    {
        private BaseHelper objHelper = null;
        public QuestionInfoDAL(string connection)
        {
            objHelper = BaseHelper.GetInstance(connection);
        }

        /// <summary>
        /// 执行查询语句
        /// </summary>
        private List<QuestionInfo> _queryInfo(string sqlStr)
        {
            List<QuestionInfo> questionInfoList = new List<QuestionInfo>();
            IDataReader dr = null;
            QuestionInfo questionInfo = null;
            try
            {
                dr = objHelper.ExecuteReader(sqlStr);
                while (dr.Read())
                {
                    questionInfo = new QuestionInfo();
                    questionInfo.QuestionId = int.Parse(dr["QuestionId"].ToString());
                    questionInfo.QuestionName = dr["QuestionName"] as string;
                    // The column QuestionInfo maps to the property QuestionInfomation; a null
                    // column gives a null string through the as cast.
                    questionInfo.QuestionInfomation = dr["QuestionInfo"] as string;
                    questionInfo.QuestionDate = dr["QuestionDate"] as string;
                    questionInfoList.Add(questionInfo);
                }
            }
            catch (Exception ex)
            {

                // Only the message of the original exception survives in the rethrown Exception.
                throw new Exception(ex.Message);
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
            }
            return questionInfoList;
        }

        /// <summary>
        /// 封装查询语句
        /// </summary>
        public List<QuestionInfo> QueryInfo(string type, string value)
        {
            string sqlStr = null;
            if (type == "All")
            {
                // Lists the highest QuestionId first.
                sqlStr = "select * from QuestionInfo order by QuestionId desc";
            }
            if (type == "QuestionId")
            {
                sqlStr = "select * from QuestionInfo where QuestionId = " + int.Parse(value);
            }
            if (type == "QuestionName")
            {
                // Matches the name exactly and returns every question with that name, highest id
                // first.
                sqlStr = "select * from QuestionInfo where QuestionName = '" + SqlText.Escape(value) + "' order by QuestionId desc";
            }

            // Returns null for an unrecognised filter name.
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
        /// 根据问题Id删除数据
        /// </summary>
        public int DeleteByQuestionId(int questionId)
        {
            string sqlStr = "delete from QuestionInfo where QuestionId = " + questionId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }

        /// <summary>
        /// 添加问题数据
        /// </summary>
        public int InsertInfo(QuestionInfo questionInfo)
        {
            // QuestionId is not part of the insert; each text value is escaped and quoted.
            string sqlStr = "insert into QuestionInfo(QuestionName,QuestionInfo,QuestionDate) values ('" +
          SqlText.Escape(questionInfo.QuestionName) + "','" +
          SqlText.Escape(questionInfo.QuestionInfomation) + "','" +
          SqlText.Escape(questionInfo.QuestionDate) + "')";
            return objHelper.ExecuteNonQuery(sqlStr);
        }

        /// <summary>
        /// 更新问题
        /// </summary>
        public int UpdateByQuestionId(QuestionInfo questionInfo)
        {
            // The row is picked by QuestionId, and the other three columns are overwritten.
            string sqlStr = "update QuestionInfo set QuestionName = '" + SqlText.Escape(questionInfo.QuestionName) +
          "',QuestionInfo = '" + SqlText.Escape(questionInfo.QuestionInfomation) +
          "',QuestionDate = '" + SqlText.Escape(questionInfo.QuestionDate) +
              "' where QuestionId = " + questionInfo.QuestionId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }
    }
}
