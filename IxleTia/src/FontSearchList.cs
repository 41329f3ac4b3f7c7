/*
 * A plain list of search items with no added members.
 */
using System.Collections.Generic;

namespace IxleTia
{
    public class FontSearchList : List<FontSearchItem>
    {
        #region Construct
        public FontSearchList()
        {
        }
        #endregion
    }
}
