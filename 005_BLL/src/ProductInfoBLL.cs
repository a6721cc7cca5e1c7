/*
 * Forwards ProductInfo queries, deletes, inserts and updates to a ProductInfoDAL made from the
 * constructor's connection string, returning each result unchanged.
 */
using System.Collections.Generic;
using Models;
using DAL;
namespace BLL
{
    public class ProductInfoBLL
    {
        ProductInfoDAL objDAL = null;
        public ProductInfoBLL(string connection)
        {
            objDAL = new ProductInfoDAL(connection);
        }
        public List<ProductInfo> QueryInfo(string type, string value)
        {
            return objDAL.QueryInfo(type, value);
        }
        public int DeleteByProductId(int productId)
        {
            return objDAL.DeleteByProductId(productId);
        }
        public int InsertInfo(ProductInfo info)
        {
            return objDAL.InsertInfo(info);
        }
        /// <summary>
        /// Which product changes is decided inside the data layer from info alone; nothing is
        /// checked here.
        /// </summary>
        public int UpdateByProductId(ProductInfo info)
        {
            return objDAL.UpdateByProductId(info);
        }
    }
}
