/*
 * A plain list of UserLoginStatisticsItem rows with no members of its own.
 */
using System.Collections.Generic;

namespace IxleTia
{
    public class UserLoginStatisticsList : List<UserLoginStatisticsItem>
    {
    }
}
