namespace IxleTia.Enterprise
{
    /// <summary>
    /// A log record of an enterprise message.
    /// </summary>
    public class EsMessageLogItem : iHawkAppLibrary.BaseDataEntity
    {
        public EsMessageLogItem() : base()
        {

        }

        public EsMessageLogItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }
    }
}
