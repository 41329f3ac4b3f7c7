/*
 * A base entity that pairs an OEM tag Name with a Text value and declares no constructor of its
 * own.
 */
namespace IxleTia
{
    /// <summary>
    /// OemTag项实体类
    /// </summary>
    public class OemTagItem:iHawkAppLibrary.BaseDataEntity
    {
        public string Name
        {
            get;
            set;
        }

        public string Text
        {
            get;
            set;
        }

    }
}
