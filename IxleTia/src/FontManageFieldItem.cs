/*
 * Describes one field by name, display text and a type string. It can be built empty, as an error
 * carrier from a flag or a code plus message, or from a data reader. Unlike its sibling entities,
 * it defines no JSON parser of its own.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;

namespace IxleTia
{
    public class FontManageFieldItem : BaseDataEntity
    {
        #region Construct
        public FontManageFieldItem()
        {
        }

        public FontManageFieldItem(bool exception, string exceptionMessage)
            : base(exception, exceptionMessage)
        {

        }

        public FontManageFieldItem(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {

        }

        public FontManageFieldItem(IDataReader dataReader)
            :base(dataReader)
        {
        }
        #endregion

        #region Properties
        public string Name { get; set; }

        public string Text { get; set; }

        public string Type { get; set; }
        #endregion
    }
}
