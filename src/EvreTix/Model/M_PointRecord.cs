using System;

namespace EvreTix.Model
{
    /// <summary>
    /// Points a user was given (table PointRecord).
    /// </summary>
    public class M_PointRecord
    {
        public int UserId { get; set; }
        public int Points { get; set; }
        public string Type { get; set; }
        public string Remark { get; set; }
        public DateTime AddTime { get; set; }
    }
}
