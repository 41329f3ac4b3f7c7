/*
 * Enterprise font activation entity; its second constructor marks the item as an error holding the
 * given flag and message, via BaseDataEntity.
 */
namespace IxleTia.Enterprise
{
    /// <summary>
    /// An enterprise font activation.
    /// </summary>
    public class EsFontActivateItem : iHawkAppLibrary.BaseDataEntity
    {
        public EsFontActivateItem() : base()
        {

        }

        public EsFontActivateItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }
    }
}
