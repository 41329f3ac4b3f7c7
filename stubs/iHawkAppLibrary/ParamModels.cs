// Small working replacement of the maker's library: the models whose properties travel as headers.
namespace iHawkAppLibrary
{
    /// <summary>
    /// The client's own headers, read on the server side by IxleTia.RequestHeaderItem.
    /// </summary>
    public class ParamModel
    {
        public string UserGuid { get; set; }

        public int PlatformId { get; set; }

        public string DiskSn { get; set; }

        public string ClientVersion { get; set; }

        public string ClientOemTag { get; set; }
    }

    /// <summary>
    /// The headers of a RESTful call.
    /// </summary>
    public class CommonParamModel
    {
        public string Appid { get; set; }

        public string ActionName { get; set; }

        public string AppKey { get; set; }
    }

    /// <summary>
    /// The signed headers of an enterprise call.
    /// </summary>
    public class EsCommonParamModel
    {
        public string Appid { get; set; }

        public string Timestamp { get; set; }

        public string Sign { get; set; }

        public string PlatformId { get; set; }

        public string ClientVersion { get; set; }

        public string DiskSn { get; set; }
    }
}
