/*
 * Carries a list of UserGroupItem entries as one base entity; it has no data reader constructor,
 * so it is filled by assignment.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using iHawkAppLibrary;
namespace IxleTia
{
    public class UserGroupList : BaseDataEntity
    {
        public UserGroupList()
        {
        }

        public UserGroupList(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {
        }

        public UserGroupList(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {
        }

        public List<UserGroupItem> List { get; set; }
    }
}
