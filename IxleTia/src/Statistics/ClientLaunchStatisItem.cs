/*
 * Holds one row of client launch statistics: a count tied to a client OEM tag. Its constructors
 * pass error details or a data reader to BaseDataEntity.
 */
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;

namespace IxleTia.Statistics
{
    public class ClientLaunchStatisItem : BaseDataEntity
    {
        public ClientLaunchStatisItem()
        {
        }

        public ClientLaunchStatisItem(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {
        }

        public ClientLaunchStatisItem(IDataReader dataReader) : base(dataReader)
        {
        }

        public int Count { get; set; }
        public string ClientOemTag { get; set; }
    }
}
