/*
 * Associates a user guid with a FontList. It offers four constructors that pass to the base class,
 * plus a JSON reader that reports failures in the base error fields.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;
namespace IxleTia
{
    public class UserFontUseMapItem : BaseDataEntity
    {
        public UserFontUseMapItem()
        {
        }

        public UserFontUseMapItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {
        }

        public UserFontUseMapItem(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {
        }

        public UserFontUseMapItem(IDataReader dataReader) : base(dataReader)
        {
        }

        public string UserGuid { get; set; }
        /// <summary>
        /// Null unless set or present in the parsed JSON.
        /// </summary>
        public FontList FontList { get; set; }

        /// <summary>
        /// An empty, null or whitespace string returns the argument-null message. Text that
        /// Json.NET cannot map, such as a number where an object is expected, returns that
        /// exception's message.
        /// </summary>
        public static new UserFontUseMapItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new UserFontUseMapItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message
                };
            }
            try
            {
                return JsonConvert.DeserializeObject<UserFontUseMapItem>(json);
            }
            catch (Exception ex)
            {
                return new UserFontUseMapItem
                {
                    Exception = true,
                    ExceptionMessage = ex.Message
                };
            }
        }
    }
}
