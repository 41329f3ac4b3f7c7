/*
 * A plain list of per-user OEM tag records with no error fields.
 */
using System.Collections.Generic;

namespace IxleTia
{
    public class MultiClientUserStatisticsList:List<MultiClientUserStatisticsItem>
    {
        public MultiClientUserStatisticsList() : base()
        {

        }

    }
}
