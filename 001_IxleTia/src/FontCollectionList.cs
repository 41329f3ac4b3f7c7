using System.Collections.Generic;

namespace IxleTia
{
    /// <summary>
    /// Plain list with no error state of its own.
    /// </summary>
    public class FontCollectionList : List<FontCollectionItem>
    {
        public FontCollectionList() : base()
        {

        }
    }
}
