/*
 * Forwards MessageInfo queries, deletes and state updates to a MessageInfoDAL made from the
 * constructor's connection string, returning each result unchanged.
 */
using System.Collections.Generic;
using Models;
using DAL;
namespace BLL
{
    public class MessageInfoBLL
    {
        MessageInfoDAL objDAL = null;
        public MessageInfoBLL(string connection)
        {
            objDAL = new MessageInfoDAL(connection);
        }
        public List<MessageInfo> QueryInfo(string type, string value)
        {
            return objDAL.QueryInfo(type, value);
        }
        public int DeleteByMessageId(int messageId)
        {
            return objDAL.DeleteByMessageId(messageId);
        }
        /// <summary>
        /// messageId is a string here, unlike the int taken by DeleteByMessageId, and is passed on
        /// without parsing.
        /// </summary>
        public int UpdateState(string type, string value, string messageId)
        {
            return objDAL.UpdateState(type, value, messageId);
        }
    }
}
