using System.Linq;
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// A walkthrough: its steps side by side; MoveNext shows the next step, or closes after the last.
    /// </summary>
    public class WalkthroughBasePage : CarouselPage
    {
        WalkthroughBaseStepItemTemplate _shownStep;

        public void MoveNext()
        {
            var index = Children.IndexOf(CurrentPage);
            if (index < Children.Count - 1)
            {
                CurrentPage = Children[index + 1];
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Goes back to the page that pushed it, or closes the modal it was opened in.
        /// </summary>
        public async void Close()
        {
            if (Navigation.NavigationStack.Count > 1 && Navigation.NavigationStack.Last() == this)
            {
                await Navigation.PopAsync();
            }
            else
            {
                await Navigation.PopModalAsync();
            }
        }

        protected override void OnChildAdded(Element child)
        {
            base.OnChildAdded(child);
            (child as WalkthroughBaseStepItemTemplate)?.OnItemInitialized();
        }

        protected override void OnCurrentPageChanged()
        {
            base.OnCurrentPageChanged();
            _shownStep?.OnItemDisappearing();
            _shownStep = CurrentPage as WalkthroughBaseStepItemTemplate;
            _shownStep?.OnItemAppearing();
        }
    }
}
