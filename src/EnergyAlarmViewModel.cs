/*
 * Response shapes: the buildings a user may query, and per-name sums for a current and an earlier
 * period.
 */
using System.Collections.Generic;

namespace EMS.DAL.ViewModels
{
    public class EnergyAlarmViewModel
    {
        public List<string> Builds;
        public List<EnergyCompareItem> Items;
    }

    public class EnergyCompareItem
    {
        public string Name;
        public decimal Value;
        public decimal CompareValue;
        public decimal? Rate;
    }
}
