using System.Collections.Generic;

namespace IxleTia.Enterprise
{
    /// <summary>
    /// Enterprise messages together with the error state of the base entity.
    /// </summary>
    public class EsMessageList : iHawkAppLibrary.BaseDataEntity
    {
        public EsMessageList() : base()
        {

        }

        public EsMessageList(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public List<EsMessageItem> List
        {
            get;
            set;
        }
    }
}
