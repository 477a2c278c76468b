// GetLogin and CheckLogin are the stand-in for the site's sign-in (see README): the user named by
// the UserState cookie. The rest works on the UserInfo and Uinfo tables.
using System.Web;
using EvreTix.Common;
using EvreTix.Model;

namespace EvreTix.BLL
{
    public class B_User
    {
        /// <summary>
        /// Stand-in for the site's sign-in: the user whose UserName and Password match the values
        /// of the cookie UserState, else an empty user (UserID 0).
        /// </summary>
        public M_UserInfo GetLogin()
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies["UserState"];
            M_UserInfo user = null;
            if (cookie != null)
            {
                user = SqlHelper.ToModel<M_UserInfo>(SqlHelper.ExecuteTable("SELECT * FROM UserInfo WHERE UserName=@p0 AND Password=@p1", cookie["UserName"], cookie["Password"]));
            }
            return user ?? new M_UserInfo();
        }

        public bool CheckLogin()
        {
            return GetLogin().UserID > 0;
        }

        /// <summary>
        /// The user of this ID, or null.
        /// </summary>
        public M_UserInfo GetUserByUserID(int userId)
        {
            return SqlHelper.ToModel<M_UserInfo>(SqlHelper.ExecuteTable("SELECT * FROM UserInfo WHERE UserID=@p0", userId));
        }

        /// <summary>
        /// The profile of the user of this ID, or null.
        /// </summary>
        public M_Uinfo GetUserBaseByuserid(int userId)
        {
            return SqlHelper.ToModel<M_Uinfo>(SqlHelper.ExecuteTable("SELECT * FROM Uinfo WHERE UserID=@p0", userId));
        }

        public bool UpdateUserPoint(int userPoint, int userId)
        {
            return SqlHelper.ExecuteNonQuery("UPDATE UserInfo SET UserPoint=@p0 WHERE UserID=@p1", userPoint, userId) > 0;
        }

        public bool UpdatePunch(int userId, int userCreit)
        {
            return SqlHelper.ExecuteNonQuery("UPDATE UserInfo SET UserCreit=@p1 WHERE UserID=@p0", userId, userCreit) > 0;
        }

        public bool UpdateUserExp(int userExp, int userId, int groupId)
        {
            return SqlHelper.ExecuteNonQuery("UPDATE UserInfo SET UserExp=@p0, GroupID=@p2 WHERE UserID=@p1", userExp, userId, groupId) > 0;
        }

        /// <summary>
        /// Takes amount off the user's dummy purse.
        /// </summary>
        public bool MinusDummyPurse(int userId, double amount)
        {
            return SqlHelper.ExecuteNonQuery("UPDATE UserInfo SET DummyPurse=DummyPurse-@p1 WHERE UserID=@p0", userId, amount) > 0;
        }
    }
}
