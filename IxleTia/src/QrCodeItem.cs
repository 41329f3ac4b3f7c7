/*
 * A base entity that carries a QR code's plain text and a URL.
 */
namespace IxleTia
{
    /// <summary>
    /// 二维码
    /// </summary>
    public class QrCodeItem : iHawkAppLibrary.BaseDataEntity
    {
        public QrCodeItem():base()
        {

        }

        /// <summary>
        /// There is no bool-and-message constructor, so errors come in as a code and a message.
        /// </summary>
        public QrCodeItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {

        }

        /// <summary>
        /// 明文
        /// </summary>
        public string PlainText { get; set; }


        /// <summary>
        /// 二维码地址
        /// </summary>
        public string Url { get; set; }
    }
}
