using System.Collections.Generic;

namespace pelbeVo
{
    /// <summary>
    /// The title and the actions of the custom action sheet.
    /// </summary>
    public class CustomActionSheetViewModel
    {
        public CustomActionSheetViewModel()
        {
            SampleData.Load(this);
        }

        public string Title { get; set; }

        public List<ActionItem> Actions { get; set; }

        public class ActionItem
        {
            public string Icon { get; set; }

            public string Label { get; set; }
        }
    }
}
