/*
 * Holds the task browser's data, which the constructor fills through SampleData.Load. This is a
 * date string and two lists of TaskProjectData, each with a name, a completed count, a
 * remaining-tasks text and an activity series.
 */
using System.Collections.Generic;

namespace pelbeVo
{
    /// <summary>
    /// The agenda's date and its workspaces and projects.
    /// </summary>
    public class TaskBrowserViewModel
    {
        public TaskBrowserViewModel()
        {
            SampleData.Load(this);
        }

        public string Date { get; set; }

        public List<TaskProjectData> Workspaces { get; set; }

        public List<TaskProjectData> Projects { get; set; }
    }

    public class TaskProjectData
    {
        public string Name { get; set; }

        public int Completed { get; set; }

        public string RemainingTasks { get; set; }

        public List<double> Activity { get; set; }
    }
}
