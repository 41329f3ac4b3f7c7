using System.Collections.Generic;

namespace IxleTia
{
    /// <summary>
    /// Plain list with no extra behaviour.
    /// </summary>
    public class FontSetList : List<FontSetItem>
    {
        #region Construct
        public FontSetList()
        {
        }
        #endregion
    }
}
