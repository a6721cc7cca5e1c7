/*
 * Reads and writes rows of the DistributorInfo table by building SQL text and running it through a
 * BaseHelper obtained for the given connection string. Text values pass through _escape and
 * numeric lookup keys through _number before they are spliced into the SQL. Each query then goes
 * to _queryInfo, which maps every row to a DistributorInfo. Delete, insert and update return the
 * helper's ExecuteNonQuery result directly.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Common;
using Models;


namespace DAL
{
    public class DistributorInfoDAL
    {
        //声明数据库连接类
        private BaseHelper objHelper = null;

        /// <summary>
        /// The helper comes from BaseHelper.GetInstance rather than new, so BaseHelper decides how
        /// instances are shared for a connection string.
        /// </summary>
        public DistributorInfoDAL(string connection)
        {
            //实例化数据库连接类
            objHelper = BaseHelper.GetInstance(connection);
        }
        #region 公共

        //转义字符串中的单引号
        private static string _escape(string value)
        {
            // Doubling each quote keeps the text inside one SQL string literal, e.g. O'Neil
            // becomes O''Neil. A null stays null, and C# concatenation turns it into nothing, so
            // the SQL gets an empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        //数字参数校验，不是数字时不匹配任何记录
        private static string _number(string value)
        {
            long number;
            // Returns the trimmed text when it parses as a long, e.g. " 42 " gives "42". Anything
            // else, such as null or "abc", gives NULL, and because "= NULL" is never true in SQL
            // the query returns no rows.
            return value != null && long.TryParse(value.Trim(), out number) ? value.Trim() : "NULL";
        }

        private List<DistributorInfo> _queryInfo(string sqlStr)
        {
            List<DistributorInfo> distributorInfos = new List<DistributorInfo>();


            IDataReader reader = null;

            // Any failure, whether from the helper or from mapping a row, is rethrown as a plain
            // Exception carrying only the message, so callers never see the original exception
            // type.
            try
            {
                //创建数据库连接读取器
                reader = objHelper.ExecuteReader(sqlStr);

                DistributorInfo distributorInfo = null;
                while (reader.Read())
                {
                    distributorInfo = new DistributorInfo();
                    // The id is parsed from its text form, so a NULL id throws here. The text
                    // columns use as string, which yields null for database NULLs instead of
                    // throwing.
                    distributorInfo.DistributorId = int.Parse(reader["DistributorId"].ToString());
                    distributorInfo.DistributorName = reader["DistributorName"] as string;
                    distributorInfo.DistributorPhone = reader["DistributorPhone"] as string;
                    distributorInfo.DistributorAddress = reader["DistributorAddress"] as string;
                    distributorInfo.LinkMan = reader["LinkMan"] as string;
                    distributorInfo.Area = reader["Area"] as string;
                    distributorInfo.Fax = reader["Fax"] as string;
                    distributorInfo.DistributorImage = reader["DistributorImage"] as string;
                    distributorInfo.DelegationImage = reader["DelegationImage"] as string;

                    distributorInfos.Add(distributorInfo);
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
                    // Closing in finally releases the reader on both the normal path and the
                    // failing path.
                    reader.Close();
                }
            }

            return distributorInfos;
        }

        #endregion


        public List<DistributorInfo> QueryInfo(string type, string value)
        {
            string sqlStr = null;

            if (type == "All")
            {
                sqlStr = "select * from DistributorInfo order by DistributorId desc";
            }

            if (type == "DistributorId")
            {
                sqlStr = "select * from DistributorInfo where DistributorId = " + _number(value);
            }

            if (type == "DistributorName")
            {
                sqlStr = "select * from DistributorInfo where DistributorName = '" + _escape(value) + "' order by DistributorId desc";
            }

            if (type == "Area")
            {
                sqlStr = "select * from DistributorInfo where Area = '" + _escape(value) + "' order by DistributorId desc";
            }

            if (sqlStr == null)
            {
                // An unrecognised type returns null rather than an empty list, so callers must
                // check for null before iterating.
                return null;
            }

            return _queryInfo(sqlStr);

        }



        public int DeleteByDistributorId(int distributorId)
        {
            // The id is an int, so it is concatenated without quoting.
            string sqlStr = "delete from DistributorInfo where DistributorId = " + distributorId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }

        public int InsertInfo(DistributorInfo distributorInfo)
        {
            // DistributorId is not in the column list, so its value is left to the database. The
            // values follow the listed column order, with Fax before Area, and any null property
            // is stored as ''.
            string sqlStr = "insert into DistributorInfo(DistributorName,DistributorPhone,DistributorAddress,LinkMan,Fax,Area,DistributorImage,DelegationImage) values ('"
                + _escape(distributorInfo.DistributorName)
                + "','" + _escape(distributorInfo.DistributorPhone)
                + "','" + _escape(distributorInfo.DistributorAddress)
                + "','" + _escape(distributorInfo.LinkMan)
                + "','" + _escape(distributorInfo.Fax)
                + "','" + _escape(distributorInfo.Area)
                + "','" + _escape(distributorInfo.DistributorImage)
                + "','" + _escape(distributorInfo.DelegationImage)
                + "')";
            return objHelper.ExecuteNonQuery(sqlStr);
        }

        public int UpdateByDistributorId(DistributorInfo distributorInfo)
        {
            // Every column is overwritten, so all properties must be filled first; a null property
            // becomes '' instead of keeping the old value.
            string sqlStr = "update DistributorInfo set DistributorName = '" + _escape(distributorInfo.DistributorName)
                + "',DistributorPhone = '" + _escape(distributorInfo.DistributorPhone)
                + "',DistributorAddress = '" + _escape(distributorInfo.DistributorAddress)
                + "',LinkMan = '" + _escape(distributorInfo.LinkMan)
                + "',Fax = '" + _escape(distributorInfo.Fax)
                + "',Area = '" + _escape(distributorInfo.Area)
                + "',DistributorImage = '" + _escape(distributorInfo.DistributorImage)
                + "',DelegationImage = '" + _escape(distributorInfo.DelegationImage)
                + "' where DistributorId = " + distributorInfo.DistributorId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }


    }
}
