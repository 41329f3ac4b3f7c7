/*
 * Maps fonts to tags in both single-id and list form, together with a coverage value, and parses
 * such a mapping from JSON into an item or into an item flagged with the error.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;

namespace IxleTia
{
    /// <summary>
    /// 标签属性映射类
    /// </summary>
    public class FontTagMapItem:iHawkAppLibrary.BaseDataEntity
    {

        /// <summary>
        /// 字体Id
        /// </summary>
        public int FontId { get; set; }

        /// <summary>
        /// 字体Id列表
        /// </summary>
        public List<int> FontIdList { get; set; }

        /// <summary>
        /// 字体名
        /// </summary>
        public string FontName { get; set; }

        /// <summary>
        /// 标签Id
        /// </summary>
        public int FontTagId { get; set; }

        /// <summary>
        /// 标签Id列表
        /// </summary>
        public List<int> FontTagIdList { get; set; }

        /// <summary>
        /// 标签名
        /// </summary>
        public string FontTagName { get; set; }

        /// <summary>
        /// 被标签覆盖比例
        /// </summary>
        public float FontTaggedPercent { get; set; }

        /// <summary>
        /// The constructors only forward to the base entity, and the mapping fields stay null or
        /// zero until set.
        /// </summary>
        public FontTagMapItem() : base()
        {

        }

        public FontTagMapItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public FontTagMapItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {

        }

        public FontTagMapItem(IDataReader dataReader) : base(dataReader)
        {

        }

        /// <summary>
        /// 通过Json解析得到对象,如果失败则直接返回对象的Exception属性为true
        /// </summary>
        /// <param name="json">json字符串</param>
        /// <returns></returns>
        public static FontTagMapItem GetEntityByJson(string json)
        {
            // Blank input never reaches the parser and yields an item with Exception set and the
            // argument-null message for json.
            if (string.IsNullOrWhiteSpace(json))
            {
                return new FontTagMapItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException(nameof(json)).Message
                };
            }
            try
            {
                // The single and list forms can both be present at once, and nothing here keeps
                // them consistent.
                return JsonConvert.DeserializeObject<FontTagMapItem>(json);
            }
            catch (Exception e)
            {
                // A parse failure keeps only the exception's message, on a fresh item.
                return new FontTagMapItem
                {
                    Exception = true,
                    ExceptionMessage = e.Message
                };
            }
        }
    }
}
