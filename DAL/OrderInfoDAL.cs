/*
 * Reads and writes the OrderInfo table and returns orders with their user and product filled in.
 * For every row it reads, _queryInfo asks a UserInfoDAL and a ProductInfoDAL built on the same
 * connection string for the matching user and product, so reading n orders issues 2n further
 * lookups. The two QueryInfo overloads select rows by a named field, the second also narrowing to
 * one user. The insert, delete and update methods return the helper's ExecuteNonQuery result.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Data.SqlClient;

using Common;
using Models;

namespace DAL
{
    public class OrderInfoDAL
    {
        #region 声明

        //声明数据库连接类
        private BaseHelper objHelper = null;

        //声明商品、用户Data层 
        private ProductInfoDAL objProduct = null;
        private UserInfoDAL objUser = null;

        #endregion

        #region 构造函数

        public OrderInfoDAL(string connection)
        {
            //实例化数据库连接类
            objHelper = BaseHelper.GetInstance(connection);

            //实例化用户、商品Data层
            objProduct = new ProductInfoDAL(connection);
            // Both layers are created here because _queryInfo needs them for each row it reads.
            objUser = new UserInfoDAL(connection);
        }

        #endregion

        #region 公共

        //转义字符串中的单引号
        private static string _escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        //数字参数校验，不是数字时不匹配任何记录
        private static string _number(string value)
        {
            long number;
            // A non-numeric id or user becomes NULL, so filters such as UserId = NULL match no
            // orders.
            return value != null && long.TryParse(value.Trim(), out number) ? value.Trim() : "NULL";
        }

        private List<OrderInfo> _queryInfo(string sqlStr)
        {
            List<OrderInfo> orderInfos = new List<OrderInfo>();

            IDataReader reader = null;
            try
            {
                //创建数据库连接读取器
                reader = objHelper.ExecuteReader(sqlStr);

                OrderInfo orderInfo = null;
                while (reader.Read())
                {
                    orderInfo = new OrderInfo();
                    orderInfo.OrderId = int.Parse(reader["OrderId"].ToString());

                    //根据UserId，获取用户对象
                    string userId = reader["UserId"].ToString().Trim();
                    // Takes the first user the lookup returns. If none matches, indexing [0]
                    // throws, and the catch below rethrows it as a plain Exception, ending the
                    // whole read.
                    orderInfo.UserInfo = objUser.QueryInfo("UserId", userId)[0];

                    //根据ProductId，获取商品对象
                    string productId = reader["ProductId"].ToString().Trim();
                    // The same rule applies to the product: the first match is used, and an empty
                    // result aborts the read.
                    orderInfo.ProductInfo = objProduct.QueryInfo("ProductId", productId)[0];

                    orderInfo.LinkMan = reader["LinkMan"] as string;
                    orderInfo.Phone = reader["Phone"] as string;
                    orderInfo.Num = reader["Num"] as string;
                    orderInfo.OrderDate = reader["OrderDate"] as string;
                    orderInfo.Conditions = reader["Conditions"] as string;
                    orderInfo.IsLook = reader["IsLook"] as string;
                    // The flag is turned into display text. Exactly "1" gives 已发货, and any other
                    // value, including NULL, gives 未发货. This check compares the text without
                    // trimming.
                    if (reader["IsConsignment"].ToString() == "1")
                        orderInfo.IsConsignment = "已发货";
                    else
                        orderInfo.IsConsignment = "未发货";

                    // Here the value is trimmed first, so a "1" padded with spaces still counts as
                    // arrived.
                    if (reader["IsGoods"].ToString().Trim() == "1")
                        orderInfo.IsGoods = "货已到";
                    else
                        orderInfo.IsGoods = "货未到";

                    orderInfos.Add(orderInfo);
                }
            }
            catch (Exception ex)
            {
                //抛出异常
                throw new Exception(ex.Message);
            }
            finally
            {
                //销毁对象
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return orderInfos;

        }

        #endregion

        /// <summary>
        ///  查询订单
        /// </summary>
        public List<OrderInfo> QueryInfo(string type, string value)
        {
            string sqlStr = null;

            if (type == "All")
            {
                // All lists orders newest date first; the id lookups below add no ordering.
                sqlStr = "select * from OrderInfo order by OrderDate desc";
            }

            if (type == "OrderId")
            {
                sqlStr = "select * from OrderInfo where OrderId = " + _number(value);
            }

            if (type == "UserId")
            {
                sqlStr = "select * from OrderInfo where UserId = " + _number(value);
            }

            if (type == "ProductId")
            {
                sqlStr = "select * from OrderInfo where ProductId = " + _number(value);
            }

            if (type == "IsConsignment")
            {
                // The flag filters compare against the stored column value (such as "1"), not
                // against the text that _queryInfo produces.
                sqlStr = "select * from OrderInfo where IsConsignment = '" + _escape(value) + "' order by OrderDate desc";
            }

            if (type == "IsGoods")
            {
                sqlStr = "select * from OrderInfo where IsGoods = '" + _escape(value) + "' order by OrderDate desc";
            }

            if (type == "IsLook")
            {
                sqlStr = "select * from OrderInfo where IsLook = '" + _escape(value) + "' order by OrderDate desc";
            }

            if (sqlStr == null)
            {
                // Unrecognised types give null instead of an empty list.
                return null;
            }

            return _queryInfo(sqlStr);
        }


        /// <summary>
        /// 按用户查询订单
        /// </summary>
        public List<OrderInfo> QueryInfo(string type, string value, string user)
        {
            string sqlStr = null;

            if (type == "IsConsignment")
            {
                // This is the same flag filter as above, limited to one user and ordered by
                // OrderId rather than OrderDate.
                sqlStr = "select * from OrderInfo where IsConsignment = '" + _escape(value) + "' and userId=" + _number(user) + " order by OrderId desc";
            }

            if (type == "IsGoods")
            {
                sqlStr = "select * from OrderInfo where IsGoods = '" + _escape(value) + "' and userId=" + _number(user) + " order by OrderId desc";
            }


            if (sqlStr == null)
            {
                return null;
            }

            return _queryInfo(sqlStr);
        }


        public int DeleteByOrderId(int orderId)
        {
            string sqlStr = "delete from OrderInfo where OrderId = " + orderId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }


        public int InsertInfo(OrderInfo orderInfo)
        {
            // UserInfo and ProductInfo must both be set, because their ids are read here.
            // IsConsignment, IsGoods and IsLook are not inserted, so their values come from the
            // database.
            string sqlStr = "insert into OrderInfo(UserId,ProductId,Num,LinkMan,Phone,Conditions,OrderDate) values (" + orderInfo.UserInfo.UserId     //加入编号
                + "," + orderInfo.ProductInfo.ProductId
                + ",'" + _escape(orderInfo.Num)
                + "','" + _escape(orderInfo.LinkMan)
                + "','" + _escape(orderInfo.Phone)
                + "','" + _escape(orderInfo.Conditions)
                + "','" + _escape(orderInfo.OrderDate)
                + "')";
            return objHelper.ExecuteNonQuery(sqlStr);
        }
        #region 更新

        /// <summary>
        /// 更新资料
        /// </summary>
        public int UpdateByOrderId(string type, string value, string orderId)
        {
            //字段名只允许字母、数字和下划线
            if (type == null || !System.Text.RegularExpressions.Regex.IsMatch(type, "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                // A column name cannot be escaped like a value, so type must be a bare identifier:
                // e.g. IsLook passes, while "IsLook = 1" fails. On failure 0 is returned without
                // contacting the database, the same result as no row updated.
                return 0;
            }

            // The value is always written as a quoted string, and a non-numeric orderId becomes
            // NULL, so no row changes.
            string sqlStr = "update OrderInfo set " + type + " = '" + _escape(value) + "' where orderId = " + _number(orderId);
            return objHelper.ExecuteNonQuery(sqlStr);
        }

        #endregion
    }
}
