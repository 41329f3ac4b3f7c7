/*
 * A plain list of upload items with no error fields of its own.
 */
using System.Collections.Generic;

namespace IxleTia
{
    /// <summary>
    /// C端字体列表上传类
    /// </summary>
    public class FontUploadList : List<FontUploadItem>
    {
        public FontUploadList()
            : base()
        {

        }
    }
}
