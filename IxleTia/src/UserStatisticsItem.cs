/*
 * Holds overall register and login totals alongside their Lately7 counterparts. It parses them
 * from JSON, returning failures in the base error fields instead of throwing.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;

namespace IxleTia
{
    public class UserStatisticsItem : BaseDataEntity
    {
        public UserStatisticsItem()
        {
        }

        public UserStatisticsItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {
        }

        public UserStatisticsItem(IDataReader dataReader) : base(dataReader)
        {
        }

        public int RegisterCount { get; set; }
        /// <summary>
        /// The Lately7 values are stored, not derived; nothing here computes them from the totals.
        /// </summary>
        public int Lately7RegisterCount { get; set; }

        public int LoginCount { get; set; }
        public int Lately7LoginCount { get; set; }

        /// <summary>
        /// A null, empty or whitespace string gets an instance flagged with the argument-null
        /// message, and malformed JSON gets one with the parser's message.
        /// </summary>
        public static new UserStatisticsItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new UserStatisticsItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message
                };
            }
            try
            {
                return JsonConvert.DeserializeObject<UserStatisticsItem>(json);
            }
            catch (Exception ex)
            {
                return new UserStatisticsItem
                {
                    Exception = true,
                    ExceptionMessage = ex.Message
                };
            }
        }
    }
}
