/*
 * Forwards ProducTypeInfo queries, deletes, inserts and updates to a ProducTypeInfoDAL made from
 * the constructor's connection string, returning each result unchanged.
 */
using System.Collections.Generic;
using Models;
using DAL;
namespace BLL
{
    public class ProducTypeInfoBLL
    {
        ProducTypeInfoDAL objDAL = null;
        public ProducTypeInfoBLL(string connection)
        {
            objDAL = new ProducTypeInfoDAL(connection);
        }
        public List<ProducTypeInfo> QueryInfo(string type, string value)
        {
            return objDAL.QueryInfo(type, value);
        }
        /// <summary>
        /// The id goes through unchecked, and the int result is returned exactly as the data layer
        /// gives it.
        /// </summary>
        public int DeleteByProductTypeId(int productTypeId)
        {
            return objDAL.DeleteByProductTypeId(productTypeId);
        }
        public int InsertInfo(ProducTypeInfo info)
        {
            return objDAL.InsertInfo(info);
        }
        public int UpdateByProductTypeId(ProducTypeInfo info)
        {
            return objDAL.UpdateByProductTypeId(info);
        }
    }
}
