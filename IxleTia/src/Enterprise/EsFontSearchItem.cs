namespace IxleTia.Enterprise
{
    /// <summary>
    /// An enterprise font search.
    /// </summary>
    public class EsFontSearchItem : iHawkAppLibrary.BaseDataEntity
    {
        public EsFontSearchItem() : base()
        {

        }
    }
}
