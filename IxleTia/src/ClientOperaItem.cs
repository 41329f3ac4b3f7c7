namespace IxleTia
{
    /// <summary>
    /// A client operation log record.
    /// </summary>
    public class ClientOperaItem : iHawkAppLibrary.BaseDataEntity
    {
        public ClientOperaItem() : base()
        {

        }

        public ClientOperaItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }
    }
}
