using System.Collections.Generic;

namespace pelbeVo
{
    /// <summary>
    /// The tiles of the multiple tiles dashboard; notification tiles show their item count.
    /// </summary>
    public class DashboardMultipleTilesViewModel
    {
        public DashboardMultipleTilesViewModel()
        {
            SampleData.Load(this);
        }

        public List<NavigationItemData> Items { get; set; }
    }
}
