/*
 * Holds one region and its dialling prefix as strings, and every constructor only forwards its
 * arguments to the base entity: nothing, an error flag or code with a message, or a data reader.
 */
using System.Data;

namespace IxleTia
{
    /// <summary>
    /// Pairs a region with its dialling prefix, both held as strings.
    /// </summary>
    public class PhoneNumberPrefixItem:iHawkAppLibrary.BaseDataEntity
    {
        #region Construct

        public PhoneNumberPrefixItem() : base()
        {

        }

        public PhoneNumberPrefixItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public PhoneNumberPrefixItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {

        }

        /// <summary>
        /// This body sets neither Region nor Prefix itself.
        /// </summary>
        public PhoneNumberPrefixItem(IDataReader dataReader) : base(dataReader)
        {

        }

        #endregion

        public string Region { get; set; }

        public string Prefix { get; set; }

    }
}
