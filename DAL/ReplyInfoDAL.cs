/*
 * Maps the ReplyInfo table to ReplyInfo objects, each tied to a message through MessageId.
 * _queryInfo reads each row and looks up its message through a MessageInfoDAL on the same
 * connection string, so each returned reply carries a full MessageInfo. QueryInfo selects all
 * replies, one reply, or all replies of one message. Deletes work by reply id or by message id,
 * and inserting needs the reply's MessageInfo to be set.
 */
using System;
using System.Collections.Generic;
using Common;
using Models;
using System.Data;

namespace DAL
{
    /// <summary>
    /// 留言薄回复操作类
    /// </summary>
    public class ReplyInfoDAL
    {
        private BaseHelper objHelper = null;
        /// <summary>
        /// Turns the MessageId of each reply row into a MessageInfo.
        /// </summary>
        MessageInfoDAL objMessage = null;
        public ReplyInfoDAL(string connection)
        {
            objHelper = BaseHelper.GetInstance(connection);
            objMessage = new MessageInfoDAL(connection);
        }

        /// <summary>
        /// 执行查询语句
        /// </summary>
        private List<ReplyInfo> _queryInfo(string sqlStr)
        {
            List<ReplyInfo> replyInfoList = new List<ReplyInfo>();
            IDataReader dr = null;
            ReplyInfo replyInfo = null;
            try
            {
                dr = objHelper.ExecuteReader(sqlStr);
                while (dr.Read())
                {
                    replyInfo = new ReplyInfo();
                    replyInfo.ReplyId = int.Parse(dr["ReplyId"].ToString());
                    replyInfo.ReplayInfo = dr["ReplayInfo"] as string;
                    replyInfo.ReplayDate = dr["ReplayDate"] as string;
                    // Issues one message query per reply row and takes its first result. If the
                    // message row is gone, the empty result makes [0] throw, and the catch
                    // rethrows it.
                    replyInfo.MessageInfo = objMessage.QueryInfo("MessageId", dr["MessageId"].ToString())[0];
                    replyInfoList.Add(replyInfo);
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
            return replyInfoList;
        }

        /// <summary>
        /// 封装查询语句
        /// </summary>
        public List<ReplyInfo> QueryInfo(string type, string value)
        {
            string sqlStr = null;
            if (type == "All")
            {
                sqlStr = "select * from ReplyInfo order by ReplyId desc";
            }
            if (type == "ReplyId")
            {
                sqlStr = "select * from ReplyInfo where ReplyId = " + int.Parse(value);
            }
            if (type == "MessageId")
            {
                // Returns all replies of one message, highest ReplyId first.
                sqlStr = "select * from ReplyInfo where MessageId = " + int.Parse(value) + " order by ReplyId desc";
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
        /// 根据留言薄回复Id删除数据
        /// </summary>
        public int DeleteByReplyId(int replyId)
        {
            string sqlStr = "delete from ReplyInfo where ReplyId = " + replyId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }

        /// <summary>
        /// 根据留言薄Id删除数据
        /// </summary>
        public int DeleteByMessageId(int messageId)
        {
            // Removes every reply that belongs to the given message, not just a single reply.
            string sqlStr = "delete from ReplyInfo where MessageId = " + messageId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }

        /// <summary>
        /// 添加留言薄回复数据
        /// </summary>
        public int InsertInfo(ReplyInfo replyInfo)
        {
            // A null MessageInfo throws when MessageId is read; the id is written unquoted.
            string sqlStr = "insert into ReplyInfo(ReplayInfo,ReplayDate,MessageId) values ('" +
          SqlText.Escape(replyInfo.ReplayInfo) + "','" +
          SqlText.Escape(replyInfo.ReplayDate) + "'," +
              replyInfo.MessageInfo.MessageId + ")";
            return objHelper.ExecuteNonQuery(sqlStr);
        }

        /// <summary>
        /// 更新留言薄回复
        /// </summary>
        public int UpdateByReplyId(ReplyInfo replyInfo)
        {
            // Only the text and date change, so the reply stays attached to its message.
            string sqlStr = "update ReplyInfo set ReplayInfo = '" + SqlText.Escape(replyInfo.ReplayInfo) +
          "',ReplayDate = '" + SqlText.Escape(replyInfo.ReplayDate) +
              "' where ReplyId = " + replyInfo.ReplyId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }
    }
}
