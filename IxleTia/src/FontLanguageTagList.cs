/*
 * A plain list of language-tag items that adds no members of its own.
 */
using System.Collections.Generic;

namespace IxleTia
{
    public class FontLanguageTagList : List<FontLanguageTagItem>
    {
        #region Construct
        public FontLanguageTagList()
        {

        }
        #endregion
    }
}
