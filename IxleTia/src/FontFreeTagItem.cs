/*
 * Carries a single title for a free tag, built from a data reader through the base class or parsed
 * from JSON. The JSON parser turns blank text, and any exception thrown while deserializing, into
 * an instance with Exception set and ExceptionMessage filled, rather than letting the error
 * escape.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;

namespace IxleTia
{
    public class FontFreeTagItem : BaseDataEntity
    {
        #region Construct
        public FontFreeTagItem()
        {
        }

        public FontFreeTagItem(bool exception, string exceptionMessage)
            : base(exception, exceptionMessage)
        {

        }

        public FontFreeTagItem(IDataReader dataReader)
            :base(dataReader)
        {
        }
        #endregion

        #region Properties
        public string Title { get; set; }
        #endregion

        #region Public Methods
        public static FontFreeTagItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new FontFreeTagItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message,
                };
            }

            try
            {
                // Newtonsoft maps the JSON literal null to a null result, so callers can receive
                // null here too.
                return JsonConvert.DeserializeObject<FontFreeTagItem>(json);
            }
            catch (Exception e)
            {
                return new FontFreeTagItem
                {
                    Exception = true,
                    ExceptionMessage = e.Message,
                };
            }
        }
        #endregion
    }
}
