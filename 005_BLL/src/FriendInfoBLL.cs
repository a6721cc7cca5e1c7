/*
 * Forwards FriendInfo queries, deletes, inserts and updates to a FriendInfoDAL made from the
 * constructor's connection string, returning each result unchanged.
 */
using System.Collections.Generic;
using Models;
using DAL;
namespace BLL
{
    public class FriendInfoBLL
    {
        FriendInfoDAL objDAL = null;
        public FriendInfoBLL(string connection)
        {
            objDAL = new FriendInfoDAL(connection);
        }
        public List<FriendInfo> QueryInfo(string type, string value)
        {
            return objDAL.QueryInfo(type, value);
        }
        public int DeleteById(int friendId)
        {
            return objDAL.DeleteById(friendId);
        }
        public int InsertInfo(FriendInfo info)
        {
            return objDAL.InsertInfo(info);
        }
        /// <summary>
        /// Which record changes is decided inside the data layer from info alone; nothing is
        /// validated here.
        /// </summary>
        public int UpdateById(FriendInfo info)
        {
            return objDAL.UpdateById(info);
        }
    }
}
