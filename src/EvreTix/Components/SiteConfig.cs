using System.Web;

namespace EvreTix.Components
{
    /// <summary>
    /// The site's settings (appSettings in Web.config) and its physical root.
    /// </summary>
    public static class SiteConfig
    {
        public static SiteInfo SiteInfo
        {
            get { return new SiteInfo(); }
        }

        public static UserConfig UserConfig
        {
            get { return new UserConfig(); }
        }

        /// <summary>
        /// The site's physical root, ending in "/".
        /// </summary>
        public static string SiteMapath()
        {
            return HttpRuntime.AppDomainAppPath.TrimEnd('/', '\\') + "/";
        }
    }
}
