/*
 * Wraps a list of invoices in a base entity so that the list travels with the base entity's error
 * fields.
 */
using System.Collections.Generic;
using System.Data;

namespace IxleTia
{
    /// <summary>
    /// 请求开发票DTO
    /// </summary>
    public class InvoiceList : iHawkAppLibrary.BaseDataEntity
    {
        public InvoiceList() : base()
        {

        }

        public InvoiceList(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public InvoiceList(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {

        }

        public InvoiceList(IDataReader dataReader) : base(dataReader)
        {

        }

        /// <summary>
        /// Null until it is set or deserialized, because no empty list is created.
        /// </summary>
        public List<InvoiceItem> List
        {
            get;
            set;
        }
    }
}
