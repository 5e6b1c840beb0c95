/*
 * Holds a task overview that the constructor fills through SampleData.Load. It has a period label,
 * three TaskTotalData entries (each a title, a total count and an evolution series) and a
 * TaskPersonData list giving each person's avatar, name, division, evolution series and a change
 * value.
 */
using System.Collections.Generic;

namespace pelbeVo
{
    /// <summary>
    /// The period's task totals (urgent, maintenance, closed) and each person's evolution.
    /// </summary>
    public class TaskOverviewViewModel
    {
        public TaskOverviewViewModel()
        {
            SampleData.Load(this);
        }

        public string Period { get; set; }

        public TaskTotalData Urgent { get; set; }

        public TaskTotalData Maintenance { get; set; }

        public TaskTotalData Closed { get; set; }

        public List<TaskPersonData> People { get; set; }
    }

    public class TaskTotalData
    {
        public string Title { get; set; }

        public int Total { get; set; }

        public List<double> Evolution { get; set; }
    }

    public class TaskPersonData
    {
        public string Avatar { get; set; }

        public string Name { get; set; }

        public string Division { get; set; }

        public List<double> Evolution { get; set; }

        public double Change { get; set; }
    }
}
