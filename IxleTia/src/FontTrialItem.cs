/*
 * Carries a font trial request (the user, the font, the lines of sample text and a scale value)
 * and parses it from JSON into an item or into an item flagged with the error.
 */
using Newtonsoft.Json;
using System;


namespace IxleTia
{
    /// <summary>
    /// 字体试用类,添加字体编辑字段用
    /// </summary>
    public class FontTrialItem : iHawkAppLibrary.BaseDataEntity
    {
        /// <summary>
        /// 用户GUID
        /// </summary>
        public string UserGuid { get; set; }

        /// <summary>
        /// 字体Id
        /// </summary>
        public int ProductId { get; set; }

        /// <summary>
        /// 字体名
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 试用文字内容
        /// </summary>
        public string[] TrialLines
        {
            // An array of lines that is null when the JSON has no such key.
            get;
            set;
        }
        /// <summary>
        /// 缩放系数
        /// </summary>
        public float EmSize { get; set; }

        /// <summary>
        /// 通过Json解析得到对象,如果失败则直接返回对象的Exception属性为true
        /// </summary>
        /// <param name="json">json字符串</param>
        /// <returns></returns>
        public static FontTrialItem GetEntityByJson(string json)
        {
            // Blank input goes straight to an error item. Otherwise, any parse exception becomes
            // the item's message.
            if (string.IsNullOrWhiteSpace(json))
            {
                return new FontTrialItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException(nameof(json)).Message
                };
            }
            try
            {
                // Json.NET uses the implicit parameterless constructor, because the class declares
                // none.
                return JsonConvert.DeserializeObject<FontTrialItem>(json);
            }
            catch (Exception e)
            {
                return new FontTrialItem
                {
                    Exception = true,
                    ExceptionMessage = e.Message
                };
            }
        }
    }
}
