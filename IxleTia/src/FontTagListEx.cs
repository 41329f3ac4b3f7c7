/*
 * Wraps a list of font tags in a base entity so that a tag-list result can carry the base entity's
 * error fields.
 */
using System.Collections.Generic;
using System.Data;

namespace IxleTia
{
    /// <summary>
    /// 标签列表类
    /// </summary>
    public class FontTagListEx : iHawkAppLibrary.BaseDataEntity
    {
        /// <summary>
        /// 标签列表
        /// </summary>
        public List<FontTagItem> List
        {
            // Has no initializer, so it stays null until it is set or deserialized.
            get;
            set;
        }
        public FontTagListEx()
            : base()
        {

        }

        public FontTagListEx(bool exception, string exceptionMessage)
            : base(exception, exceptionMessage)
        {

        }

        public FontTagListEx(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {

        }

        public FontTagListEx(IDataReader dataReader) : base(dataReader)
        {

        }
    }
}
