using System.Collections.Generic;

namespace IxleTia.Enterprise
{
    /// <summary>
    /// Enterprise fonts together with the error state of the base entity.
    /// </summary>
    public class EsFontList : iHawkAppLibrary.BaseDataEntity
    {
        public EsFontList() : base()
        {

        }

        public EsFontList(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public List<FontItem> List
        {
            get;
            set;
        }
    }
}
