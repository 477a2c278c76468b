using EvreTix.Common;
using EvreTix.Model;

namespace EvreTix.BLL
{
    public class B_Product
    {
        /// <summary>
        /// The product of this ID, or null.
        /// </summary>
        public M_Product GetproductByid(int id)
        {
            return SqlHelper.ToModel<M_Product>(SqlHelper.ExecuteTable("SELECT * FROM Product WHERE ID=@p0", id));
        }
    }
}
