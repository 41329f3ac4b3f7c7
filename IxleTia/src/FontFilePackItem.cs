/*
 * Holds a list of font ids together with one URL, as an entity built empty, from a data reader
 * through the base class, or from JSON text. GetEntityByJson does not throw for blank or
 * unparsable input. It returns a new instance whose Exception flag is set and whose
 * ExceptionMessage holds the reason, so callers test that flag rather than catching.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;

namespace IxleTia
{
    public class FontFilePackItem : BaseDataEntity
    {
        #region Construct
        public FontFilePackItem()
        {
        }

        public FontFilePackItem(bool exception, string exceptionMessage)
            : base(exception, exceptionMessage)
        {
        }

        public FontFilePackItem(IDataReader dataReader)
            :base(dataReader)
        {
        }
        #endregion

        #region Properties
        public List<int> FontIdList { get; set; }

        public string Url { get; set; }
        #endregion

        #region Public Methods
        public static FontFilePackItem GetEntityByJson(string json)
        {
            // Null, empty and whitespace-only text are all rejected before the parser runs. The
            // message comes from an ArgumentNullException that is built for its text and never
            // thrown.
            if (string.IsNullOrWhiteSpace(json))
            {
                return new FontFilePackItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message,
                };
            }

            try
            {
                // A JSON literal null deserializes to null, so a caller can get null back as well
                // as an error instance.
                return JsonConvert.DeserializeObject<FontFilePackItem>(json);
            }
            catch (Exception e)
            {
                return new FontFilePackItem
                {
                    Exception = true,
                    ExceptionMessage = e.Message,
                };
            }
        }
        #endregion
    }
}
