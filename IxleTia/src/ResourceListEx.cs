/*
 * Wraps a list of resources in a base entity so that the list can carry the base entity's error
 * fields.
 */
using System.Collections.Generic;

namespace IxleTia
{
    /// <summary>
    /// 资源列表增强类
    /// </summary>
    public class ResourceListEx:iHawkAppLibrary.BaseDataEntity
    {
        /// <summary>
        /// 资源列表
        /// </summary>
        public List<ResourceItem> List { get; set; }

        /// <summary>
        /// The constructors only forward to the base entity, and List stays null.
        /// </summary>
        public ResourceListEx() : base()
        {

        }

        public ResourceListEx(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public ResourceListEx(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {

        }
    }
}
