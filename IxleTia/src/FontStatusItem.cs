/*
 * Ties a font id to a named status and its value string. It can be built empty, as an error
 * carrier from a flag or a code plus message, or from a data reader. GetEntityByJson parses JSON
 * and returns an error-flagged instance, rather than throwing, when the text is blank or the
 * parser fails.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;

namespace IxleTia
{
    public class FontStatusItem : BaseDataEntity
    {
        #region Construct
        public FontStatusItem()
        {
        }

        public FontStatusItem(bool exception, string exceptionMessage)
            : base(exception, exceptionMessage)
        {

        }

        public FontStatusItem(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {

        }

        public FontStatusItem(IDataReader dataReader)
            :base(dataReader)
        {
        }
        #endregion

        #region Properties
        public int FontId { get; set; }

        public string StatusName { get; set; }

        public string Status { get; set; }
        #endregion

        #region Public Methods
        public static FontStatusItem GetEntityByJson(string json)
        {
            // Blank text is refused before parsing; the ArgumentNullException is built only for
            // its message.
            if (string.IsNullOrWhiteSpace(json))
            {
                return new FontStatusItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message,
                };
            }

            try
            {
                // A JSON literal null yields null.
                return JsonConvert.DeserializeObject<FontStatusItem>(json);
            }
            catch (Exception e)
            {
                return new FontStatusItem
                {
                    Exception = true,
                    ExceptionMessage = e.Message,
                };
            }
        }
        #endregion
    }
}
