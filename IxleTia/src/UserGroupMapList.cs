/*
 * Wraps UserGroupMapItem links in one list-bearing entity, so a full set of user-to-group ids, or
 * an error built by the base constructors, travels as a single object.
 */
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;
namespace IxleTia
{
    public class UserGroupMapList : BaseDataEntity
    {
        public UserGroupMapList()
        {
        }

        public UserGroupMapList(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {
        }

        public UserGroupMapList(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {
        }

        public UserGroupMapList(IDataReader dataReader) : base(dataReader)
        {
        }

        public List<UserGroupMapItem> List { get; set; }
    }
}
