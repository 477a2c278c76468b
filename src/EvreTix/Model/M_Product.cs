/*
 * Maps one row of table Product. The tests show the front page linking each running round by
 * Proname, showing Proinfo cut to 75 characters and showing ShiPrice.
 */
namespace EvreTix.Model
{
    /// <summary>
    /// A product put up in rounds (table Product).
    /// </summary>
    public class M_Product
    {
        public int ID { get; set; }
        public string Proname { get; set; }
        public string Proinfo { get; set; }
        public double ShiPrice { get; set; }
        public double LinPrice { get; set; }
        public int Isbest { get; set; }
        public int Sales { get; set; }
        public int FirstNodeID { get; set; }
        public string Thumbnails { get; set; }
        public int GuessType { get; set; }
        public string GuessXML { get; set; }
    }
}
