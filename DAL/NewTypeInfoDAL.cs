/*
 * Handles the NewTypeInfo table, a plain list of type names keyed by NewTypeId. QueryInfo builds
 * one of three statements from a type keyword and passes it to _queryInfo, which reads every row
 * into a NewTypeInfo list. Inserts, updates and deletes build SQL text with the name escaped by
 * SqlText.Quote and run it through the helper set up in the constructor.
 */
using System;
using System.Data;
using Models;
using Common;
using System.Collections.Generic;
namespace DAL
{
    public class NewTypeInfoDAL
    {
        /// <summary>
        /// Set by the constructor and shared by every method of the instance.
        /// </summary>
        BaseHelper objHelper = null;
        public NewTypeInfoDAL(string connection)
        {
            objHelper = BaseHelper.GetInstance(connection);
        }
        //查询集合
        private List<NewTypeInfo> _queryInfo(string sqlStr)
        {
            List<NewTypeInfo> newTypeInfoList = new List<NewTypeInfo>();
            IDataReader idr = null;
            try
            {
                idr = objHelper.ExecuteReader(sqlStr);
                NewTypeInfo newTypeInfo = null;
                while (idr.Read())
                {
                    newTypeInfo = new NewTypeInfo();
                    // The key is parsed from text; DBNull or non-numeric data throws, and the
                    // catch rethrows it with the same message.
                    newTypeInfo.NewTypeId = int.Parse(idr["NewTypeId"].ToString());
                    newTypeInfo.NewType = idr["NewType"] as string;
                    newTypeInfoList.Add(newTypeInfo);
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
            return newTypeInfoList;
        }
        //查询实体
        public List<NewTypeInfo> QueryInfo(string type, string value)
        {
            string sqlStr = null;
            //查询全部
            if (type == "All")
            {
                sqlStr = "select * from NewTypeInfo order by NewTypeId desc";
            }
            //按类型ID查询某一记录
            if (type == "NewTypeId")
            {
                // Converting first means only a number reaches the SQL; a null value gives 0 and
                // non-numeric text throws FormatException before any query runs.
                int newTypeId = Convert.ToInt32(value);
                sqlStr = "select * from NewTypeInfo where NewTypeId = " + newTypeId;
            }
            //按类型名称查询某一记录
            if (type == "NewType")
            {
                // A name can match several rows; they come back with the highest NewTypeId first.
                sqlStr = "select * from NewTypeInfo where NewType = '" + SqlText.Quote(value) + "' order by NewTypeId desc";
            }
            // An unknown type keyword gives null, not an empty list.
            if (sqlStr == null)
            {
                return null;
            }
            return _queryInfo(sqlStr);
        }
        //删除
        public int DeleteByNewTypeId(int newTypeId)
        {
            string sqlStr = "delete from NewTypeInfo where NewTypeId = " + newTypeId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }
        //插入
        public int InsertInfo(NewTypeInfo newTypeInfo)
        {
            // NewTypeId is not supplied, so the database assigns it.
            string sql = "insert into NewTypeInfo(NewType) values ('" +
                          SqlText.Quote(newTypeInfo.NewType) + "')";
            return objHelper.ExecuteNonQuery(sql);
        }
        //更改
        public int UpdateByNewTypeId(NewTypeInfo newTypeInfo)
        {
            // Only the name changes; NewTypeId picks the row, and a null name is stored as ''.
            string sql = "update NewTypeInfo set NewType = '" + SqlText.Quote(newTypeInfo.NewType) +
                "' where NewTypeId = " + newTypeInfo.NewTypeId;
            return objHelper.ExecuteNonQuery(sql);
        }
    }
}
