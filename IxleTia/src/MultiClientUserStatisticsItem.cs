/*
 * Pairs one user GUID with a list of client OEM tag strings.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Data;

namespace IxleTia
{
    public class MultiClientUserStatisticsItem : iHawkAppLibrary.BaseDataEntity
    {
        /// <summary>
        /// Only three base constructors are exposed, and there is no code-and-message form.
        /// </summary>
        public MultiClientUserStatisticsItem() : base()
        {

        }
        public MultiClientUserStatisticsItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }
        public MultiClientUserStatisticsItem(IDataReader dataReader) : base(dataReader)
        {

        }

        public string UserGuid
        {
            get;
            set;
        }

        /// <summary>
        /// Null unless set, and duplicate tags are not removed here.
        /// </summary>
        public List<string> ClientOemTagList
        {
            get;
            set;
        }
    }
}
