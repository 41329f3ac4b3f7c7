/*
 * Records one URL for a user and a client OEM tag, and parses such an entry from JSON into an item
 * or into an item flagged with the error.
 */
using Newtonsoft.Json;
using System;
using System.Data;

namespace IxleTia
{
    public class OemUrlLogItem : iHawkAppLibrary.BaseDataEntity
    {
        /// <summary>
        /// The constructors forward to the base entity, and there is no code-and-message form.
        /// </summary>
        public OemUrlLogItem() : base()
        {

        }

        public OemUrlLogItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public OemUrlLogItem(IDataReader dataReader) : base(dataReader)
        {

        }

        public string UserGuid { get; set; }

        public string ClientOemTag { get; set; }

        public string Url { get; set; }

        /// <summary>
        /// 通过Json解析得到对象,如果失败则直接返回对象的Exception属性为true
        /// </summary>
        /// <param name="json">json字符串</param>
        /// <returns></returns>
        public static OemUrlLogItem GetEntityByJson(string json)
        {
            // Blank input gives an error item with the argument-null message for json.
            if (string.IsNullOrWhiteSpace(json))
            {
                return new OemUrlLogItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException(nameof(json)).Message
                };
            }
            try
            {
                return JsonConvert.DeserializeObject<OemUrlLogItem>(json);
            }
            catch (Exception e)
            {
                // A parse failure keeps only the exception's message.
                return new OemUrlLogItem
                {
                    Exception = true,
                    ExceptionMessage = e.Message
                };
            }
        }
    }
}
