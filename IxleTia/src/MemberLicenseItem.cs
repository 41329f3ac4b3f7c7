/*
 * Carries a free-trial enterprise membership license and parses it from JSON into an item or into
 * an item flagged with the error. The license holds its type and code, the user and company it is
 * for, the customer, the licensed date range and a URL. All dates are kept as strings.
 */
using Newtonsoft.Json;
using System;

namespace IxleTia
{
    /// <summary>
    /// 获得免费试用企业会员码
    /// </summary>
    public class MemberLicenseItem: iHawkAppLibrary.BaseDataEntity
    {
        /// <summary>
        /// The three constructors forward to the base entity, and unlike most entities here there
        /// is no data-reader constructor.
        /// </summary>
        public MemberLicenseItem() : base()
        {

        }

        public MemberLicenseItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public MemberLicenseItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {

        }

        /// <summary>
        /// 许可类型:S-标准版,P-专业版
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// 许可码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 用户id
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 身份证号
        /// </summary>
        public string IdCardNumber { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string Tel { get; set; }

        /// <summary>
        /// 授权日期开始
        /// </summary>
        public string BeginDateStamp { get; set; }

        /// <summary>
        /// 授权日期结束
        /// </summary>
        public string EndDateStamp { get; set; }

        /// <summary>
        /// 订单日期
        /// </summary>
        public string OrderDateStamp { get; set; }

        /// <summary>
        /// 企业名称
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// 统一社会信用代码
        /// </summary>
        public string Uscc { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName { get; set; }

        /// <summary>
        /// 客户统一社会信用代码
        /// </summary>
        public string CustomerUscc { get; set; }

        /// <summary>
        /// 字体激活码二维码链接
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// 通过Json解析得到对象,如果失败则直接返回对象的Exception属性为true
        /// </summary>
        /// <param name="json">json字符串</param>
        /// <returns></returns>
        public static MemberLicenseItem GetEntityByJson(string json)
        {
            // Blank input gives a fresh item with Exception set and the argument-null message for
            // json, and the parser is not called.
            if (string.IsNullOrWhiteSpace(json))
            {
                return new MemberLicenseItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException(nameof(json)).Message
                };
            }
            try
            {
                // Missing keys leave the strings null and UserId at 0, and the JSON literal null
                // yields null rather than an error item.
                return JsonConvert.DeserializeObject<MemberLicenseItem>(json);
            }
            catch (Exception e)
            {
                // Any parse exception becomes an error item that holds only its message.
                return new MemberLicenseItem
                {
                    Exception = true,
                    ExceptionMessage = e.Message
                };
            }
        }
    }
}
