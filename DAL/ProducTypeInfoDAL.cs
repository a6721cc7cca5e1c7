/*
 * Handles product categories in the table ProducTypeInfo, keyed by the column ProductTypeId; the
 * table name and the column names are spelled differently and must stay as they are. QueryInfo
 * builds one of three statements from a type keyword and runs it through _queryInfo, which maps
 * each row to a ProducTypeInfo. Writes build SQL text with the name escaped by SqlText.Quote and
 * return the helper's ExecuteNonQuery result.
 */
using System;
using System.Data;
using Models;
using Common;
using System.Collections.Generic;
namespace DAL
{
    public class ProducTypeInfoDAL
    {
        /// <summary>
        /// Set by the constructor and used by every method.
        /// </summary>
        BaseHelper objHelper = null;
        public ProducTypeInfoDAL(string connection)
        {
            objHelper = BaseHelper.GetInstance(connection);
        }
        //查询集合
        private List<ProducTypeInfo> _queryInfo(string sqlStr)
        {
            List<ProducTypeInfo> producTypeInfoList = new List<ProducTypeInfo>();
            IDataReader idr = null;
            try
            {
                idr = objHelper.ExecuteReader(sqlStr);
                ProducTypeInfo producTypeInfo = null;
                while (idr.Read())
                {
                    producTypeInfo = new ProducTypeInfo();
                    // A DBNull or non-numeric key makes int.Parse throw, and the catch rethrows it
                    // as a plain Exception.
                    producTypeInfo.ProductTypeId = int.Parse(idr["ProductTypeId"].ToString());
                    producTypeInfo.ProductType = idr["ProductType"] as string;
                    producTypeInfoList.Add(producTypeInfo);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                if (idr != null)
                {
                    idr.Close();
                }
            }
            return producTypeInfoList;
        }
        //查询实体
        public List<ProducTypeInfo> QueryInfo(string type, string value)
        {
            string sqlStr = null;
            //查询全部
            if (type == "All")
            {
                // There is no ORDER BY here, unlike the other tables' All queries, so row order is
                // whatever the database returns.
                sqlStr = "select * from ProducTypeInfo";
            }
            //按产品类型ID查询某一记录
            if (type == "ProductTypeId")
            {
                // Convert.ToInt32 maps null to 0 and throws for non-numeric text.
                sqlStr = "select * from ProducTypeInfo where ProductTypeId = " + Convert.ToInt32(value);
            }
            //按产品类型名称查询某一记录
            if (type == "ProductType")
            {
                sqlStr = "select * from ProducTypeInfo where ProductType = '" + SqlText.Quote(value) + "'";
            }
            // An unknown type keyword returns null.
            if (sqlStr == null)
            {
                return null;
            }
            return _queryInfo(sqlStr);
        }
        //删除
        public int DeleteByProductTypeId(int productTypeId)
        {
            // Deletes by the int key, concatenated directly.
            string sqlStr = "delete from ProducTypeInfo where ProductTypeId = " + productTypeId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }
        //插入
        public int InsertInfo(ProducTypeInfo producTypeInfo)
        {
            // Only the name is inserted; the key is left to the database.
            string sql = "insert into ProducTypeInfo(ProductType) values ('" +
                          SqlText.Quote(producTypeInfo.ProductType)+ "')";
            return objHelper.ExecuteNonQuery(sql);
        }
        //更改
        public int UpdateByProductTypeId(ProducTypeInfo producTypeInfo)
        {
            // Renames one category, chosen by ProductTypeId; a null name is stored as ''.
            string sql = "update ProducTypeInfo set ProductType = '" + SqlText.Quote(producTypeInfo.ProductType) +
                "' where ProductTypeId = " + producTypeInfo.ProductTypeId;
            return objHelper.ExecuteNonQuery(sql);
        }
    }
}
