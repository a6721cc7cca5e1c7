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
            List<QuestionInfo> orderProductList = new List<QuestionInfo>();
            IDataReader dr = null;
            QuestionInfo order = null;
            try
            {
                dr = objHelper.ExecuteReader(sqlStr);
                while (dr.Read())
                {
                    order = new QuestionInfo();
                    order.QuestionId = int.Parse(dr["QuestionId"].ToString());
                    order.QuestionName = dr["QuestionName"] as string;
                    order.QuestionInfomation = dr["QuestionInfo"] as string;
                    order.QuestionDate = dr["QuestionDate"] as string;
                    orderProductList.Add(order);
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
            return orderProductList;
        }

        /// <summary>
        /// 封装查询语句
        /// </summary>
        public List<QuestionInfo> QueryInfo(string type, string value)
        {
            string sqlStr = null;
            if (type == "All")
            {
                sqlStr = "select * from QuestionInfo order by QuestionId desc";
            }
            if (type == "QuestionId")
            {
                sqlStr = "select * from QuestionInfo where QuestionId = " + int.Parse(value);
            }
            if (type == "QuestionName")
            {
                sqlStr = "select * from QuestionInfo where QuestionName = '" + SqlText.Escape(value) + "' order by QuestionId desc";
            }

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
            string sqlStr = "update QuestionInfo set QuestionName = '" + SqlText.Escape(questionInfo.QuestionName) +
          "',QuestionInfo = '" + SqlText.Escape(questionInfo.QuestionInfomation) +
          "',QuestionDate = '" + SqlText.Escape(questionInfo.QuestionDate) +
              "' where QuestionId = " + questionInfo.QuestionId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }
    }
}
