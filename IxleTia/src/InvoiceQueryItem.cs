/*
 * Holds the filter for an invoice search: lists of buyer names and of invoice serial numbers,
 * codes and numbers, plus a date range given as two strings.
 */
using System.Collections.Generic;
using System.Data;

namespace IxleTia
{
    /// <summary>
    /// 企业发票查询
    /// </summary>
    public class InvoiceQueryItem:iHawkAppLibrary.BaseDataEntity
    {
        /// <summary>
        /// The constructors only forward to the base entity.
        /// </summary>
        public InvoiceQueryItem() : base()
        {

        }

        public InvoiceQueryItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public InvoiceQueryItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {

        }

        public InvoiceQueryItem(IDataReader dataReader) : base(dataReader)
        {

        }

        /// <summary>
        /// 用户名列表
        /// </summary>
        public List<string> BuyerNameList
        {
            // Each filter list is null unless set, because no empty list is created.
            get;
            set;
        }

        /// <summary>
        /// 发票流水号列表
        /// </summary>
        public List<string> InvoiceSerialNumberList
        {
            get;
            set;
        }

        /// <summary>
        /// 发票代码列表
        /// </summary>
        public List<string> InvoiceCodeList
        {
            get;
            set;
        }

        /// <summary>
        /// 发票编号列表
        /// </summary>
        public List<string> InvoiceNumList
        {
            get;
            set;
        }

        /// <summary>
        /// 起始日期
        /// </summary>
        public string InvoiceDateStampFrom
        {
            // The range bounds are kept as text, and nothing here checks their format or that the
            // start comes before the end.
            get;
            set;
        }

        /// <summary>
        /// 截止日期
        /// </summary>
        public string InvoiceDateStampTo
        {
            get;
            set;
        }

    }
}
