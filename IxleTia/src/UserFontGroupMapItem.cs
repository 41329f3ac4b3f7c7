/*
 * Maps one user guid to a FontList and parses it from JSON without throwing.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;
namespace IxleTia
{
    public class UserFontGroupMapItem : BaseDataEntity
    {
        public UserFontGroupMapItem()
        {
        }

        public UserFontGroupMapItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {
        }

        /// <summary>
        /// Passes the reader to the base constructor; this type maps no columns itself.
        /// </summary>
        public UserFontGroupMapItem(IDataReader dataReader) : base(dataReader)
        {
        }

        public string UserGuid { get; set; }
        public FontList FontList { get; set; }

        /// <summary>
        /// Both failure branches return a fresh instance whose Exception flag is true and whose
        /// UserGuid and FontList are null, so callers must check the flag before reading them.
        /// </summary>
        public static new UserFontGroupMapItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new UserFontGroupMapItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message
                };
            }
            try
            {
                return JsonConvert.DeserializeObject<UserFontGroupMapItem>(json);
            }
            catch (Exception ex)
            {
                return new UserFontGroupMapItem
                {
                    Exception = true,
                    ExceptionMessage = ex.Message
                };
            }
        }
    }
}
