/*
 * Forwards ReplyInfo queries, inserts, updates and two kinds of delete to a ReplyInfoDAL made from
 * the constructor's connection string, returning each result unchanged.
 */
using System.Collections.Generic;
using Models;
using DAL;
namespace BLL
{
    public class ReplyInfoBLL
    {
        ReplyInfoDAL objDAL = null;
        public ReplyInfoBLL(string connection)
        {
            objDAL = new ReplyInfoDAL(connection);
        }
        public List<ReplyInfo> QueryInfo(string type, string value)
        {
            return objDAL.QueryInfo(type, value);
        }
        public int DeleteByReplyId(int replyId)
        {
            return objDAL.DeleteByReplyId(replyId);
        }
        /// <summary>
        /// Forwards to the data layer's DeleteByMessageId, which is keyed on a message id rather
        /// than a reply id; its int result comes back unchanged.
        /// </summary>
        public int DeleteByMessageId(int messageId)
        {
            return objDAL.DeleteByMessageId(messageId);
        }
        public int InsertInfo(ReplyInfo info)
        {
            return objDAL.InsertInfo(info);
        }
        public int UpdateByReplyId(ReplyInfo info)
        {
            return objDAL.UpdateByReplyId(info);
        }
    }
}
