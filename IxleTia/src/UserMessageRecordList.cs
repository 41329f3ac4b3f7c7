/*
 * Carries UserMessageRecordItem records in one List property, so the set, or an error from the
 * base constructors, moves as a single entity.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using iHawkAppLibrary;

namespace IxleTia
{
    public class UserMessageRecordList : BaseDataEntity
    {
        public UserMessageRecordList()
        {
        }

        public UserMessageRecordList(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {
        }

        public UserMessageRecordList(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {
        }

        public List<UserMessageRecordItem> List { get; set; }
    }
}
