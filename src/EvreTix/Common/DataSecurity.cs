using System;

namespace EvreTix.Common
{
    public static class DataSecurity
    {
        private static readonly Random random = new Random();

        /// <summary>
        /// A random file name without extension: the time to the second and six random digits.
        /// </summary>
        public static string MakeFileRndName()
        {
            lock (random)
            {
                return DateTime.Now.ToString("yyyyMMddHHmmss") + random.Next(1000000).ToString("000000");
            }
        }
    }
}
