namespace IxleTia.Enterprise
{
    /// <summary>
    /// An enterprise user signing in.
    /// </summary>
    public class EsUserItem : iHawkAppLibrary.BaseDataEntity
    {
        public EsUserItem() : base()
        {

        }

        public EsUserItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }
    }
}
