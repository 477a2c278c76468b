/*
 * Holds a flattened copy of a round for writing to its file. It joins the Compete fields of
 * M_Compete with the product fields of M_Product (ShiPrice, LinPrice, Isbest, Sales, FirstNodeID,
 * Thumbnails, GuessXML) and a user name. All members are plain get/set properties with no logic.
 */
namespace EvreTix.Components
{
    /// <summary>
    /// A round as it is written to its XML file: the round's values, its product's and the last
    /// bidder's name. Times are kept as text.
    /// </summary>
    public class M_CompeteXml
    {
        public int ID { get; set; }
        public int ShopId { get; set; }
        public string ShopName { get; set; }
        public double PaulPrice { get; set; }
        public double ShiPrice { get; set; }
        public double LinPrice { get; set; }
        public int Isbest { get; set; }
        public int Sales { get; set; }
        public int FirstNodeID { get; set; }
        public string Thumbnails { get; set; }
        public string GuessXML { get; set; }
        public int ShopGuess { get; set; }
        public string UserName { get; set; }
        public int AucType { get; set; }
        public int AucExecType { get; set; }
        public int DepVal { get; set; }
        public double AddPrice { get; set; }
        public int ShopNum { get; set; }
        public int Timedown { get; set; }
        public int AutoAction { get; set; }
        public int SperTime { get; set; }
        public int Times { get; set; }
        public double AddMShPrice { get; set; }
        public int AddMPointVal { get; set; }
        public double PostPrice { get; set; }
        public string UserType { get; set; }
        /// <summary>
        /// M_Compete keeps AddTime, BegionTime, EndTime and NoticeTime as DateTime, but here these
        /// four are strings, so whatever fills them sets their format.
        /// </summary>
        public string AddTime { get; set; }
        public string BegionTime { get; set; }
        public string EndTime { get; set; }
        public string NoticeTime { get; set; }
        public int ComState { get; set; }
        /// <summary>
        /// DataCommTests expects every bid to rewrite the round's file so that its LastUserID
        /// element names the new bidder.
        /// </summary>
        public int LastUserID { get; set; }
        public double InitPrice { get; set; }
        public int AddMTimesCount { get; set; }
        public int ComPeteCount { get; set; }
        public int OrderBy { get; set; }
        public int TimeTop { get; set; }
        public int isStarSec { get; set; }
        public double GuMaxPrice { get; set; }
        public int OrderID { get; set; }
        public int Pruse { get; set; }
        /// <summary>
        /// A path relative to the site root; SiteFixture.AddRound sets it to Action/ActionXml/
        /// followed by the round's ID and .config.
        /// </summary>
        public string CompeteXmlName { get; set; }
        public int ModeID { get; set; }
        public int NodeID { get; set; }
    }
}
