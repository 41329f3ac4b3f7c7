/*
 * Carries the image of an SMS verification challenge as a base64 string and parses it from JSON
 * into an item or into an item flagged with the error.
 */
using Newtonsoft.Json;
using System;

namespace IxleTia
{
    /// <summary>
    /// 短信验证码图形验证码
    /// </summary>
    public class SmsTokenItem : iHawkAppLibrary.BaseDataEntity
    {
        /// <summary>
        /// The constructors only forward to the base entity, and there is no data-reader form.
        /// </summary>
        public SmsTokenItem() : base()
        {

        }

        public SmsTokenItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {

        }

        public SmsTokenItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public string ImageBase64String
        {
            get;
            set;
        }

        /// <summary>
        /// 通过Json解析得到对象,如果失败则直接返回对象的Exception属性为true
        /// </summary>
        /// <param name="json">json字符串</param>
        /// <returns></returns>
        public static SmsTokenItem GetEntityByJson(string json)
        {
            // Blank input gives an error item with the argument-null message for json.
            if (string.IsNullOrWhiteSpace(json))
            {
                return new SmsTokenItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException(nameof(json)).Message
                };
            }
            try
            {
                // A missing key leaves ImageBase64String null, and that is not flagged as an
                // error.
                return JsonConvert.DeserializeObject<SmsTokenItem>(json);
            }
            catch (Exception e)
            {
                // Only the exception's message is kept.
                return new SmsTokenItem
                {
                    Exception = true,
                    ExceptionMessage = e.Message
                };
            }
        }
    }
}
