/*
 * Carries one invoice request or result: buyer details, amount and note, and the invoice
 * identifiers, timestamp, message and link, all held as strings.
 */
using Newtonsoft.Json;
using System.Data;

namespace IxleTia
{
    /// <summary>
    /// 请求开发票DTO
    /// </summary>
    public class InvoiceItem : iHawkAppLibrary.BaseDataEntity
    {
        /// <summary>
        /// The constructors only forward to the base entity.
        /// </summary>
        public InvoiceItem() : base()
        {

        }

        public InvoiceItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public InvoiceItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {

        }

        public InvoiceItem(IDataReader dataReader) : base(dataReader)
        {

        }

        public string BuyerName { get; set; }

        public string BuyerTaxNum { get; set; }

        /// <summary>
        /// Held as a string, so it is not checked as a number here.
        /// </summary>
        public string Amount { get; set; }

        public string NoteMsg { get; set; }

        public string InvoiceSerialNumber { get; set; }

        public string InvoiceOrderNumber { get; set; }

        public string InvoiceCode { get; set; }

        public string InvoiceNum { get; set; }

        /// <summary>
        /// A timestamp kept as text and not parsed here.
        /// </summary>
        public string InvoiceTimeStamp { get; set; }

        public string InvoiceMsg { get; set; }

        public string Url { get; set; }
    }
}
