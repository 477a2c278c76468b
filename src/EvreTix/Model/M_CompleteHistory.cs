/*
 * Maps one bid row of table CompleteHistory, tied to its round by CompeteID. The tests expect a
 * bid to store the new price in BidPrice, the client's address in IP and a Remark naming the
 * round.
 */
using System;

namespace EvreTix.Model
{
    /// <summary>
    /// A bid in a round (table CompleteHistory).
    /// </summary>
    public class M_CompleteHistory
    {
        public int ID { get; set; }
        public int CompeteID { get; set; }
        public int ShopId { get; set; }
        public int UserId { get; set; }
        public double BidPrice { get; set; }
        public int BidType { get; set; }
        public int ComeType { get; set; }
        public string CouType { get; set; }
        public int CState { get; set; }
        public string IP { get; set; }
        public string Remark { get; set; }
        public DateTime AddTime { get; set; }
    }
}
