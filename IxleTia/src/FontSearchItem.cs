/*
 * Holds one font search record: user, product and product-set ids, the search key and tag ids,
 * platform, counts, ranking, ordering, and the list of fonts tied to it. It can be built empty, as
 * an error carrier, or from a data reader. GetEntityByJson returns an instance whose Exception
 * flag and message explain a blank input or a parse failure, instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;

namespace IxleTia
{
    public class FontSearchItem : BaseDataEntity
    {
        #region Construct
        public FontSearchItem()
        {
        }

        public FontSearchItem(bool exception, string exceptionMessage)
            : base(exception, exceptionMessage)
        {

        }

        public FontSearchItem(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {

        }

        public FontSearchItem(IDataReader dataReader)
            :base(dataReader)
        {
        }
        #endregion

        #region Properties
        public string UserGuid { get; set; }

        public int ProductId { get; set; }

        public int ProductSetId { get; set; }

        public string SearchKey { get; set; }

        public List<int> FontTagIdList { get; set; }

        public int PlatformId { get; set; }

        public int SearchCount { get; set; }

        public int TopCount { get; set; }

        public int Ranking { get; set; }

        public int OrderTag { get; set; }

        /// <summary>
        /// Null unless the JSON or the calling code supplies it; the default constructor does not
        /// create an empty list.
        /// </summary>
        public FontList FontList { get; set; }
        #endregion

        #region Public Methods
        public static FontSearchItem GetEntityByJson(string json)
        {
            // Null, empty and whitespace-only text are all refused before deserializing.
            if (string.IsNullOrWhiteSpace(json))
            {
                return new FontSearchItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message,
                };
            }

            try
            {
                // A JSON literal null yields null here.
                return JsonConvert.DeserializeObject<FontSearchItem>(json);
            }
            catch (Exception e)
            {
                return new FontSearchItem
                {
                    Exception = true,
                    ExceptionMessage = e.Message,
                };
            }
        }
        #endregion
    }
}
