/*
 * Wraps a list of field descriptions in a base entity, so the list travels with the base error
 * flag and message. The list stays null until it is set, and no JSON parser is defined here.
 */
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;

namespace IxleTia
{
    public class FontManageFieldList : BaseDataEntity
    {
        #region Construct
        public FontManageFieldList()
        {
        }

        public FontManageFieldList(bool exception, string exceptionMessage)
            : base(exception, exceptionMessage)
        {

        }

        public FontManageFieldList(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {

        }

        public FontManageFieldList(IDataReader dataReader)
            :base(dataReader)
        {
        }
        #endregion

        #region Properties
        public List<FontManageFieldItem> List { get; set; }
        #endregion
    }
}
