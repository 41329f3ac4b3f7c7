/*
 * Carries one font-application request (user, font, platform, app tag and base64 file content) and
 * parses it from JSON into an item, or into an item flagged with the error when the text is blank
 * or cannot be parsed.
 */
using Newtonsoft.Json;
using System;
using System.Data;

namespace IxleTia
{
    /// <summary>
    /// 字体应用通用类
    /// </summary>
    public class FontApplyItem : iHawkAppLibrary.BaseDataEntity
    {
        /// <summary>
        /// 用户GUID
        /// </summary>
        public string UserGuid { get; set; }

        /// <summary>
        /// 字体Id
        /// </summary>
        public int FontId { get; set; }

        /// <summary>
        /// 平台类型
        /// </summary>
        public int PlatformId { get; set; }

        /// <summary>
        /// 应用类型
        /// </summary>
        public string AppTag { get; set; }

        /// <summary>
        /// 文件内容(base64编码过)
        /// </summary>
        public string Content { get; set; }

        public FontApplyItem() : base()
        {

        }

        /// <summary>
        /// These constructors forward their arguments to the base entity constructors, and none of
        /// them sets the properties declared here.
        /// </summary>
        public FontApplyItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public FontApplyItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {

        }

        public FontApplyItem(IDataReader dataReader) : base(dataReader)
        {

        }

        /// <summary>
        /// 通过Json解析得到对象,如果失败则直接返回对象的Exception属性为true
        /// </summary>
        /// <param name="json">json字符串</param>
        /// <returns></returns>
        public static FontApplyItem GetEntityByJson(string json)
        {
            // Blank input produces an error item without calling the parser.
            if (string.IsNullOrWhiteSpace(json))
            {
                return new FontApplyItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException(nameof(json)).Message
                };
            }
            try
            {
                // Properties absent from the JSON keep their defaults: null strings and zero ids.
                return JsonConvert.DeserializeObject<FontApplyItem>(json);
            }
            catch (Exception e)
            {
                return new FontApplyItem
                {
                    Exception = true,
                    ExceptionMessage = e.Message
                };
            }
        }
    }
}
