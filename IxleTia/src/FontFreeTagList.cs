/*
 * A plain list of free-tag items that adds no members or behaviour.
 */
using System.Collections.Generic;

namespace IxleTia
{
    public class FontFreeTagList : List<FontFreeTagItem>
    {
        #region Construct
        public FontFreeTagList()
        {
        }
        #endregion
    }
}
