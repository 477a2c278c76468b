using System.Data;
using EvreTix.Common;
using EvreTix.Model;

namespace EvreTix.BLL
{
    public class B_CompleteHistory
    {
        private const string SelectSql = "SELECT * FROM CompleteHistory WHERE CompeteID=@p0 AND (@p1=-1 OR UserId=@p1) ORDER BY ID";

        public int GetInsert(M_CompleteHistory model)
        {
            return SqlHelper.Insert("CompleteHistory", model);
        }

        /// <summary>
        /// The round's bids by this user, oldest first; userId -1 for every user's.
        /// </summary>
        public DataTable GetSelect(int competeId, int userId)
        {
            return SqlHelper.ExecuteTable(SelectSql, competeId, userId);
        }

        /// <summary>
        /// The latest of the round's bids by this user (userId -1: by anyone), or null.
        /// </summary>
        public M_CompleteHistory Select_ComidAndUserid(int competeId, int userId)
        {
            return SqlHelper.ToModel<M_CompleteHistory>(SqlHelper.ExecuteTable(SelectSql + " DESC LIMIT 1", competeId, userId));
        }
    }
}
