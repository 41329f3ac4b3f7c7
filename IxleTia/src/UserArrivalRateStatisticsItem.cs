/*
 * Holds user arrival figures for one date range: a base user count and, for each of the Next1,
 * Next3, Next7 and Next30 groups, a rate and a count. JSON parsing returns failures as flagged
 * instances instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;

namespace IxleTia
{
    public class UserArrivalRateStatisticsItem : BaseDataEntity
    {
        public UserArrivalRateStatisticsItem()
        {
        }

        public UserArrivalRateStatisticsItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {
        }

        public UserArrivalRateStatisticsItem(IDataReader dataReader) : base(dataReader)
        {
        }

        public int UserCount { get; set; }
        /// <summary>
        /// The guid lists carry JsonIgnore, so JSON output holds only counts and rates, and objects
        /// built by GetEntityByJson have all five lists null.
        /// </summary>
        [JsonIgnore]
        public List<string> UserGuidList { get; set; }
        /// <summary>
        /// The rate is a float and the count an int; nothing here links the two, so whoever fills
        /// the object must keep them consistent.
        /// </summary>
        public float Next1ArrivalRate { get; set; }
        public int Next1ArrivalCount { get; set; }
        [JsonIgnore]
        public List<string> Next1UserGuidList { get; set; }
        public float Next3ArrivalRate { get; set; }
        public int Next3ArrivalCount { get; set; }
        [JsonIgnore]
        public List<string> Next3UserGuidList { get; set; }
        public float Next7ArrivalRate { get; set; }
        public int Next7ArrivalCount { get; set; }
        [JsonIgnore]
        public List<string> Next7UserGuidList { get; set; }
        public float Next30ArrivalRate { get; set; }
        public int Next30ArrivalCount { get; set; }
        [JsonIgnore]
        public List<string> Next30UserGuidList { get; set; }
        public string DateStampBegin { get; set; }
        public string DateStampEnd { get; set; }

        /// <summary>
        /// Returns an error-flagged instance on blank input or a parse failure instead of throwing.
        /// Because the lists are ignored, a parsed object never carries them.
        /// </summary>
        public static new UserArrivalRateStatisticsItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new UserArrivalRateStatisticsItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message
                };
            }
            try
            {
                return JsonConvert.DeserializeObject<UserArrivalRateStatisticsItem>(json);
            }
            catch (Exception ex)
            {
                return new UserArrivalRateStatisticsItem
                {
                    Exception = true,
                    ExceptionMessage = ex.Message
                };
            }
        }
    }
}
