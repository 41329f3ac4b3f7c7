namespace IxleTia
{
    /// <summary>
    /// The notice shown when the client starts.
    /// </summary>
    public class ClientStartupNoticeItem : iHawkAppLibrary.BaseDataEntity
    {
        public ClientStartupNoticeItem() : base()
        {

        }

        public ClientStartupNoticeItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }
    }
}
