/*
 * Records the tag data for one numbered part, namely an ETag, a CRC-64 string and a byte length;
 * instances are collected in TeamFontItem.PartTagList.
 */
#region

using iHawkAppLibrary;

#endregion

namespace IxleTia
{
    public class TeamFontPartTagItem : BaseDataEntity
    {
        /// <summary>
        /// Only this constructor fills all four values; the others leave strings null and numbers
        /// zero.
        /// </summary>
        public TeamFontPartTagItem(string eTag, int partNumber, string crc64, long length)
        {
            ETag = eTag;
            PartNumber = partNumber;
            Crc64 = crc64;
            Length = length;
        }

        public TeamFontPartTagItem()
        {
        }

        public TeamFontPartTagItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {
        }

        public TeamFontPartTagItem(string exceptionCode, string exceptionMessage)
            : base(exceptionCode, exceptionMessage)
        {
        }

        public string ETag { get; set; }
        public int PartNumber { get; set; }
        public string Crc64 { get; set; }
        public long Length { get; set; }
    }
}
