/*
 * Records one telephone change for a user guid, keeping the value before and after the change. The
 * standard base constructors cover errors and data reader loading.
 */
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;
namespace IxleTia
{
    public class UserChangeTelItem : BaseDataEntity
    {
        public UserChangeTelItem()
        {
        }

        public UserChangeTelItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {
        }

        public UserChangeTelItem(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {
        }

        public UserChangeTelItem(IDataReader dataReader) : base(dataReader)
        {
        }

        public string UserGuid { get; set; }
        /// <summary>
        /// Both values are plain strings, and no format is checked here.
        /// </summary>
        public string Before { get; set; }
        public string After { get; set; }
    }
}
