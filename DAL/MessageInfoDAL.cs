/*
 * Maps the MessageInfo table to MessageInfo objects and writes the two flags, IsReplay and IsPass,
 * as quoted '1' or '0'. QueryInfo picks a select statement by filter name and hands it to
 * _queryInfo, which reads each row and sets a flag to true only when its trimmed text is "1".
 * InsertInfo and UpdateByMessageId write the flags back inside quotes. UpdateState changes one
 * flag column for one message and leaves the other fields alone.
 */
using System;
using System.Collections.Generic;
using Common;
using Models;
using System.Data;

namespace DAL
{
    /// <summary>
    /// 留言薄操作类
    /// </summary>
    public class MessageInfoDAL
    {
        private BaseHelper objHelper = null;
        public MessageInfoDAL(string connection)
        {
            objHelper = BaseHelper.GetInstance(connection);
        }

        /// <summary>
        /// 执行查询语句
        /// </summary>
        private List<MessageInfo> _queryInfo(string sqlStr)
        {
            List<MessageInfo> messageInfoList = new List<MessageInfo>();
            IDataReader dr = null;
            MessageInfo messageInfo = null;
            try
            {
                dr = objHelper.ExecuteReader(sqlStr);
                while (dr.Read())
                {
                    messageInfo = new MessageInfo();
                    messageInfo.MessageId = int.Parse(dr["MessageId"].ToString());
                    // The column MessageInfo maps to the property MessageInfomation.
                    messageInfo.MessageInfomation = dr["MessageInfo"] as string;
                    messageInfo.MessageDate = dr["MessageDate"] as string;
                    // Trim lets padded text such as the '1 ' that InsertInfo writes still read as
                    // true. Anything else reads as false, including a database null, because
                    // DBNull.ToString gives an empty string.
                    if (dr["IsReplay"].ToString().Trim() == "1")
                    {
                        messageInfo.IsReplay = true;
                    }
                    else
                    {
                        messageInfo.IsReplay = false;
                    }
                    if (dr["IsPass"].ToString().Trim() == "1")
                    {
                        messageInfo.IsPass = true;
                    }
                    else
                    {
                        messageInfo.IsPass = false;
                    }
                    messageInfoList.Add(messageInfo);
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
            return messageInfoList;
        }

        /// <summary>
        /// 封装查询语句
        /// </summary>
        public List<MessageInfo> QueryInfo(string type, string value)
        {
            string sqlStr = null;
            if (type == "All")
            {
                // Ordered by ascending MessageId, so the lowest id comes first, unlike the
                // descending lists elsewhere.
                sqlStr = "select * from MessageInfo order by MessageId";
            }
            if (type == "MessageId")
            {
                sqlStr = "select * from MessageInfo where MessageId = " + int.Parse(value);
            }
            if (type == "IsReplay")
            {
                // value becomes an escaped, quoted text literal; "1" gives IsReplay = '1'.
                sqlStr = "select * from MessageInfo where IsReplay = '" + SqlText.Escape(value) + "' order by MessageId";
            }
            if (type == "IsPass")
            {
                sqlStr = "select * from MessageInfo where IsPass = '" + SqlText.Escape(value) + "' order by MessageId";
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
        /// 根据留言薄Id删除数据
        /// </summary>
        public int DeleteByMessageId(int messageId)
        {
            string sqlStr = "delete from MessageInfo where MessageId = " + messageId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }

        /// <summary>
        /// 添加留言薄数据
        /// </summary>
        public int InsertInfo(MessageInfo messageInfo)
        {
            string sqlStr = "insert into MessageInfo(MessageInfo,MessageDate,IsReplay,IsPass) values ('" +
          SqlText.Escape(messageInfo.MessageInfomation) + "','" +
          SqlText.Escape(messageInfo.MessageDate) + "','";
            // The IsReplay literal is written with a space inside the quotes, giving '1 ' or '0 '.
            // The reader's Trim still maps these values back.
            if (messageInfo.IsReplay)
            {
                sqlStr +="1 ','";

            }
            else
            {
                sqlStr += "0 ','";
            }
            if (messageInfo.IsPass)
            {
                sqlStr += "1";

            }
            else
            {
                sqlStr += "0";
            }
            sqlStr += "' )";
            return objHelper.ExecuteNonQuery(sqlStr);
        }

        /// <summary>
        /// 更新留言薄
        /// </summary>
        public int UpdateByMessageId(MessageInfo messageInfo)
        {
            // IsReplay is the only flag written here. IsPass keeps its stored value, and
            // UpdateState is the method that changes it on its own.
            string sqlStr = "update MessageInfo set MessageInfo = '" + SqlText.Escape(messageInfo.MessageInfomation) +
          "',MessageDate = '" + SqlText.Escape(messageInfo.MessageDate) +
          "',IsReplay = '"  ;
            if (messageInfo.IsReplay)
            {
                sqlStr += "1";

            }
            else
            {
                sqlStr += "0";
            }
            sqlStr +="' where MessageId = " + messageInfo.MessageId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }


        /// <summary>
        /// 更新留言薄的状态列（IsReplay 或 IsPass），值以参数传入
        /// </summary>
        public int UpdateState(string type,string value,string messageId)
        {
            // type is placed into the statement as a column name, so only these two names are
            // accepted. Any other value returns 0 and runs nothing.
            if (type != "IsReplay" && type != "IsPass")
            {
                return 0;
            }
            // value is not concatenated: the @p0 placeholder stands for it, and it is handed to
            // ExecuteNonQuery together with the statement. messageId must parse as an integer; "7"
            // gives where MessageId = 7.
            string sqlStr = "update MessageInfo set " + type + "=@p0" +
                " where MessageId = " + int.Parse(messageId); 
            return objHelper.ExecuteNonQuery(sqlStr, value);
        }
    }
}
