/*
 * Holds user counts for one date range, split into Win and Mac and into Oem and NonOem. It parses
 * itself from JSON without throwing.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;

namespace IxleTia
{
    public class UserCountStatisticsItem : BaseDataEntity
    {
        public UserCountStatisticsItem()
        {
        }

        public UserCountStatisticsItem(IDataReader dataReader) : base(dataReader)
        {
        }

        /// <summary>
        /// Nothing here checks that the parts add up; for example, WinCount plus MacCount is not
        /// forced to equal TotalCount.
        /// </summary>
        public int TotalCount { get; set; }
        public int WinCount { get; set; }
        public int MacCount { get; set; }

        public int NonOemCount { get; set; }
        public int NonOemWinCount { get; set; }
        public int NonOemMacCount { get; set; }

        public int OemCount { get; set; }
        public int OemWinCount { get; set; }
        public int OemMacCount { get; set; }

        /// <summary>
        /// The range ends are strings and are never parsed here.
        /// </summary>
        public string DateStampBegin { get; set; }
        public string DateStampEnd { get; set; }

        /// <summary>
        /// Hides the base method and returns a flagged instance for blank or unparsable text, so
        /// callers test Exception instead of catching an exception.
        /// </summary>
        public static new UserCountStatisticsItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new UserCountStatisticsItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message
                };
            }
            try
            {
                return JsonConvert.DeserializeObject<UserCountStatisticsItem>(json);
            }
            catch (Exception ex)
            {
                return new UserCountStatisticsItem
                {
                    Exception = true,
                    ExceptionMessage = ex.Message
                };
            }
        }
    }
}
