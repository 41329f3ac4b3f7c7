/*
 * Reads client identity fields from request headers and judges whether they form a usable request.
 */
using System.Collections.Specialized;

namespace IxleTia
{
    public class RequestHeaderItem
    {
        public RequestHeaderItem(NameValueCollection headers)
        {
            UserGuid = headers["UserGuid"];
            int i;
            // A missing or non-numeric PlatformId becomes -1. For example, "abc" gives -1 and "2"
            // gives 2.
            PlatformId = !int.TryParse(headers["PlatformId"], out i) ? -1 : i;

            DiskSn = headers["DiskSn"];

            ClientVersion = headers["ClientVersion"];

            ClientOemTag = headers["ClientOemTag"];
        }


        public string UserGuid { get; set; }

        public int PlatformId { get; set; }

        public string DiskSn { get; set; }

        public string ClientVersion { get; set; }

        public string ClientOemTag { get; set; }

        public bool IsInvalid => PlatformId < 0 || PlatformId > 2 ||
                                 string.IsNullOrWhiteSpace(DiskSn) || string.IsNullOrWhiteSpace(ClientVersion);

        public bool IsInvalidWithUserGuid => IsInvalid || string.IsNullOrWhiteSpace(UserGuid);

        /// <summary>
        /// &amp;&amp; binds before ||, so platforms 0 and 1 need a non-blank DiskSn and
        /// ClientVersion, while platform 2 passes on its own. As a result, platform 2 with a blank
        /// DiskSn is both IsValid and IsInvalid.
        /// </summary>
        public bool IsValid => (PlatformId == 0 || PlatformId == 1) &&
                               (!string.IsNullOrWhiteSpace(DiskSn) &&
                                !string.IsNullOrWhiteSpace(ClientVersion)) ||
                               (PlatformId == 2);
    }
}
