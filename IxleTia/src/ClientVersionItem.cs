/*
 * Entity for one client version; the second constructor builds an error item with Exception and
 * ExceptionMessage set from its arguments.
 */
namespace IxleTia
{
    /// <summary>
    /// A client version.
    /// </summary>
    public class ClientVersionItem : iHawkAppLibrary.BaseDataEntity
    {
        public ClientVersionItem() : base()
        {

        }

        public ClientVersionItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }
    }
}
