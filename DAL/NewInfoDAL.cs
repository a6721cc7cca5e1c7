/*
 * Loads and saves NewInfo rows, each linked through NewTypeId to a row of a type table. _queryInfo
 * maps each reader row and, for every row, runs a further lookup through a NewTypeInfoDAL built on
 * the same connection string to fill NewType. QueryInfo and QueryInfoByType only build select
 * statements for _queryInfo, while insert, update and delete go straight to ExecuteNonQuery.
 * Writing a NewInfo needs its NewType to be set, because that object's NewTypeId goes into the
 * SQL.
 */
using System;
using System.Collections.Generic;
using Common;
using Models;
using System.Data;

namespace DAL
{
    /// <summary>
    /// 最新新闻操作类
    /// </summary>
    public class NewInfoDAL
    {
        private BaseHelper objHelper = null;
        /// <summary>
        /// Used by _queryInfo to turn each row's type id into a type object.
        /// </summary>
        NewTypeInfoDAL objNewType = null;
        public NewInfoDAL(string connection)
        {
            objHelper = BaseHelper.GetInstance(connection);
            objNewType = new NewTypeInfoDAL(connection);
        }

        /// <summary>
        /// 执行查询语句
        /// </summary>
        private List<NewInfo> _queryInfo(string sqlStr)
        {
            List<NewInfo> newInfoList = new List<NewInfo>();
            IDataReader dr = null;
            NewInfo newInfo = null;
            try
            {
                dr = objHelper.ExecuteReader(sqlStr);
                while (dr.Read())
                {
                    newInfo = new NewInfo();
                    newInfo.NewId = int.Parse(dr["NewId"].ToString());
                    newInfo.NewTitle = dr["NewTitle"] as string;
                    newInfo.NewContent = dr["NewContent"] as string;
                    newInfo.NewDate = dr["NewDate"] as string;
                    // Runs one extra query per row and keeps the first match as NewType. An empty
                    // result makes the [0] index throw, and the catch below rethrows that as a
                    // plain Exception.
                    newInfo.NewType = objNewType.QueryInfo("NewTypeId", dr["NewTypeId"].ToString())[0];
                    newInfoList.Add(newInfo);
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
            return newInfoList;
        }

        /// <summary>
        /// 封装查询语句
        /// </summary>
        public List<NewInfo> QueryInfo(string type, string value)
        {
            string sqlStr = null;
            if (type == "All")
            {
                sqlStr = "select * from NewInfo order by NewId desc";
            }
            if (type == "NewId")
            {
                sqlStr = "select * from NewInfo where NewId = " + int.Parse(value);
            }
            if (type == "NewTitle")
            {
                sqlStr = "select * from NewInfo where NewTitle = '" + SqlText.Escape(value) + "' order by NewId desc";
            }
            if (type == "NewTypeId")
            {
                // Filters by type id only and lists the highest NewId first.
                sqlStr = "select * from NewInfo where NewTypeId = " + int.Parse(value) + " order by NewId desc";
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
        /// 按类别筛选
        /// </summary>
        public List<NewInfo> QueryInfoByType(string type, string title)
        {
            // type is the type id and must parse as an integer, and title must match exactly;
            // ("3", "Launch") selects rows with NewTypeId 3 and NewTitle 'Launch'.
            string sqlStr = "select * from NewInfo where NewTypeId = " + int.Parse(type)+ " and NewTitle='" + SqlText.Escape(title) + "' order by NewId desc" ;
            return _queryInfo(sqlStr);
        }

        /// <summary>
        /// 根据最新新闻Id删除数据
        /// </summary>
        public int DeleteByNewId(int newId)
        {
            string sqlStr = "delete from NewInfo where NewId = " + newId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }

        /// <summary>
        /// 添加最新新闻数据
        /// </summary>
        public int InsertInfo(NewInfo newInfo)
        {
            // A null NewType throws NullReferenceException when NewTypeId is read, before anything
            // runs. NewId is not written.
            string sqlStr = "insert into NewInfo(NewTitle,NewContent,NewDate,NewTypeId) values ('" +
          SqlText.Escape(newInfo.NewTitle) + "','" +
          SqlText.Escape(newInfo.NewContent) + "','" +
          SqlText.Escape(newInfo.NewDate) + "'," +
              newInfo.NewType.NewTypeId + ")";
            return objHelper.ExecuteNonQuery(sqlStr);
        }

        /// <summary>
        /// 更新最新新闻
        /// </summary>
        public int UpdateByNewId(NewInfo newInfo)
        {
            // Changes the type as well as the title, content and date for the row chosen by NewId.
            string sqlStr = "update NewInfo set NewTitle = '" + SqlText.Escape(newInfo.NewTitle) +
          "',NewContent = '" + SqlText.Escape(newInfo.NewContent) +
          "',NewDate = '" + SqlText.Escape(newInfo.NewDate) +
          "',NewTypeId = " + newInfo.NewType.NewTypeId +
              " where NewId = " + newInfo.NewId;
            return objHelper.ExecuteNonQuery(sqlStr);
        }
    }
}
