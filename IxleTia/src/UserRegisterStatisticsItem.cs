/*
 * Holds registration counts for one date range, split into Win and Mac and into Oem and NonOem,
 * plus a page count. It builds itself from JSON without throwing.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;

namespace IxleTia
{
    public class UserRegisterStatisticsItem : BaseDataEntity
    {
        public UserRegisterStatisticsItem()
        {
        }

        public UserRegisterStatisticsItem(IDataReader dataReader) : base(dataReader)
        {
        }

        /// <summary>
        /// All counts are independent ints; the class never sums or checks them.
        /// </summary>
        public int TotalCount { get; set; }
        public int WinCount { get; set; }
        public int MacCount { get; set; }
        public int PageCount { get; set; }

        public int NonOemCount { get; set; }
        public int NonOemWinCount { get; set; }
        public int NonOemMacCount { get; set; }

        public int OemCount { get; set; }
        public int OemWinCount { get; set; }
        public int OemMacCount { get; set; }

        /// <summary>
        /// The range stamps stay strings and are not validated.
        /// </summary>
        public string DateStampBegin { get; set; }
        public string DateStampEnd { get; set; }

        /// <summary>
        /// Hides the base method. Blank or whitespace text and deserialization errors both come
        /// back as a new instance with Exception set, so the caller checks that flag.
        /// </summary>
        public static new UserRegisterStatisticsItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new UserRegisterStatisticsItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message
                };
            }
            try
            {
                return JsonConvert.DeserializeObject<UserRegisterStatisticsItem>(json);
            }
            catch (Exception ex)
            {
                return new UserRegisterStatisticsItem
                {
                    Exception = true,
                    ExceptionMessage = ex.Message
                };
            }
        }
    }
}
