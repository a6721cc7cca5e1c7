/*
 * Forwards SuggestInfo reads and updates to a SuggestInfoDAL made from the constructor's
 * connection string. One QueryInfo overload returns a whole SuggestInfo and the other returns a
 * single string for a type.
 */
using Models;
using DAL;
namespace BLL
{
    public class SuggestInfoBLL
    {
        SuggestInfoDAL objDAL = null;
        public SuggestInfoBLL(string connection)
        {
            objDAL = new SuggestInfoDAL(connection);
        }
        public SuggestInfo QueryInfo()
        {
            return objDAL.QueryInfo();
        }
        public string QueryInfo(string type)
        {
            return objDAL.QueryInfo(type);
        }
        /// <summary>
        /// The int result is passed back as the data layer gives it.
        /// </summary>
        public int UpdateBySuggestId(string type, string value)
        {
            return objDAL.UpdateBySuggestId(type, value);
        }
        public int UpdateLink(SuggestInfo suggest)
        {
            return objDAL.UpdateLink(suggest);
        }
    }
}
