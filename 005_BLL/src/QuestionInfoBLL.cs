/*
 * Forwards QuestionInfo queries, deletes, inserts and updates to a QuestionInfoDAL made from the
 * constructor's connection string, returning each result unchanged.
 */
using System.Collections.Generic;
using Models;
using DAL;
namespace BLL
{
    public class QuestionInfoBLL
    {
        QuestionInfoDAL objDAL = null;
        public QuestionInfoBLL(string connection)
        {
            objDAL = new QuestionInfoDAL(connection);
        }
        public List<QuestionInfo> QueryInfo(string type, string value)
        {
            return objDAL.QueryInfo(type, value);
        }
        public int DeleteByQuestionId(int questionId)
        {
            return objDAL.DeleteByQuestionId(questionId);
        }
        public int InsertInfo(QuestionInfo info)
        {
            return objDAL.InsertInfo(info);
        }
        /// <summary>
        /// The int result comes straight from the data layer; it is not turned into success or
        /// failure here.
        /// </summary>
        public int UpdateByQuestionId(QuestionInfo info)
        {
            return objDAL.UpdateByQuestionId(info);
        }
    }
}
