using System.Collections.Generic;

namespace pelbeVo
{
    /// <summary>
    /// A document's history, inbound entries on one side of the timeline and outbound on the other.
    /// </summary>
    public class DocumentTimelineViewModel
    {
        public DocumentTimelineViewModel()
        {
            SampleData.Load(this);
        }

        public List<DocumentTimelineItem> DocumentTimelineList { get; set; }
    }

    public class DocumentTimelineItem
    {
        public bool IsInbound { get; set; }

        public string Author { get; set; }

        public string When { get; set; }

        public string Title { get; set; }

        public string Icon { get; set; }
    }
}
