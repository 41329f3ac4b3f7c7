/*
 * Ties a user guid to a FontList and reads that pair from JSON, returning errors as flagged
 * instances instead of exceptions.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;
namespace IxleTia
{
    /// <summary>
    /// It has no exception-code constructor, only the flag-and-message one.
    /// </summary>
    public class UserFontFavoriteMapItem : BaseDataEntity
    {
        public UserFontFavoriteMapItem()
        {
        }

        public UserFontFavoriteMapItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {
        }

        public UserFontFavoriteMapItem(IDataReader dataReader) : base(dataReader)
        {
        }

        public string UserGuid { get; set; }
        /// <summary>
        /// Stays null when the JSON has no FontList field.
        /// </summary>
        public FontList FontList { get; set; }

        /// <summary>
        /// Whitespace-only text counts as blank and gets the argument-null message; malformed JSON
        /// gets the parser's message.
        /// </summary>
        public static new UserFontFavoriteMapItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new UserFontFavoriteMapItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message
                };
            }
            try
            {
                return JsonConvert.DeserializeObject<UserFontFavoriteMapItem>(json);
            }
            catch (Exception ex)
            {
                return new UserFontFavoriteMapItem
                {
                    Exception = true,
                    ExceptionMessage = ex.Message
                };
            }
        }
    }
}
