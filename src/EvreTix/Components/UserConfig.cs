using System.Configuration;
using EvreTix.Common;

namespace EvreTix.Components
{
    /// <summary>
    /// The exchange rate between money and the dummy purse: ByMoney money buys ByDummyPurse.
    /// </summary>
    public class UserConfig
    {
        public double MoneyExchangeDummyPurseByMoney
        {
            get { return DataConverter.CDouble(ConfigurationManager.AppSettings["MoneyExchangeDummyPurseByMoney"]); }
        }

        public double MoneyExchangeDummyPurseByDummyPurse
        {
            get { return DataConverter.CDouble(ConfigurationManager.AppSettings["MoneyExchangeDummyPurseByDummyPurse"]); }
        }
    }
}
