/*
 * A plain list type for UserArrivalRateStatisticsItem rows that adds no members.
 */
using System.Collections.Generic;

namespace IxleTia
{
    public class UserArrivalRateStatisticsList : List<UserArrivalRateStatisticsItem>
    {
    }
}
