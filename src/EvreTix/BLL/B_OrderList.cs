using EvreTix.Common;

namespace EvreTix.BLL
{
    public class B_OrderList
    {
        /// <summary>
        /// How many orders the user has.
        /// </summary>
        public int GetOrderList(int userId)
        {
            return DataConverter.CLng(SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM OrderList WHERE UserID=@p0", userId));
        }
    }
}
