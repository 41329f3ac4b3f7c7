// Small working replacement of the maker's library: the helpers that the entities and managers call.
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace iHawkAppLibrary
{
    public static class Md5Coder
    {
        /// <summary>
        /// Lower-case hex MD5 of the UTF-8 text.
        /// </summary>
        public static string Md5(string text)
        {
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();
        }
    }

    public static class MyJsonConverter
    {
        /// <summary>
        /// Json.NET text without null and default members.
        /// </summary>
        public static string SerializeObjectNullDefaultIgnore(object value)
        {
            return JsonConvert.SerializeObject(value, new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                DefaultValueHandling = DefaultValueHandling.Ignore
            });
        }
    }

    public static class ApplicationManager
    {
        /// <summary>
        /// A per-user temp folder path ending in a separator.
        /// </summary>
        public static string ApplicationDataTempPath => Path.Combine(Path.GetTempPath(), Environment.UserName) + Path.DirectorySeparatorChar;

        public static string GetClientVersion(Assembly assembly)
        {
            return assembly.GetName().Version.ToString();
        }
    }

    public static class Machine
    {
        /// <summary>
        /// Eight hex digits derived from this machine's name and the drive.
        /// </summary>
        public static string GetDiskVolumeSerialNumber(string drive)
        {
            return Md5Coder.Md5(Environment.MachineName + drive).Substring(0, 8).ToUpperInvariant();
        }
    }
}
