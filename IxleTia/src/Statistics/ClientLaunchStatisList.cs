/*
 * Wraps a set of ClientLaunchStatisItem rows together with the two date stamps that bound them.
 * Through the base constructors, the same object can carry an error instead of results.
 */
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;

namespace IxleTia.Statistics
{
    public class ClientLaunchStatisList : BaseDataEntity
    {
        public ClientLaunchStatisList()
        {
        }

        public ClientLaunchStatisList(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {
        }

        public ClientLaunchStatisList(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {
        }

        public ClientLaunchStatisList(IDataReader dataReader) : base(dataReader)
        {
        } 

        /// <summary>
        /// Both stamps are kept as strings, and nothing here parses them or checks their format or
        /// order.
        /// </summary>
        public string DateStampFrom { get; set; }
        public string DateStampTo { get; set; }
        public List<ClientLaunchStatisItem> List { get; set; }
    }
}
