/*
 * Wraps a list of OEM tags in a base entity so that the list can carry the base entity's error
 * fields.
 */
using System.Collections.Generic;
using System.Data;

namespace IxleTia
{
    /// <summary>
    /// OemTag列表实体类
    /// </summary>
    public class OemTagList:iHawkAppLibrary.BaseDataEntity
    {
        public OemTagList()
            : base()
        {

        }

        public OemTagList(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {

        }

        public OemTagList(IDataReader dataReader)
             : base(dataReader)
        {

        }
        /// <summary>
        /// Null until it is set or deserialized.
        /// </summary>
        public List<OemTagItem> List
        {
            get;
            set;
        }
    }
}
