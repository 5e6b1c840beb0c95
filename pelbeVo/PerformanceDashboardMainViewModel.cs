/*
 * Holds a performance dashboard filled from its JSON sample data. Data maps each period name to
 * its series, maximum and metrics, and TeamMembers lists the team. The constructor selects the
 * first period. Each later change to SelectedPeriod raises changes for SelectedPeriodData and
 * Metrics, which read Data again on each get.
 */
using System.Collections.Generic;
using System.Linq;

namespace pelbeVo
{
    /// <summary>
    /// The performance dashboard: the chart and metrics of the selected period, and the team.
    /// </summary>
    public class PerformanceDashboardMainViewModel : ObservableObject
    {
        string _selectedPeriod;

        public PerformanceDashboardMainViewModel()
        {
            SampleData.Load(this);
            // Throws if the loaded data has no periods, because Periods is then empty.
            SelectedPeriod = Periods[0];
        }

        /// <summary>
        /// Each period's chart and metrics, by the period's name.
        /// </summary>
        public Dictionary<string, PerformancePeriodData> Data { get; set; }

        public List<FlowEmployeeData> TeamMembers { get; set; }

        /// <summary>
        /// Builds a new list from the keys on each read.
        /// </summary>
        public List<string> Periods => Data.Keys.ToList();

        public string SelectedPeriod
        {
            get => _selectedPeriod;
            set
            {
                // Null is ignored and keeps the current period. The two dependents are raised only
                // when SetProperty reports an actual change.
                if (value != null && SetProperty(ref _selectedPeriod, value))
                {
                    OnPropertyChanged(nameof(SelectedPeriodData));
                    OnPropertyChanged(nameof(Metrics));
                }
            }
        }

        public PerformancePeriodData SelectedPeriodData => Data[SelectedPeriod];

        public List<PerformanceMetric> Metrics => SelectedPeriodData.Metrics;
    }

    public class PerformancePeriodData
    {
        public List<double> Series { get; set; }

        public double MaxValue { get; set; }

        public List<PerformanceMetric> Metrics { get; set; }
    }

    public class PerformanceMetric
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public double ValueDifference { get; set; }
    }
}
