using System.Collections.Generic;

namespace IxleTia
{
    /// <summary>
    /// 资源列表类
    /// </summary>
    public class ResourceList : List<ResourceItem>
    {
        /// <summary>
        /// 无参构造函数
        /// </summary>
        public ResourceList() : base()
        {

        }
    }
}
