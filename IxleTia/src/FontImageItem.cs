/*
 * Holds the settings of a font preview image (owner, product id, privacy flag, preview text,
 * colours and em size) together with its preview URL and a local file path. It can be built empty,
 * as an error carrier from a flag or a code plus message, or from a data reader. GetEntityByJson
 * reports blank or unparsable text through the Exception flag and message instead of throwing.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;

namespace IxleTia
{
    public class FontImageItem : BaseDataEntity
    {
        #region Construct
        public FontImageItem()
        {
        }

        public FontImageItem(bool exception, string exceptionMessage)
            : base(exception, exceptionMessage)
        {

        }

        public FontImageItem(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {

        }

        public FontImageItem(IDataReader dataReader)
            :base(dataReader)
        {
        }
        #endregion

        #region Properties
        public string UserGuid { get; set; }

        public string FontType { get; set; }

        public int ProductId { get; set; }

        public bool IsPrivate { get; set; }

        public string PreviewText { get; set; }

        public string BackColor { get; set; }

        public string ForeColor { get; set; }

        public float EmSize { get; set; }

        public string PreviewUrl { get; set; }

        /// <summary>
        /// This property is skipped by JSON in both directions, so a parsed instance always has it
        /// null and it is never written out; code must set it after parsing.
        /// </summary>
        [JsonIgnore]
        public string LocalFile { get; set; }
        #endregion

        #region Public Methods
        public static FontImageItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                // Only the flag and message are set here; the exception-code constructor is not
                // used for this error.
                return new FontImageItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message,
                };
            }

            try
            {
                // A JSON literal null yields null rather than an instance.
                return JsonConvert.DeserializeObject<FontImageItem>(json);
            }
            catch (Exception e)
            {
                return new FontImageItem
                {
                    Exception = true,
                    ExceptionMessage = e.Message,
                };
            }
        }
        #endregion
    }
}
