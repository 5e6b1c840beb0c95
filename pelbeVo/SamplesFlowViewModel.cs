/*
 * Builds the sample list for one flow from SamplesCatalog.Flows, keeping only the samples whose
 * IsAvailable check is missing or returns true.
 */
using Xamarin.Forms;

namespace pelbeVo
{
    public class SamplesFlowViewModel : SampleListViewModelBase
    {
        public SamplesFlowViewModel(INavigation navigation, FlowType flowType) : base(navigation)
        {
            FlowType = flowType;
            var flow = SamplesCatalog.Flows[flowType];
            Title = flow.Name;
            Icon = flow.Icon;
            // A sample with a null IsAvailable is always kept; its check is not called.
            Samples = flow.Samples.FindAll(sample => sample.IsAvailable == null || sample.IsAvailable());
        }

        public FlowType FlowType { get; }
    }
}
