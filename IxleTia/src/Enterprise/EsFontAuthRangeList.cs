using System.Collections.Generic;

namespace IxleTia.Enterprise
{
    /// <summary>
    /// Licence ranges together with the error state of the base entity.
    /// </summary>
    public class EsFontAuthRangeList : iHawkAppLibrary.BaseDataEntity
    {
        public EsFontAuthRangeList() : base()
        {

        }

        public EsFontAuthRangeList(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public List<EsFontAuthRangeItem> List
        {
            get;
            set;
        }
    }
}
