/*
 * A plain list of search-statistics items that adds no members.
 */
using System.Collections.Generic;

namespace IxleTia
{
    public class FontSearchStatisticsList  : List<FontSearchStatisticsItem>
    {
        #region Construct
        public FontSearchStatisticsList()
        {
        }
        #endregion
    }
}
