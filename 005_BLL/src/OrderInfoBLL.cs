/*
 * Forwards OrderInfo queries, deletes and updates to an OrderInfoDAL made from the constructor's
 * connection string, returning each result unchanged.
 */
using System.Collections.Generic;
using Models;
using DAL;
namespace BLL
{
    public class OrderInfoBLL
    {
        OrderInfoDAL objDAL = null;
        public OrderInfoBLL(string connection)
        {
            objDAL = new OrderInfoDAL(connection);
        }
        public List<OrderInfo> QueryInfo(string type, string value)
        {
            return objDAL.QueryInfo(type, value);
        }
        public int DeleteByOrderId(int orderId)
        {
            return objDAL.DeleteByOrderId(orderId);
        }
        /// <summary>
        /// All three arguments, orderId included, are strings passed through untouched; what they
        /// select is handled in the data layer.
        /// </summary>
        public int UpdateByOrderId(string type, string value, string orderId)
        {
            return objDAL.UpdateByOrderId(type, value, orderId);
        }
    }
}
