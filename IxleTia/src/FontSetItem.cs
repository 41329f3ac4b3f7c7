/*
 * Carries the name of a font set. It can be built empty, as an error carrier from a flag or a code
 * plus message, or from a data reader. GetEntityByJson parses it from JSON and reports blank text
 * or a parse failure through the Exception flag and ExceptionMessage instead of throwing.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;

namespace IxleTia
{
    public class FontSetItem : BaseDataEntity
    {
        #region Construct
        public FontSetItem()
        {
        }

        public FontSetItem(bool exception, string exceptionMessage)
            : base(exception, exceptionMessage)
        {

        }

        public FontSetItem(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {

        }

        public FontSetItem(IDataReader dataReader)
            :base(dataReader)
        {
        }
        #endregion

        #region Properties
        public string Name { get; set; }
        #endregion

        #region Public Methods
        public static FontSetItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new FontSetItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message,
                };
            }

            try
            {
                // A JSON literal null gives null rather than an instance.
                return JsonConvert.DeserializeObject<FontSetItem>(json);
            }
            catch (Exception e)
            {
                return new FontSetItem
                {
                    Exception = true,
                    ExceptionMessage = e.Message,
                };
            }
        }
        #endregion
    }
}
