/*
 * Maps the ProductInfo table to ProductInfo objects. Each row's ProductTypeId is resolved through
 * a ProducTypeInfoDAL on the same connection string, and IsCommend is stored as a quoted '1' or
 * '0'. QueryInfo(type, value) selects by filter name, while QueryInfo() and QueryInfoByType return
 * capped lists of commended or same-type products; all three pass their SQL to _queryInfo. The two
 * capped queries read the DateType app setting and switch to different statement text when it is
 * "access". Insert, update and delete build statements from a ProductInfo or an id and run them
 * through ExecuteNonQuery.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Linq;
using Common;
using Models;
using System.Data;

namespace DAL
{
    /// <summary>
    /// 主打产品操作类
    /// </summary>
    public class ProductInfoDAL
    {
        private BaseHelper objHelper = null;
        ProducTypeInfoDAL objProductType = null;
        public ProductInfoDAL(string connection)
        {
            objHelper = BaseHelper.GetInstance(connection);
            objProductType = new ProducTypeInfoDAL(connection);
        }

        /// <summary>
        /// 执行查询语句
        /// </summary>
        private List<ProductInfo> _queryInfo(string sqlStr)
        {
            List<ProductInfo> productInfoList = new List<ProductInfo>();
            IDataReader dr = null;
            ProductInfo productInfo = null;
            try
            {
                dr = objHelper.ExecuteReader(sqlStr);
                while (dr.Read())
                {
                    productInfo = new ProductInfo();
                    productInfo.ProductId = int.Parse(dr["ProductId"].ToString());
                    productInfo.ProductName = dr["ProductName"] as string;
                    productInfo.ProductInfomation = dr["ProductInfo"] as string;
                    productInfo.ProductImage = dr["ProductImage"] as string;
                    productInfo.UploadDate = dr["UploadDate"] as string;
                    // FirstOrDefault leaves ProductType null when the lookup finds nothing. A row
                    // with an unknown type id is still returned instead of failing the whole read.
                    productInfo.ProductType = objProductType.QueryInfo("ProductTypeId", dr["ProductTypeId"].ToString()).FirstOrDefault();
                    // Only text equal to "1" after trimming counts as commended; a null column
                    // reads as false.
                    if (dr["IsCommend"].ToString().Trim() == "1")
                    {
                        productInfo.IsCommend = true;
                    }
                    else
                    {
                        productInfo.IsCommend = false;
                    }
                    productInfoList.Add(productInfo);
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
            return productInfoList;
        }

        /// <summary>
        /// 封装查询语句
        /// </summary>
        public List<ProductInfo> QueryInfo(string type, string value)
        {
            string sqlStr = null;
            if (type == "All")
            {
                // The full list is ordered by UploadDate descending rather than by id.
                sqlStr = "select * from ProductInfo order by UploadDate desc";
            }
            if (type == "ProductId")
            {
                sqlStr = "select * from ProductInfo where ProductId = " + int.Parse(value);
            }
            if (type == "ProductName")
            {
                sqlStr = "select * from ProductInfo where ProductName = '" + SqlText.Escape(value) + "'";
            }
            if (type == "ProductTypeId")
            {
                sqlStr = "select * from ProductInfo where ProductTypeId = " + int.Parse(value) + " order by UploadDate desc";
            }
            if (type == "IsCommend")
            {
                // value is compared as a quoted literal; "1" gives IsCommend = '1'.
                sqlStr = "select * from ProductInfo where IsCommend = '" + SqlText.Escape(value) + "' order by UploadDate desc";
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
        /// 按类别查询推荐产品
        /// </summary>
        public List<ProductInfo> QueryInfoByType(string productId, string value)
        {
            // AppSettings returns null for a missing key, so without a DateType setting the
            // ToString call throws here.
            string dateType = ConfigurationManager.AppSettings["DateType"].ToString().Trim();
            // value is the product type id, and productId is the product to leave out; both must
            // parse as integers.
            int typeId = int.Parse(value);
            int id = int.Parse(productId);
            // Selects at most six other products of the same type, highest ProductId first. With
            // typeId 2 and id 15, it returns up to six type-2 products other than 15.
            string sqlStr = "select top 6 * from ProductInfo where ProductTypeId = " +
                typeId + " and ProductId != " + id + " order by ProductId desc";
            // For "access" the not-equal operator is written as <>, the form that dialect uses;
            // every other setting keeps !=.
            if (dateType.Trim().ToLower() == "access")
            {
                sqlStr = "select top 6 * from ProductInfo where ProductTypeId = " +
                    typeId + " and ProductId <> " + id + " order by ProductId desc";
            }
            return _queryInfo(sqlStr);
        }

        /// <summary>
        /// 查询推荐产品
        /// </summary>
        public List<ProductInfo> QueryInfo()
        {
            string dateType = ConfigurationManager.AppSettings["DateType"].ToString().Trim();
            // Selects up to ten commended products, highest ProductId first. The default text
            // compares IsCommend with the number 1, and the Access text compares it with the
            // quoted '1'.
            string sqlStr = "select top 10 * from ProductInfo where IsCommend = 1 order by ProductId desc";
            if (dateType.Trim().ToLower() == "access")
            {
                sqlStr = "select top 10 * from ProductInfo where IsCommend = '1' order by ProductId desc";
            }
            return _queryInfo(sqlStr);
        }

        /// <summary>
        /// 根据主打产品Id删除数据
        /// </summary>
        public int DeleteByProductId(int productId)
        {
            string sqlStr = "delete from ProductInfo where ProductId = " + productId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }

        /// <summary>
        /// 添加主打产品数据
        /// </summary>
        public int InsertInfo(ProductInfo productInfo)
        {
            // ProductType must be set because its ProductTypeId is written unquoted. The statement
            // ends on an opening quote for IsCommend, which the branches below and the closing "'
            // )" complete.
            string sqlStr = "insert into ProductInfo(ProductName,ProductInfo,ProductImage,UploadDate,ProductTypeId,IsCommend) values ('" +
          SqlText.Escape(productInfo.ProductName) + "','" +
          SqlText.Escape(productInfo.ProductInfomation) + "','" +
          SqlText.Escape(productInfo.ProductImage) + "','" +
          SqlText.Escape(productInfo.UploadDate) + "'," +
              productInfo.ProductType.ProductTypeId + ",'";
            if (productInfo.IsCommend)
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
        /// 更新主打产品
        /// </summary>
        public int UpdateByProductId(ProductInfo productInfo)
        {
            // Rewrites every column, including ProductTypeId and IsCommend, for the row chosen by
            // ProductId.
            string sqlStr = "update ProductInfo set ProductName = '" + SqlText.Escape(productInfo.ProductName) +
          "',ProductInfo = '" + SqlText.Escape(productInfo.ProductInfomation) +
          "',ProductImage = '" + SqlText.Escape(productInfo.ProductImage) +
          "',UploadDate = '" + SqlText.Escape(productInfo.UploadDate) +
          "',ProductTypeId = " + productInfo.ProductType.ProductTypeId +
          ",IsCommend='";
            if (productInfo.IsCommend)
            {
                sqlStr += "1";

            }
            else
            {
                sqlStr += "0";
            }

            sqlStr+="' where ProductId = " + productInfo.ProductId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }
    }
}
