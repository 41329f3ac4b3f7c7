using System.Collections.Generic;

namespace IxleTia
{
    /// <summary>
    /// Font effects together with the error state of the base entity.
    /// </summary>
    public class EffectList : iHawkAppLibrary.BaseDataEntity
    {
        public EffectList() : base()
        {

        }

        public EffectList(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public List<EffectItem> List
        {
            get;
            set;
        }
    }
}
