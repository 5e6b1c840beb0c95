/*
 * Builds the cells for the waiting-requests page's lists: each of six nested template classes
 * keeps a reference to the page and, when asked to load, calls one shared factory. That factory
 * wraps a new request item view in a ViewCell and pads it with a thickness looked up first in the
 * page's resources, then in the application's.
 */
using Xamarin.Forms;

namespace pelbeVo
{
    public partial class WaitingRequestsPage : ContentPage
    {
        /// <summary>
        /// One key serves both lookups, so a page-level entry overrides the application-wide one.
        /// </summary>
        private const string MainWrapperPaddingKey = "MainWrapperPadding";

        private Thickness GetMainWrapperPadding()
        {
            object value;
            if (Resources != null && Resources.TryGetValue(MainWrapperPaddingKey, out value))
            {
                return (Thickness)value;
            }
            // Reached when the page has no such entry; the application resources must then hold a
            // Thickness under this key, or the lookup or cast fails.
            return (Thickness)Application.Current.Resources[MainWrapperPaddingKey];
        }

        private static ViewCell CreateRequestCell(WaitingRequestsPage page)
        {
            // A fresh view per call, so cells never share a view.
            var item = new WatingRequestItemTemplate();
            item.Padding = page.GetMainWrapperPadding();
            return new ViewCell { View = item };
        }

        internal sealed class FirstListItemTemplate
        {
            /// <summary>
            /// Must be set before LoadDataTemplate runs, because the factory reads the page's
            /// resources through it.
            /// </summary>
            internal WaitingRequestsPage root;

            internal object LoadDataTemplate()
            {
                return CreateRequestCell(root);
            }
        }

        internal sealed class SecondListItemTemplate
        {
            internal WaitingRequestsPage root;

            internal object LoadDataTemplate()
            {
                return CreateRequestCell(root);
            }
        }

        internal sealed class ThirdListItemTemplate
        {
            internal WaitingRequestsPage root;

            internal object LoadDataTemplate()
            {
                return CreateRequestCell(root);
            }
        }

        internal sealed class FourthListItemTemplate
        {
            internal WaitingRequestsPage root;

            internal object LoadDataTemplate()
            {
                return CreateRequestCell(root);
            }
        }

        internal sealed class FifthListItemTemplate
        {
            internal WaitingRequestsPage root;

            internal object LoadDataTemplate()
            {
                return CreateRequestCell(root);
            }
        }

        internal sealed class SixthListItemTemplate
        {
            internal WaitingRequestsPage root;

            internal object LoadDataTemplate()
            {
                return CreateRequestCell(root);
            }
        }
    }
}
