namespace EvreTix.Model
{
    /// <summary>
    /// A user of the site (table UserInfo). Status 0 may bid.
    /// </summary>
    public class M_UserInfo
    {
        public int UserID { get; set; }
        public string UserName { get; set; }
        public int Status { get; set; }
        public int GroupID { get; set; }
        public double DummyPurse { get; set; }
        public int UserPoint { get; set; }
        public int UserCreit { get; set; }
        public int UserExp { get; set; }
    }
}
