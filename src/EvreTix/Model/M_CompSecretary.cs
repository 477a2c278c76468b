using System;

namespace EvreTix.Model
{
    /// <summary>
    /// A user's proxy bidding for a round, kept in action/Secu/(round)/(user).config.
    /// State 0 is on.
    /// </summary>
    public class M_CompSecretary
    {
        public int ID { get; set; }
        public int ShopID { get; set; }
        public int UserID { get; set; }
        public string UserName { get; set; }
        public double MaxPrice { get; set; }
        public int Times { get; set; }
        public int State { get; set; }
        public DateTime SetTime { get; set; }
    }
}
