/*
 * Static field initializers run in the order they are written, so the resource manager must come
 * before every URL field, and ServerUrl before each field that prepends it. Most URL fields hold a
 * resource value as it stands, while the ones built from ServerUrl join it to a relative path.
 * GenerateSign signs a method name and timestamp with the team font key and app id, and
 * GetTimeStamp produces the kind of millisecond string it takes as its timeStamp argument.
 */
using System;
using System.Text;
using System.Reflection;
using System.Resources;

using iHawkAppLibrary;
namespace DrateRex
{
    /// <summary>
    /// Holds app credentials and service endpoints. Every URL is read once from the embedded
    /// "DrateRex.Resources" resources when the class is first used.
    /// </summary>
    static class Config
    {
        /// <summary>
        /// The REST wrappers send AppKey and Appid as CommonParamModel fields, CallWebApi receives
        /// AppKey on its own, and GenerateSign puts Appid inside the signed string.
        /// </summary>
        public static readonly string AppKey = "YOUR_APP_KEY";
        public static readonly string Appid = "YOUR_APP_ID";
        /// <summary>
        /// In GenerateSign this key is placed at both ends of the string that is hashed.
        /// </summary>
        public static readonly string TeamFontAppKey = "YOUR_TEAM_FONT_APP_KEY";
        /// <summary>
        /// Reads the embedded resource set "DrateRex.Resources" from this assembly; for a key
        /// absent from it, GetString returns null, so that field is null rather than causing an
        /// error at startup.
        /// </summary>
        private static readonly ResourceManager ApiUrlRm = new ResourceManager("DrateRex.Resources", Assembly.GetExecutingAssembly());
        /// <summary>
        /// Base address joined to the relative paths of the SMS token, auth SMS, bind, login,
        /// register, team font and trial endpoints below.
        /// </summary>
        public static readonly string ServerUrl = ApiUrlRm.GetString("ServerUrl");
        public static readonly string AdminUserManagerUrl = ApiUrlRm.GetString("AdminUserManagerUrl");
        /// <summary>
        /// Unlike the fields around it, this field is not readonly, so code can reassign it at run
        /// time.
        /// </summary>
        public static string AuthClientManagerUrl = ApiUrlRm.GetString("AuthClientManagerUrl");
        public static readonly string ClientOperaManagerApiUrl = ApiUrlRm.GetString("ClientOperaManagerApiUrl");
        public static readonly string ClientStartupNoticeManagerApiUrl = ApiUrlRm.GetString("ClientStartupNoticeManagerApiUrl");
        public static readonly string ClientVersionManagerApiUrl = ApiUrlRm.GetString("ClientVersionManagerApiUrl");
        public static readonly string FontActivateManagerApiUrl = ApiUrlRm.GetString("FontActivateManagerApiUrl");
        public static readonly string FontApplyManagerApiUrl = ApiUrlRm.GetString("FontApplyManagerApiUrl");
        public static readonly string FontCollectionManagerApiUrl = ApiUrlRm.GetString("FontCollectionManagerApiUrl");
        public static readonly string FontFavoriteManagerApiUrl = ApiUrlRm.GetString("FontFavoriteManagerApiUrl");
        public static readonly string FontGroupManagerApiUrl = ApiUrlRm.GetString("FontGroupManagerApiUrl");
        public static readonly string FontImageManagerApiUrl = ApiUrlRm.GetString("FontImageManagerApiUrl");
        public static readonly string FontManagerApiUrl = ApiUrlRm.GetString("FontManagerApiUrl");
        public static readonly string FontManagerUrl = ApiUrlRm.GetString("FontManagerUrl");
        public static readonly string FontProductManagerApiUrl = ApiUrlRm.GetString("FontProductManagerApiUrl");
        public static readonly string FontRecommendManagerApiUrl = ApiUrlRm.GetString("FontRecommendManagerApiUrl");
        public static readonly string FontTagManagerApiUrl = ApiUrlRm.GetString("FontTagManagerApiUrl");
        public static readonly string HotFontManagerApiUrl = ApiUrlRm.GetString("HotFontManagerApiUrl");
        public static readonly string NewlyFontManagerApiUrl = ApiUrlRm.GetString("NewlyFontManagerApiUrl");
        public static readonly string OemManagerApiUrl = ApiUrlRm.GetString("OemManagerApiUrl");
        public static readonly string OfficialFontManagerApiUrl = ApiUrlRm.GetString("OfficialFontManagerApiUrl");
        public static readonly string PhoneNumberPrefixManagerApiUrl = ApiUrlRm.GetString("PhoneNumberPrefixManagerApiUrl");
        public static readonly string PrivateFontManagerApiUrl = ApiUrlRm.GetString("PrivateFontManagerApiUrl");
        public static readonly string SearchManagerApiUrl = ApiUrlRm.GetString("SearchManagerApiUrl");
        /// <summary>
        /// The join adds no separator: a ServerUrl of "X" and a resource value of "/sms" give
        /// "X/sms", so any slash has to be part of one of the two values. A null ServerUrl adds
        /// nothing, leaving only "/sms".
        /// </summary>
        public static readonly string SmsTokenManagerApiUrl =  ServerUrl + ApiUrlRm.GetString("SmsTokenManagerApiUrl");
        public static readonly string UrlManagerApiUrl = ApiUrlRm.GetString("UrlManagerApiUrl");
        public static readonly string UserArrivalRateStatisticsApiUrl = ApiUrlRm.GetString("UserArrivalRateStatisticsApiUrl");
        public static readonly string UserAuthEmailManagerApiUrl = ApiUrlRm.GetString("UserAuthEmailManagerApiUrl");        
        public static readonly string UserAuthSmsManagerApiUrl = ServerUrl + ApiUrlRm.GetString("UserAuthSmsManagerApiUrl");
        public static readonly string UserBindManagerApiUrl = ServerUrl + ApiUrlRm.GetString("UserBindManagerApiUrl");
        public static readonly string UserCloseManagerApiUrl = ApiUrlRm.GetString("UserCloseManagerApiUrl");
        public static readonly string UserLoginManagerApiUrl = ServerUrl + ApiUrlRm.GetString("UserLoginManagerApiUrl");
        public static readonly string UserProfileManagerApiUrl = ApiUrlRm.GetString("UserProfileManagerApiUrl");
        public static readonly string UserRegisterManagerApiUrl = ServerUrl + ApiUrlRm.GetString("UserRegisterManagerApiUrl");
        public static readonly string MemberShipManagerFreeTrialMemberApiUrl = ApiUrlRm.GetString("MemberShipManagerFreeTrialMemberApiUrl");
        public static readonly string MemberShipManagerGetMembershipInfoApiUrl = ApiUrlRm.GetString("MemberShipManagerGetMembershipInfoApiUrl");
        public static readonly string FontEffectManagerApiUrl = ApiUrlRm.GetString("FontEffectManagerApiUrl");
        public static readonly string FontRecommendEffectManagerApiUrl = ApiUrlRm.GetString("FontRecommendEffectManagerApiUrl");
        public static readonly string CollectEffectFontManagerApiUrl = ApiUrlRm.GetString("CollectEffectFontManagerApiUrl");
        public static readonly string CancelCollectEffectFontManagerApiUrl = ApiUrlRm.GetString("CancelCollectEffectFontManagerApiUrl");
       

        public static readonly string UserLoginManager_DetectsUserReloginByIPApiUrl = ApiUrlRm.GetString("UserLoginManager_DetectsUserReloginByIPApiUrl");

        public static readonly string FontManager_GetShareQrCodeApiUrl = ApiUrlRm.GetString("FontManager_GetShareQrCodeApiUrl");

        public static readonly string UrlManagerGetUserCenterUrlListApiUrl = ApiUrlRm.GetString("UrlManagerGetUserCenterUrlListApiUrl");
        public static readonly string UrlManagerGetCommonUrlListUrl = ApiUrlRm.GetString("UrlManagerGetCommonUrlListUrl");

        public static readonly string ClientMessageManagerMessageItemApiUrl = ApiUrlRm.GetString("ClientMessageManagerMessageItemApiUrl");
        public static readonly string ClientMessageManagerAddUserMessageRecordItemApiUrl = ApiUrlRm.GetString("ClientMessageManagerAddUserMessageRecordItemApiUrl");
        public static readonly string GetTeamFontApiUrl = ServerUrl + ApiUrlRm.GetString("GetTeamFontApiUrl");
        public static readonly string UserTrialApiUrl = ServerUrl + ApiUrlRm.GetString("UserTrialApiUrl");
        public static readonly string TeamFontActivateApiUrl = ApiUrlRm.GetString("TeamFontActivateApiUrl");
        public static readonly string TeamFontDeactivateApiUrl = ApiUrlRm.GetString("TeamFontDeactivateApiUrl");
        public static readonly string MemberShipManagerReceiveTrialApiUrl = ApiUrlRm.GetString("MemberShipManagerReceiveTrialApiUrl");
        public static readonly string MemberShipManagerTrialProbableCheckApiUrl = ApiUrlRm.GetString("MemberShipManagerTrialProbableCheckApiUrl");

        public static readonly string AddUserFontActivateMapItemUrl = ApiUrlRm.GetString("AddUserFontActivateMapItemUrl");
        public static readonly string RemoveUserFontActivateMapItemUrl = ApiUrlRm.GetString("RemoveUserFontActivateMapItemUrl");

        /// <summary>
        /// Hashes key + "appid=" + Appid + "&amp;method=" + methodName + "&amp;timestamp=" +
        /// timeStamp + key with Md5Coder.Md5. For example, method "M" at timestamp "1000" hashes
        /// the key, then "appid=", the app id and "&amp;method=M&amp;timestamp=1000", then the key
        /// again. The parameters are joined in a fixed order, so the same inputs always produce the
        /// same signature.
        /// </summary>
        public static string GenerateSign(string timeStamp, string methodName)
        {
            return Md5Coder.Md5(TeamFontAppKey + "appid=" + Appid + "&method=" + methodName + "&timestamp=" + timeStamp + TeamFontAppKey);
        }

        /// <summary>
        /// Returns milliseconds since 1970-01-01 as a decimal string; ticks are 100 ns, so dividing
        /// by TimeSpan.TicksPerMillisecond gives milliseconds. Example: 1 s after the epoch is
        /// 10,000,000 ticks, giving "1000".
        /// </summary>
        public static string GetTimeStamp()
        {
            // Both ends are in UTC, so no time zone or daylight saving shift enters the value.
            long current = (DateTime.UtcNow.Ticks - DateTime.UnixEpoch.Ticks) / TimeSpan.TicksPerMillisecond;
            // Integer division drops the sub-millisecond part: 15,000,123 ticks after the epoch
            // gives "1500", the same as 15,000,000 ticks.
            return current.ToString();
        }
    }
}
