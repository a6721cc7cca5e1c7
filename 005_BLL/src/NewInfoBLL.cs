/*
 * Forwards NewInfo queries, deletes, inserts and updates to a NewInfoDAL made from the
 * constructor's connection string, returning each list or int result unchanged.
 */
using System.Collections.Generic;
using Models;
using DAL;
namespace BLL
{
    public class NewInfoBLL
    {
        NewInfoDAL objDAL = null;
        public NewInfoBLL(string connection)
        {
            objDAL = new NewInfoDAL(connection);
        }
        public List<NewInfo> QueryInfo(string type, string value)
        {
            return objDAL.QueryInfo(type, value);
        }
        /// <summary>
        /// This is a second query path: both strings go to the data layer's QueryInfoByType rather
        /// than QueryInfo, and its list is returned as is.
        /// </summary>
        public List<NewInfo> QueryInfoByType(string type, string title)
        {
            return objDAL.QueryInfoByType(type, title);
        }
        public int DeleteByNewId(int newId)
        {
            return objDAL.DeleteByNewId(newId);
        }
        public int InsertInfo(NewInfo info)
        {
            return objDAL.InsertInfo(info);
        }
        public int UpdateByNewId(NewInfo info)
        {
            return objDAL.UpdateByNewId(info);
        }
    }
}
