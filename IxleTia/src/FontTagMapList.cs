/*
 * A plain list of tag mappings with no error fields of its own.
 */
using System.Collections.Generic;

namespace IxleTia
{
    /// <summary>
    /// 标签属性映射列表类
    /// </summary>
    public class FontTagMapList : List<FontTagMapItem>
    {
        public FontTagMapList() : base()
        {

        }
    }
}
