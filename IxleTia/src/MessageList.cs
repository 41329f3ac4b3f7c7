/*
 * Wraps a list of notices in a base entity so that the list can carry the base entity's error
 * fields.
 */
using System.Collections.Generic;

namespace IxleTia
{
    public class MessageList : iHawkAppLibrary.BaseDataEntity
    {
        public MessageList() : base()
        {

        }

        public MessageList(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public MessageList(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {

        }

        /// <summary>
        /// Null until it is set or deserialized.
        /// </summary>
        public List<MessageItem> List
        {
            get;
            set;
        }
    }
}
