/*
 * Answers energy comparison queries from CSV files under App_Data, reading the file again on every
 * call. The five public comparisons all go through Compare. They differ in the grouping column
 * (device or department), in whether one day or a whole calendar month is taken, and in how far
 * back the earlier period lies. The building lookup reads users.csv instead, matching column 0
 * against the user name and returning column 2.
 */
using EMS.DAL.ViewModels;
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace EMS.DAL.Services
{
    public class EnergyAlarmService
    {
        // energy.csv: BuildId,DeptName,DeviceName,Date,Value
        private const int Dept = 1, Device = 2;

        /// <summary>
        /// Items stays null in this model, and Builds is empty when no line names the user.
        /// </summary>
        public EnergyAlarmViewModel GetViewModelByUserName(string userName) => new EnergyAlarmViewModel { Builds = Read("users.csv").Where(u => u[0] == userName).Select(u => u[2]).Distinct().ToList() };

        public EnergyAlarmViewModel GetMomDayViewModel(string buildId, string date) => Compare(buildId, date, Device, false, day => day.AddDays(-1));

        public EnergyAlarmViewModel GetMomMonthViewModel(string buildId, string date) => Compare(buildId, date, Device, true, day => day.AddMonths(-1));

        public EnergyAlarmViewModel GetCompareMonthViewModel(string buildId, string date) => Compare(buildId, date, Device, true, day => day.AddYears(-1));

        public EnergyAlarmViewModel GetMomDeptMonthViewModel(string buildId, string date) => Compare(buildId, date, Dept, true, day => day.AddMonths(-1));

        public EnergyAlarmViewModel GetCompareDeptMonthViewModel(string buildId, string date) => Compare(buildId, date, Dept, true, day => day.AddYears(-1));

        // Sums the day or calendar month of date against the earlier period that back gives.
        private EnergyAlarmViewModel Compare(string buildId, string date, int column, bool wholeMonth, Func<DateTime, DateTime> back)
        {
            // For a month, start moves to the first of the month, so 2025-05-15 gives 2025-05-01
            // to 2025-06-01; for a day it gives 2025-05-15 to 2025-05-16.
            DateTime asked = ParseDate(date), start = wholeMonth ? asked.AddDays(1 - asked.Day) : asked;
            DateTime end = wholeMonth ? start.AddMonths(1) : start.AddDays(1);
            // Every row's date is parsed before filtering, so one bad date anywhere in the file
            // fails every query. Current works only because back moves earlier, putting
            // earlier-period rows before start. Rate is null when the earlier sum is 0; otherwise
            // 12 against 9 gives 0.3333.
            var items = from r in Read("energy.csv")
                        let day = ParseDate(r[3])
                        where r[0] == buildId && (day >= start && day < end || day >= back(start) && day < back(end))
                        group new { Current = day >= start, Value = decimal.Parse(r[4], CultureInfo.InvariantCulture) } by r[column] into g
                        orderby g.Key
                        let value = g.Sum(x => x.Current ? x.Value : 0)
                        let compareValue = g.Sum(x => x.Current ? 0 : x.Value)
                        select new EnergyCompareItem { Name = g.Key, Value = value, CompareValue = compareValue, Rate = compareValue == 0 ? (decimal?)null : Math.Round((value - compareValue) / compareValue, 4) };
            return new EnergyAlarmViewModel { Items = items.ToList() };
        }

        /// <summary>
        /// Throws FormatException for any text not exactly yyyy-MM-dd, and for impossible dates
        /// such as 2025-02-30.
        /// </summary>
        private static DateTime ParseDate(string date) => DateTime.ParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture);

        /// <summary>
        /// Skip(1) drops the header line; fields are split on every comma, so no field can contain
        /// one.
        /// </summary>
        private static string[][] Read(string file) => File.ReadLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", file)).Skip(1).Select(line => line.Split(',')).ToArray();
    }
}
