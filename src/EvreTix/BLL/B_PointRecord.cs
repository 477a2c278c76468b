/*
 * Stores a point record by passing the model to SqlHelper.Insert for table PointRecord.
 */
using EvreTix.Common;
using EvreTix.Model;

namespace EvreTix.BLL
{
    public class B_PointRecord
    {
        public int GetInsert(M_PointRecord model)
        {
            return SqlHelper.Insert("PointRecord", model);
        }
    }
}
