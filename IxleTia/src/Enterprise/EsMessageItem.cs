namespace IxleTia.Enterprise
{
    /// <summary>
    /// The query for enterprise messages.
    /// </summary>
    public class EsMessageItem : iHawkAppLibrary.BaseDataEntity
    {
        public EsMessageItem() : base()
        {

        }
    }
}
