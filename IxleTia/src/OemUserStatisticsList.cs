/*
 * A plain list of OEM user statistics with no error fields of its own.
 */
using System.Collections.Generic;

namespace IxleTia
{
    public class OemUserStatisticsList : List<OemUserStatisticsItem>
    {
        public OemUserStatisticsList() : base()
        {

        }

    }
}
