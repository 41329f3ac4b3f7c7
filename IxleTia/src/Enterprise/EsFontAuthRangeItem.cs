namespace IxleTia.Enterprise
{
    /// <summary>
    /// The query for a terminal's licence range.
    /// </summary>
    public class EsFontAuthRangeItem : iHawkAppLibrary.BaseDataEntity
    {
        public EsFontAuthRangeItem() : base()
        {

        }
    }
}
