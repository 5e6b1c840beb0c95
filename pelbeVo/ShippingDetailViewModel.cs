using System.Collections.Generic;
using System.Linq;

namespace pelbeVo
{
    /// <summary>
    /// The shipments, all of them and by state: in transit until their progress is complete.
    /// </summary>
    public class ShippingDetailViewModel
    {
        public ShippingDetailViewModel()
        {
            SampleData.Load(this);
        }

        public List<Shipment> All { get; set; }

        public List<Shipment> InTransit => All.Where(s => s.Progress < 1).ToList();

        public List<Shipment> Closed => All.Where(s => s.Progress >= 1).ToList();

        public class Shipment
        {
            public string Id { get; set; }

            public double Progress { get; set; }

            public string Time { get; set; }

            public double Weight { get; set; }

            public double Price { get; set; }
        }
    }
}
