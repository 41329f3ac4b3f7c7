/*
 * A plain list of UserRegisterStatisticsItem rows with no members of its own.
 */
using System.Collections.Generic;

namespace IxleTia
{
    public class UserRegisterStatisticsList : List<UserRegisterStatisticsItem>
    {
    }
}
