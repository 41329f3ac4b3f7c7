/*
 * Links a user, by integer id, to a message id, with the standard constructors for empty, error
 * and data reader creation.
 */
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;
namespace IxleTia
{
    public class UserMessageRecordItem : BaseDataEntity
    {
        public UserMessageRecordItem()
        {
        }

        public UserMessageRecordItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {
        }

        public UserMessageRecordItem(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {
        }

        public UserMessageRecordItem(IDataReader dataReader) : base(dataReader)
        {
        }

        /// <summary>
        /// Both ids default to zero until set.
        /// </summary>
        public int UserId { get; set; }
        public int MessageId { get; set; }
    }
}
