/*
 * Reads and writes rows of the HonorInfo table by building SQL text and handing it to a BaseHelper
 * obtained for the connection string. QueryInfo turns a filter name and a value into a select
 * statement and passes it to _queryInfo, which maps each reader row to a HonorInfo. The insert,
 * update and delete methods run their statement through ExecuteNonQuery and return its integer
 * result. Text values go through SqlText.Escape before they are placed between quotes, and ids are
 * embedded as integers.
 */
using System;
using System.Collections.Generic;
using Common;
using Models;
using System.Data;

namespace DAL
{
    /// <summary>
    /// 主打产品荣誉操作类
    /// </summary>
    public class HonorInfoDAL
    {
        private BaseHelper objHelper = null;
        public HonorInfoDAL(string connection)
        {
            objHelper = BaseHelper.GetInstance(connection);
        }

        /// <summary>
        /// 执行查询语句
        /// </summary>
        private List<HonorInfo> _queryInfo(string sqlStr)
        {
            List<HonorInfo> honorInfoList = new List<HonorInfo>();
            // Declared outside the try so the finally block can close the reader even when reading
            // or mapping a row throws.
            IDataReader dr = null;
            HonorInfo honorInfo = null;
            try
            {
                dr = objHelper.ExecuteReader(sqlStr);
                while (dr.Read())
                {
                    honorInfo = new HonorInfo();
                    honorInfo.HonorId = int.Parse(dr["HonorId"].ToString());
                    // The as cast yields null for a database null or a non-string column value
                    // instead of throwing.
                    honorInfo.HonorTitle = dr["HonorTitle"] as string;
                    honorInfo.HonorContent = dr["HonorContent"] as string;
                    honorInfo.HonorDate = dr["HonorDate"] as string;
                    honorInfoList.Add(honorInfo);
                }
            }
            catch (Exception ex)
            {

                // The rethrown plain Exception keeps only the original message.
                throw new Exception(ex.Message);
            }
            finally
            {
                if (dr != null)
                {
                    dr.Close();
                }
            }
            return honorInfoList;
        }

        /// <summary>
        /// 封装查询语句
        /// </summary>
        public List<HonorInfo> QueryInfo(string type, string value)
        {
            string sqlStr = null;
            // The checks are separate ifs, but the names differ, so at most one of them assigns
            // sqlStr.
            if (type == "All")
            {
                sqlStr = "select * from HonorInfo order by HonorId desc";
            }
            if (type == "HonorId")
            {
                // int.Parse throws for non-numeric text before any SQL runs, so only a number
                // reaches the statement; "12" gives where HonorId = 12.
                sqlStr = "select * from HonorInfo where HonorId = " + int.Parse(value);
            }
            if (type == "HonorTitle")
            {
                sqlStr = "select * from HonorInfo where HonorTitle = '" + SqlText.Escape(value) + "'";
            }

            // An unrecognised filter name returns null, not an empty list, so callers must check
            // for null.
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
        /// 根据主打产品荣誉Id删除数据
        /// </summary>
        public int DeleteByHonorId(int honorId)
        {
            string sqlStr = "delete from HonorInfo where HonorId = " + honorId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }

        /// <summary>
        /// 添加主打产品荣誉数据
        /// </summary>
        public int InsertInfo(HonorInfo honorInfo)
        {
            // A null property escapes to null, and string concatenation turns it into an empty ''
            // literal. HonorId is not written.
            string sqlStr = "insert into HonorInfo(HonorTitle,HonorContent,HonorDate) values ('" +
          SqlText.Escape(honorInfo.HonorTitle) + "','" +
          SqlText.Escape(honorInfo.HonorContent) + "','" +
          SqlText.Escape(honorInfo.HonorDate) + "')";
            return objHelper.ExecuteNonQuery(sqlStr);
        }

        /// <summary>
        /// 更新主打产品荣誉
        /// </summary>
        public int UpdateByHonorId(HonorInfo honorInfo)
        {
            // All three text columns are overwritten for the row chosen by honorInfo.HonorId; an
            // id that matches no row changes nothing.
            string sqlStr = "update HonorInfo set HonorTitle = '" + SqlText.Escape(honorInfo.HonorTitle) +
          "',HonorContent = '" + SqlText.Escape(honorInfo.HonorContent) +
          "',HonorDate = '" + SqlText.Escape(honorInfo.HonorDate) +
              "' where HonorId = " + honorInfo.HonorId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }
    }
}
