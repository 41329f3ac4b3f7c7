/*
 * Pairs a product name with a count and builds instances from JSON. Blank or broken input is
 * reported through the base error fields rather than by throwing.
 */
using System;
using Newtonsoft.Json;
using iHawkAppLibrary;

namespace IxleTia
{
    /// <summary>
    /// Only the implicit parameterless constructor exists, so error instances are made with object
    /// initializers.
    /// </summary>
    public class UserFavoritesStatisticsItem : BaseDataEntity
    {
        public string ProductName { get; set; }
        public int Count { get; set; }

        public static new UserFavoritesStatisticsItem GetEntityByJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return new UserFavoritesStatisticsItem
                {
                    Exception = true,
                    ExceptionMessage = new ArgumentNullException("json").Message
                };
            }
            try
            {
                return JsonConvert.DeserializeObject<UserFavoritesStatisticsItem>(json);
            }
            catch (Exception ex)
            {
                return new UserFavoritesStatisticsItem
                {
                    Exception = true,
                    ExceptionMessage = ex.Message
                };
            }
        }
    }
}
