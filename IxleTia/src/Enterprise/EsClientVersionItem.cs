/*
 * Enterprise client version entity; the second constructor yields an error item, with the given
 * flag and message, instead of data.
 */
namespace IxleTia.Enterprise
{
    /// <summary>
    /// An enterprise client version.
    /// </summary>
    public class EsClientVersionItem : iHawkAppLibrary.BaseDataEntity
    {
        public EsClientVersionItem() : base()
        {

        }

        public EsClientVersionItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }
    }
}
