/*
 * Wraps a list of UserChangeTelItem records in a base entity, so the set, or an error built
 * through the base constructors, travels as one object.
 */
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;

namespace IxleTia
{
    public class UserChangeTelList : BaseDataEntity
    {
        public UserChangeTelList()
        {
        }

        public UserChangeTelList(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {
        }

        public UserChangeTelList(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {
        }

        public UserChangeTelList(IDataReader dataReader) : base(dataReader)
        {
        }

        /// <summary>
        /// Stays null until assigned; no constructor creates it.
        /// </summary>
        public List<UserChangeTelItem> List { get; set; }
    }
}
