/*
 * Holds one named link entry with a title, an icon URL and an owner guid, and builds an instance
 * from JSON text without throwing.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;
namespace IxleTia
{
    /// <summary>
    ///    URL实体变量
    /// </summary>
    public class UrlItem : BaseDataEntity
    {
        public UrlItem()
        {
        }

        public UrlItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {
        }

        public UrlItem(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {
        }

        public UrlItem(IDataReader dataReader) : base(dataReader)
        {
        }

        public string Name { get; set; }
        public string Title { get; set; }
        public string IconUrl { get; set; }
        public string Url { get; set; }
        public string UserGuid { get; set; }

        /// <summary>
        /// Hides the base GetEntityByJson, so calls made through this type get a typed UrlItem.
        /// Blank input and parse failures both come back as an instance with Exception set and the
        /// message filled in, so callers must check that flag rather than catch an exception.
        /// </summary>
        public static new UrlItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new UrlItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message
                };
            }
            try
            {
                // The JSON literal null yields null here, not an error object.
                return JsonConvert.DeserializeObject<UrlItem>(json);
            }
            catch (Exception ex)
            {
                return new UrlItem
                {
                    Exception = true,
                    ExceptionMessage = ex.Message
                };
            }
        }
    }
}
