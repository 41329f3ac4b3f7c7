/*
 * Groups UrlItem entries in one list property so a set of links can travel as a single entity that
 * also has the base error fields.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using iHawkAppLibrary;
namespace IxleTia
{
    /// <summary>
    ///    URL实体变量
    /// </summary>
    public class UrlList : BaseDataEntity
    {
        public UrlList()
        {
        }

        public UrlList(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {
        }

        public List<UrlItem> List { get; set; }
    }
}
