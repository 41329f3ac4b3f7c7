/*
 * A plain list of UserCountStatisticsItem rows with no members of its own.
 */
using System.Collections.Generic;

namespace IxleTia
{
    public class UserCountStatisticsList : List<UserCountStatisticsItem>
    {
    }
}
