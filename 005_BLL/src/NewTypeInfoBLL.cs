/*
 * Offers one read-only call, forwarding a type and value query to a NewTypeInfoDAL made from the
 * constructor's connection string and returning its list unchanged.
 */
using System.Collections.Generic;
using Models;
using DAL;
namespace BLL
{
    public class NewTypeInfoBLL
    {
        NewTypeInfoDAL objDAL = null;
        public NewTypeInfoBLL(string connection)
        {
            objDAL = new NewTypeInfoDAL(connection);
        }
        public List<NewTypeInfo> QueryInfo(string type, string value)
        {
            return objDAL.QueryInfo(type, value);
        }
    }
}
