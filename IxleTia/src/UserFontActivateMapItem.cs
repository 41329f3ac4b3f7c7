/*
 * Links one user guid to a FontList and parses that pair from JSON. Blank input produces an
 * instance flagged with an argument-null message, and any deserialization exception produces one
 * flagged with that exception's message.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;
namespace IxleTia
{
    public class UserFontActivateMapItem : BaseDataEntity
    {
        public UserFontActivateMapItem()
        {
        }

        public UserFontActivateMapItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {
        }

        public UserFontActivateMapItem(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {
        }

        public UserFontActivateMapItem(IDataReader dataReader) : base(dataReader)
        {
        }

        public string UserGuid { get; set; }
        /// <summary>
        /// FontList is deserialized as a nested object whose shape comes from the FontList type.
        /// </summary>
        public FontList FontList { get; set; }

        /// <summary>
        /// Declared new static, so it hides the base GetEntityByJson instead of overriding it;
        /// which version runs depends on the type named at the call.
        /// </summary>
        public static new UserFontActivateMapItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new UserFontActivateMapItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message
                };
            }
            try
            {
                return JsonConvert.DeserializeObject<UserFontActivateMapItem>(json);
            }
            catch (Exception ex)
            {
                return new UserFontActivateMapItem
                {
                    Exception = true,
                    ExceptionMessage = ex.Message
                };
            }
        }
    }
}
