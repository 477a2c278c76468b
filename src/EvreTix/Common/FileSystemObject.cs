using System.Data;
using System.IO;
using EvreTix.Components;

namespace EvreTix.Common
{
    public static class FileSystemObject
    {
        /// <summary>
        /// Whether the file or the folder at this physical path exists.
        /// </summary>
        public static bool IsExist(string path, FsoMethod method)
        {
            if (method == FsoMethod.File)
            {
                return File.Exists(path);
            }
            return Directory.Exists(path);
        }

        /// <summary>
        /// Reads the XML file at this physical path into a DataSet of that name.
        /// </summary>
        public static DataSet ReadXML(string path, string dataSetName)
        {
            DataSet ds = new DataSet(dataSetName);
            ds.ReadXml(path);
            return ds;
        }

        /// <summary>
        /// Creates the folder at this path under the site's root ("action/Secu/5").
        /// </summary>
        public static void CreateFileFolder(string path)
        {
            Directory.CreateDirectory(SiteConfig.SiteMapath() + path);
        }
    }
}
