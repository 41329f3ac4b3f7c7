/*
 * A name and text pair for a language tag, with no behaviour of its own.
 */
using iHawkAppLibrary;

namespace IxleTia
{
    public class FontLanguageTagItem : BaseDataEntity
    {
        #region Properties
        public string Name { get; set; }

        public string Text { get; set; }
        #endregion
    }
}
