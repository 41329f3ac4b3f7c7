/*
 * Wraps a list of tag mappings in a base entity so that the result of a mapping query can carry
 * the base entity's error fields.
 */
using System.Collections.Generic;
using System.Data;

namespace IxleTia
{
    /// <summary>
    /// 标签属性映射列表增强类
    /// </summary>
    public class FontTagMapListEx : iHawkAppLibrary.BaseDataEntity
    {
        /// <summary>
        /// 标签属性映射列表
        /// </summary>
        public List<FontTagMapItem> List
        {
            // Stays null unless it is set or present in the JSON.
            get;
            set;
        }
        /// <summary>
        /// Each constructor only forwards to the base entity.
        /// </summary>
        public FontTagMapListEx()
            : base()
        {

        }

        public FontTagMapListEx(bool exception, string exceptionMessage)
            : base(exception, exceptionMessage)
        {

        }

        public FontTagMapListEx(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {

        }

        public FontTagMapListEx(IDataReader dataReader) : base(dataReader)
        {

        }

    }
}
