/*
 * Maps one row of table Compete, a round in which the product ShopId is bid on, and has no logic
 * of its own. DataCommTests pins down how a bid uses these values: InitPrice rises by AddPrice,
 * EndTime moves on by Timedown seconds, ComPeteCount counts bids and DepVal is charged to the
 * bidder.
 */
using System;

namespace EvreTix.Model
{
    /// <summary>
    /// A round of the auction (table Compete). ComState 1 is running, 2 won, 4 bought at once.
    /// </summary>
    public class M_Compete
    {
        public int ID { get; set; }
        public int ShopId { get; set; }
        public int ShopNum { get; set; }
        public int ShopState { get; set; }
        public int ComState { get; set; }
        public int AucType { get; set; }
        public int AucExecType { get; set; }
        public int AutoAction { get; set; }
        public int DepVal { get; set; }
        public double AddPrice { get; set; }
        public int AddMPointVal { get; set; }
        /// <summary>
        /// With AucExecType 1 and ComPeteCount equal to Times, the tests expect AddMShPrice to be
        /// added to the step and AddMPointVal to the charge. With AddPrice 1 and AddMShPrice 0.5,
        /// price 10 becomes 11.5.
        /// </summary>
        public double AddMShPrice { get; set; }
        public int AddMTimesCount { get; set; }
        public int Times { get; set; }
        public int ComPeteCount { get; set; }
        public double InitPrice { get; set; }
        public double PostPrice { get; set; }
        public double GuMaxPrice { get; set; }
        public int Timedown { get; set; }
        public int SperTime { get; set; }
        public int TimeTop { get; set; }
        public int LastUserID { get; set; }
        public string UserType { get; set; }
        public string GuessXML { get; set; }
        public string CompeteXmlName { get; set; }
        public int ModeID { get; set; }
        public int NodeID { get; set; }
        public int OrderBy { get; set; }
        public int OrderID { get; set; }
        public int isStarSec { get; set; }
        public int Pruse { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime BegionTime { get; set; }
        public DateTime EndTime { get; set; }
        public DateTime NoticeTime { get; set; }
    }
}
