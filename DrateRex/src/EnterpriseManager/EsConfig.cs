/*
 * Holds the ES service settings: the app credentials and the API URLs, built from a server base
 * URL plus per-endpoint paths read from an embedded resource. Also provides the helpers that
 * produce request timestamps and signatures for the manager classes.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Text;
using iHawkAppLibrary;

namespace DrateRex.EnterpriseManager
{
    internal static class EsConfig
    {

        public static string GenerateSign(string methodName)
        {

            // The sign is the MD5 of the app key, then appid, method and a freshly read timestamp
            // in query form, then the app key again. For "EsUserLogin" that text is AppKey,
            // "appid=", Appid, "&method=EsUserLogin&timestamp=", the milliseconds, and AppKey.
            return Md5Coder.Md5(AppKey + @"appid=" + Appid + @"&method=" + methodName + @"&timestamp=" + GetTimeStamp() + AppKey);
        }
        public static string GetTimeStamp()
        {
            // Ticks are 100 ns units, so dividing the difference by 10,000 gives whole
            // milliseconds since the Unix epoch, truncated. For example, 1.5 s after the epoch is
            // 15,000,000 ticks, which gives "1500".
            long span = (DateTime.UtcNow.Ticks - DateTime.UnixEpoch.Ticks) / TimeSpan.TicksPerMillisecond;
            return span.ToString();
        }
        //APPKEY
        public static readonly string AppKey = "YOUR_APP_KEY";
        //ClientID
        public static readonly string Appid = "YOUR_APP_ID";
        /// <summary>
        /// Static fields initialize in declaration order, so this ResourceManager must stay above
        /// ServerUrl and the URL fields that read from it. GetString returns null for a missing
        /// key, and concatenating that null leaves just ServerUrl.
        /// </summary>
        private static readonly ResourceManager ESHFApiUrlRm = new ResourceManager("DrateRex.ResourcesES", Assembly.GetExecutingAssembly());
        //APIServer
        public static readonly string ServerUrl = ESHFApiUrlRm.GetString("ServerUrl");


        //登录ESAPI
        public static readonly string EsAuthUserLoginApiUrl = ServerUrl + ESHFApiUrlRm.GetString("EsAuthUserLoginApiUrl");

        //授权字体查询
        public static readonly string EsAuthFontListApiUrl = ServerUrl + ESHFApiUrlRm.GetString("EsAuthFontListApiUrl");
        //可购买字体查询
        public static readonly string EsPurchasableFontListApiUrl = ServerUrl + ESHFApiUrlRm.GetString("EsPurchasableFontListApiUrl");
        //字库搜索查询
        public static readonly string EsFontSearchListApiUrl = ServerUrl + ESHFApiUrlRm.GetString("EsFontSearchListApiUrl");
        //最新客户端版本查询
        public static readonly string EsLatestClientVersionApiUrl = ServerUrl + ESHFApiUrlRm.GetString("EsLatestClientVersionApiUrl");


        //字体激活启用
        public static readonly string EsAddEsFontActivateApiUrl = ServerUrl + ESHFApiUrlRm.GetString("EsAddEsFontActivateApiUrl");



        //字体激活禁用
        public static readonly string EsRemoveEsFontActivateApiUrl = ServerUrl + ESHFApiUrlRm.GetString("EsRemoveEsFontActivateApiUrl");


        //查询终端授权范围
        public static readonly string EsFontAuthRangeListApiUrl = ServerUrl + ESHFApiUrlRm.GetString("EsFontAuthRangeListApiUrl");

        //查询消息列表
        public static readonly string EsMessageListApiUrl = ServerUrl + ESHFApiUrlRm.GetString("EsMessageListApiUrl");
        //添加消息日志
        public static readonly string EsAddEsMessageLogApiUrl = ServerUrl + ESHFApiUrlRm.GetString("EsAddEsMessageLogApiUrl");




        //字体购买申请
        public static readonly string EsAddEsFontPurchaseRequestApiUrl = ServerUrl + ESHFApiUrlRm.GetString("EsAddEsFontPurchaseRequestApiUrl"); 

    }
}
