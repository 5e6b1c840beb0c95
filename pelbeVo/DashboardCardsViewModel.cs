using System.Collections.Generic;

namespace pelbeVo
{
    /// <summary>
    /// The cards of the cards dashboard.
    /// </summary>
    public class DashboardCardsViewModel
    {
        public DashboardCardsViewModel()
        {
            SampleData.Load(this);
        }

        public List<NavigationItemData> Items { get; set; }
    }
}
