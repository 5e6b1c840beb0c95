namespace pelbeVo
{
    /// <summary>
    /// A team member of the performance dashboard: tasks open and closed, and the score.
    /// </summary>
    public class FlowEmployeeData
    {
        public string Avatar { get; set; }

        public string Status { get; set; }

        public string Name { get; set; }

        public string Team { get; set; }

        public int Open { get; set; }

        public int Closed { get; set; }

        public double Score { get; set; }

        public string ScoreLabel { get; set; }
    }
}
