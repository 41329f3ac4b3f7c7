/*
 * Pairs a group name with a count and parses it from JSON, returning a flagged instance for blank
 * or invalid input.
 */
using System;
using Newtonsoft.Json;
using iHawkAppLibrary;

namespace IxleTia
{
    public class UserGroupStatisticsItem : BaseDataEntity
    {
        public string Name { get; set; }
        public int Count { get; set; }

        /// <summary>
        /// Exception messages from the parser are copied unchanged, so their text depends on which
        /// Json.NET error was raised.
        /// </summary>
        public static new UserGroupStatisticsItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new UserGroupStatisticsItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message
                };
            }
            try
            {
                return JsonConvert.DeserializeObject<UserGroupStatisticsItem>(json);
            }
            catch (Exception ex)
            {
                return new UserGroupStatisticsItem
                {
                    Exception = true,
                    ExceptionMessage = ex.Message
                };
            }
        }
    }
}
