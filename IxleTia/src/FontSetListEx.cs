/*
 * Wraps a list of font-set items in a base entity, so the list can carry the base error flag and
 * message. No JSON parser is defined here, and the list is null until it is set.
 */
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;

namespace IxleTia
{
    public class FontSetListEx : BaseDataEntity
    {
        #region Construct
        public FontSetListEx()
        {
        }

        public FontSetListEx(bool exception, string exceptionMessage)
            : base(exception, exceptionMessage)
        {

        }

        public FontSetListEx(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {

        }

        public FontSetListEx(IDataReader dataReader)
            :base(dataReader)
        {
        }
        #endregion

        #region Properties
        public List<FontSetItem> List { get; set; }
        #endregion
    }
}
