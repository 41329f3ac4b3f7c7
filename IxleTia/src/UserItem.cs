/*
 * Holds a user account: contact and third-party binding fields, profile data, font lists, client
 * details and membership limits. GetEntityByJson builds one from JSON without throwing. The two
 * update methods turn the membership limit stamp into a day count and a status code. Several
 * members carry JsonIgnore, so they never survive a JSON round trip and must be set in code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;

namespace IxleTia
{
    public class UserItem : BaseDataEntity
    {
        public UserItem()
        {
        }

        public UserItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {
        }

        public UserItem(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {
        }

        public UserItem(IDataReader dataReader) : base(dataReader)
        {
        }

        public string Tel { get; set; }
        public bool IsTelBinded { get; set; }
        public string TelCode { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// JsonIgnore keeps this value out of serialized output and out of GetEntityByJson results.
        /// </summary>
        [JsonIgnore]
        public string EmailPre { get; set; }
        public bool IsEmailBinded { get; set; }
        public string ThirdPartyTag { get; set; }
        public string QqOpenId { get; set; }
        public bool IsQqBinded { get; set; }
        public string WeChatOpenId { get; set; }
        public string WeChatUnionId { get; set; }
        public bool IsWeChatBinded { get; set; }
        public string ZbjOpenId { get; set; }
        public bool IsZbjBinded { get; set; }
        public string AliUserId { get; set; }

        public string Pwd { get; set; }
        
        [JsonIgnore]
        public string PwdReset { get; set; }
        
        public string Uid { get; set; }
        public string Name { get; set; }
        public string Sex { get; set; }
        public string Company { get; set; }
        public string College { get; set; }
        public string City { get; set; }
        public string Dept { get; set; }
        public string Address { get; set; }
        public string Career { get; set; }
        public string PhotoUrl { get; set; }
        /// <summary>
        /// The image object is excluded from JSON; only the URL, file name and Base64 text fields
        /// are serialized.
        /// </summary>
        [JsonIgnore]
        public System.Drawing.Image PhotoImage { get; set; }
        public string PhotoFileName { get; set; }
        public string PhotoBase64String { get; set; }
        public string WorkUrl { get; set; }

        public FontList Fonts { get; set; }

        public FontList Activates { get; set; }
        public int ActivateCount { get; set; }

        public FontList Favorites { get; set; }
        public List<int> FavoriteIds { get; set; }

        public FontList Systems { get; set; }
        public FontList Personals { get; set; }

        public int GroupCount { get; set; }
        public int GroupFontCount { get; set; }
        public int PrivateCount { get; set; }
        public int PlatformId { get; set; }
        public string ClientVersion { get; set; }
        public string ClientOemTag { get; set; }
        public string Disksn { get; set; }

        public List<string> UriList { get; set; }

        public bool IsAdvanced { get; set; }
        public bool IsActivated { get; set; }
        public bool AutoLogin { get; set; }

        #region 这些字段2015-4-24日 目前还没有起作用(需要根据清理规则来执行删除分组中被删除字体的相关记录)
        public string RegisterSource { get; set; }
        public List<int> FavourIds { get; set; }
        #endregion

        public int LimitDays { get; set; }
        public string LimitTimeStamp { get; set; }

        /// <summary>
        /// 2015-7-11 会员组 0: 没加入 1: 已加入(个人组), -1:过期(个人组) 2: 已加入(企业组-管理员) 3:已加入(企业组-成员) -2:过期      -3:过期
        /// </summary>
        public int MembershipStatus { get; set; }

        /// <summary>
        /// 2015-7-12 会员账户身份标识 Personal EnterpriseAdmin EnterpriseMember
        /// </summary>
        public string MembershipIdentifyTag { get; set; }

        public string MembershipAdminGuid { get; set; }
        public int MemberLimitDays { get; set; }
        public string MemberLimitTimeStamp { get; set; }

        /// <summary>
        /// Excluded from JSON, so it reaches serialized output only after an update method copies
        /// it into MemberLimitTimeStamp.
        /// </summary>
        [JsonIgnore]
        public string TrialMemberLimitTimeStamp { get; set; }

        //是否为小黑鱼，客服部门内部人员标志
        public bool IsPartner { get; set; }

        /// <summary>
        /// Hides the base GetEntityByJson. Blank text yields an instance with Exception set and an
        /// argument-null message, and parse errors yield one carrying the exception message.
        /// </summary>
        public static new UserItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new UserItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message
                };
            }
            try
            {
                return JsonConvert.DeserializeObject<UserItem>(json);
            }
            catch (Exception ex)
            {
                return new UserItem
                {
                    Exception = true,
                    ExceptionMessage = ex.Message
                };
            }
        }

        /// <summary>
        /// Sets MemberLimitDays and MembershipStatus from the limit stamp, using only 1, -1 or 0;
        /// UpdateMembershipStatusEx adds the enterprise codes.
        /// </summary>
        public void UpdateMembershipStatus()
        {
            // 根据试用过期日期判定账户是否过期
            if (string.IsNullOrWhiteSpace(MemberLimitTimeStamp))
            {
                // The trial stamp is used only when the main stamp is blank, and the copy stays in
                // the object afterwards, so it is serialized from then on.
                if (!string.IsNullOrWhiteSpace(TrialMemberLimitTimeStamp))
                {
                    MemberLimitTimeStamp = TrialMemberLimitTimeStamp;
                }
            }

            if (!string.IsNullOrWhiteSpace(MemberLimitTimeStamp))
            {
                // The stamp must match yyyyMMdd exactly or ParseExact throws, and nothing here
                // catches the exception. Parsing gives midnight at the start of the stamped day,
                // and adding one day moves the limit to the end of that day, so the stamped day
                // itself still counts.
                var utcNow = DateTime.ParseExact(MemberLimitTimeStamp, "yyyyMMdd",
                    System.Globalization.CultureInfo.CurrentCulture).AddDays(1);
                // Days is the whole-day part of the span, with the fraction dropped toward zero.
                // With the limit three and a half days ahead it gives 3; half a day past the limit
                // it gives 0, which still counts as active.
                MemberLimitDays = (utcNow - DateTime.Now).Days;

                // Zero or more days left gives 1, and anything negative gives -1.
                MembershipStatus = MemberLimitDays >= 0 ? 1 : -1;
            }
            else
            {
                // With neither a main nor a trial stamp there is no membership, and
                // MemberLimitDays keeps whatever value it had.
                MembershipStatus = 0;
            }
        }

        public void UpdateMembershipStatusEx()
        {
            // 根据试用过期日期判定账户是否过期
            if (string.IsNullOrWhiteSpace(MemberLimitTimeStamp))
            {
                if (!string.IsNullOrWhiteSpace(TrialMemberLimitTimeStamp))
                {
                    MemberLimitTimeStamp = TrialMemberLimitTimeStamp;
                }
            }

            if (!string.IsNullOrWhiteSpace(MemberLimitTimeStamp))
            {
                var utcNow = DateTime.ParseExact(MemberLimitTimeStamp, "yyyyMMdd",
                    System.Globalization.CultureInfo.CurrentCulture).AddDays(1);
                MemberLimitDays = (utcNow - DateTime.Now).Days;

                // The sign test matches UpdateMembershipStatus; only the choice of positive and
                // negative code depends on the identity tag.
                switch (MembershipIdentifyTag)
                {
                    case "Personal":
                        MembershipStatus = MemberLimitDays >= 0 ? 1 : -1;
                        break;
                    case "EnterpriseAdmin":
                        MembershipStatus = MemberLimitDays >= 0 ? 2 : -2;
                        break;
                    case "EnterpriseMember":
                        MembershipStatus = MemberLimitDays >= 0 ? 3 : -3;
                        break;
                    // Any other tag, including null, is treated like Personal and gets 1 or -1.
                    default:
                        MembershipStatus = MemberLimitDays >= 0 ? 1 : -1;
                        break;
                }
            }
            else
            {
                // As in UpdateMembershipStatus, a missing stamp leaves MemberLimitDays untouched.
                MembershipStatus = 0;
            }
        }
    }
}
