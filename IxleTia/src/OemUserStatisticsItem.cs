/*
 * Holds user, registration and login counts for a date range given as two strings, and parses them
 * from JSON into an item or into an item flagged with the error.
 */
using Newtonsoft.Json;
using System;
using System.Data;

namespace IxleTia
{
    public class OemUserStatisticsItem : iHawkAppLibrary.BaseDataEntity
    {
        /// <summary>
        /// Only the parameterless and data-reader constructors exist, so error items are built by
        /// setting Exception directly, as GetEntityByJson does.
        /// </summary>
        public OemUserStatisticsItem() : base()
        {

        }

        public OemUserStatisticsItem(IDataReader dataReader) : base(dataReader)
        {

        }

        /// <summary>
        /// The counts are ints, so a missing key reads as 0, the same as a real zero.
        /// </summary>
        public int UserCount { get; set; }

        public int RegisterCount { get; set; }

        public int LoginCount { get; set; }

        public string DateStampBegin { get; set; }

        public string DateStampEnd { get; set; }


        /// <summary>
        /// 通过Json解析得到对象,如果失败则直接返回对象的Exception属性为true
        /// </summary>
        /// <param name="json">json字符串</param>
        /// <returns></returns>
        public static OemUserStatisticsItem GetEntityByJson(string json)
        {
            // Blank input never reaches the parser.
            if (string.IsNullOrWhiteSpace(json))
            {
                return new OemUserStatisticsItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException(nameof(json)).Message
                };
            }
            try
            {
                return JsonConvert.DeserializeObject<OemUserStatisticsItem>(json);
            }
            catch (Exception e)
            {
                return new OemUserStatisticsItem
                {
                    Exception = true,
                    ExceptionMessage = e.Message
                };
            }
        }
    }
}
