/*
 * Enterprise font purchase request entity; the second constructor reports errors in the same
 * shape, setting Exception and ExceptionMessage on the base.
 */
namespace IxleTia.Enterprise
{
    /// <summary>
    /// An enterprise font purchase request.
    /// </summary>
    public class EsFontPurchaseRequestItem : iHawkAppLibrary.BaseDataEntity
    {
        public EsFontPurchaseRequestItem() : base()
        {

        }

        public EsFontPurchaseRequestItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }
    }
}
