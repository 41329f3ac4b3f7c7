/*
 * Wraps a list of font items together with tag ids and a search key, so one JSON document can
 * carry a font list and the filter that goes with it. It can be built empty, as an error carrier,
 * or from a data reader. GetEntityByJson parses it and maps blank input or parser exceptions to an
 * instance flagged through Exception and ExceptionMessage.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;

namespace IxleTia
{
    public class FontListEx : BaseDataEntity
    {
        #region Construct
        public FontListEx()
        {
        }

        public FontListEx(bool exception, string exceptionMessage)
            : base(exception, exceptionMessage)
        {

        }

        public FontListEx(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {

        }

        public FontListEx(IDataReader dataReader)
            :base(dataReader)
        {
        }
        #endregion

        #region Properties
        public List<int> FontTagIdList { get; set; }

        public string SearchKey { get; set; }

        /// <summary>
        /// Stays null after the default constructor; only deserialization or calling code fills it.
        /// </summary>
        public List<FontItem> List { get; set; }
        #endregion

        #region Public Methods
        public static FontListEx GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new FontListEx
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message,
                };
            }

            try
            {
                // A JSON literal null gives null, not an error instance.
                return JsonConvert.DeserializeObject<FontListEx>(json);
            }
            catch (Exception e)
            {
                return new FontListEx
                {
                    Exception = true,
                    ExceptionMessage = e.Message,
                };
            }
        }
        #endregion
    }
}
