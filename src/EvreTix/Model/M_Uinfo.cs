namespace EvreTix.Model
{
    /// <summary>
    /// A user's profile (table Uinfo, by UserID): the nickname.
    /// </summary>
    public class M_Uinfo
    {
        public string HoneyName { get; set; }
    }
}
