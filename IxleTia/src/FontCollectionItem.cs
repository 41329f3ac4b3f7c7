namespace IxleTia
{
    /// <summary>
    /// The query for collected fonts.
    /// </summary>
    public class FontCollectionItem : iHawkAppLibrary.BaseDataEntity
    {
        public FontCollectionItem() : base()
        {

        }
    }
}
