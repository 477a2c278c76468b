using System.Configuration;

namespace EvreTix.Components
{
    public class SiteInfo
    {
        public string SiteName
        {
            get { return ConfigurationManager.AppSettings["SiteName"]; }
        }

        public string SiteUrl
        {
            get { return ConfigurationManager.AppSettings["SiteUrl"]; }
        }

        /// <summary>
        /// The logo's path from the site's root, starting with "/".
        /// </summary>
        public string LogoUrl
        {
            get { return ConfigurationManager.AppSettings["LogoUrl"]; }
        }
    }
}
