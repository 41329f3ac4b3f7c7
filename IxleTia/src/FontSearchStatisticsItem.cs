/*
 * Records how often a search key was counted between two date stamps. It is built from a data
 * reader through the base class or parsed from JSON. Blank input and any parse exception become an
 * instance whose Exception flag and message are set, rather than an exception.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;

namespace IxleTia
{
    public class FontSearchStatisticsItem : BaseDataEntity
    {
        #region Construct
        public FontSearchStatisticsItem()
        {
        }

        public FontSearchStatisticsItem(bool exception, string exceptionMessage)
            : base(exception, exceptionMessage)
        {
        }

        public FontSearchStatisticsItem(IDataReader dataReader)
            :base(dataReader)
        {
        }
        #endregion

        #region Properties
        public string SearchKey { get; set; }

        public int Count { get; set; }

        /// <summary>
        /// Both stamps are plain strings; nothing here checks their format or that the begin stamp
        /// precedes the end stamp.
        /// </summary>
        public string DateStampBegin { get; set; }

        public string DateStampEnd { get; set; }
        #endregion

        #region Public Methods
        public static FontSearchStatisticsItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new FontSearchStatisticsItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message,
                };
            }

            try
            {
                // A JSON literal null deserializes to null.
                return JsonConvert.DeserializeObject<FontSearchStatisticsItem>(json);
            }
            catch (Exception e)
            {
                return new FontSearchStatisticsItem
                {
                    Exception = true,
                    ExceptionMessage = e.Message,
                };
            }
        }
        #endregion
    }
}
