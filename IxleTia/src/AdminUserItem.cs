namespace IxleTia
{
    /// <summary>
    /// A back-office user signing in.
    /// </summary>
    public class AdminUserItem : iHawkAppLibrary.BaseDataEntity
    {
        public AdminUserItem() : base()
        {

        }
    }
}
