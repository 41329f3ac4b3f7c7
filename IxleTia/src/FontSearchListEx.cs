/*
 * Wraps a list of search items in a base entity so the list can carry the base error flag and
 * message. It has no JSON parser, and the list is null until it is set.
 */
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;

namespace IxleTia
{
    public class FontSearchListEx : BaseDataEntity
    {
        #region Construct
        public FontSearchListEx()
        {
        }

        public FontSearchListEx(bool exception, string exceptionMessage)
            : base(exception, exceptionMessage)
        {

        }

        public FontSearchListEx(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {

        }

        public FontSearchListEx(IDataReader dataReader)
            :base(dataReader)
        {
        }
        #endregion

        #region Properties
        public List<FontSearchItem> List { get; set; }
        #endregion
    }
}
