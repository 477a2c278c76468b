using System;
using System.Collections.Generic;
using System.Data;
using EvreTix.Common;
using EvreTix.Model;

namespace EvreTix.BLL
{
    public class B_Compete
    {
        /// <summary>
        /// The rounds that match strWhere, which is appended to "WHERE 1=1" as it is given.
        /// </summary>
        public DataTable Select_Con(string strWhere)
        {
            return SqlHelper.ExecuteTable("SELECT * FROM Compete WHERE 1=1" + strWhere);
        }

        /// <summary>
        /// The round of this ID, or null.
        /// </summary>
        public M_Compete GetSelect(int id)
        {
            return SqlHelper.ToModel<M_Compete>(SqlHelper.ExecuteTable("SELECT * FROM Compete WHERE ID=@p0", id));
        }

        /// <summary>
        /// The rounds whose IDs are in the comma list ids ("1,2,3").
        /// </summary>
        public DataTable GetSelect(string ids)
        {
            List<string> names = new List<string>();
            List<object> values = new List<object>();
            foreach (string id in (ids ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                names.Add("@p" + values.Count);
                values.Add(DataConverter.CLng(id));
            }
            return SqlHelper.ExecuteTable("SELECT * FROM Compete WHERE ID IN (" + string.Join(",", names) + ")", values.ToArray());
        }

        /// <summary>
        /// The rounds whose last bidder is this user and whose ComState is state.
        /// </summary>
        public DataTable GetSelect(int userId, int state)
        {
            return SqlHelper.ExecuteTable("SELECT * FROM Compete WHERE LastUserID=@p0 AND ComState=@p1", userId, state);
        }

        /// <summary>
        /// Adds the round and returns its new ID.
        /// </summary>
        public int GetInsert(M_Compete model)
        {
            return SqlHelper.Insert("Compete", model);
        }

        /// <summary>
        /// Records a bid on the round: its last bidder, bid count, price and end time.
        /// </summary>
        public bool GetUpdate(int id, int lastUserId, int comPeteCount, double initPrice, DateTime endTime)
        {
            return SqlHelper.ExecuteNonQuery("UPDATE Compete SET LastUserID=@p1, ComPeteCount=@p2, InitPrice=@p3, EndTime=@p4 WHERE ID=@p0", id, lastUserId, comPeteCount, initPrice, endTime) > 0;
        }
    }
}
