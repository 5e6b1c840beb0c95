/*
 * Shows one article and its comments in a list whose rows carry translated More and Delete context
 * actions. The constructor builds the row template first, then sets the article as the page's
 * binding context. The menu handlers find their comment through the menu item's binding context,
 * which Xamarin.Forms sets to the row's item. Delete removes that comment from the article's own
 * Comments collection.
 */
using FFImageLoading.Forms;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using UXDivers.Grial;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ArticleDetailPage : ContentPage
    {
        public ArticleDetailPage(ArticleData article)
        {
            InitializeComponent();
            // Every row the list creates gets a new cell and new menu items from this template.
            Comments_List.ItemTemplate = CreateCommentItemTemplate();
            BindingContext = article;
        }

        void OnMore(object sender, EventArgs e)
        {
            DisplayAlert("More", ((Comments)((MenuItem)sender).BindingContext).Comment, "OK");
        }

        /// <summary>
        /// Removes the comment behind the pressed menu item from whichever article is currently
        /// bound to the page.
        /// </summary>
        void OnDelete(object sender, EventArgs e)
        {
            ((ArticleData)BindingContext).Comments.Remove((Comments)((MenuItem)sender).BindingContext);
        }

        void ItemTapped(Object sender, ItemTappedEventArgs e)
        {
            // Returns early when the tap carries no item.
            if (e.Item == null)
                return;

            Comments comment = Comments_List.SelectedItem as Comments;
            string Comment_ID = comment.ID.ToString();
            DisplayAlert("Tap", "Tapped " + comment.Comment, "OK");
        }

        DataTemplate CreateCommentItemTemplate()
        {
            return new DataTemplate(() =>
            {
                ViewCell cell = new ViewCell();

                MenuItem moreItem = new MenuItem();
                moreItem.Clicked += OnMore;
                TranslateExtension moreText = new TranslateExtension
                {
                    Key = "ButtonMore",
                    Mode = TranslateExtensionMode.Binding
                };
                // In Binding mode the extension yields a Binding rather than a string, and it is
                // called here without a service provider.
                moreItem.SetBinding(MenuItem.TextProperty, ((IMarkupExtension<Binding>)moreText).ProvideValue(null));
                cell.ContextActions.Add(moreItem);

                MenuItem deleteItem = new MenuItem();
                deleteItem.Clicked += OnDelete;
                TranslateExtension deleteText = new TranslateExtension
                {
                    Key = "ButtonDelete",
                    Mode = TranslateExtensionMode.Binding
                };
                deleteItem.SetBinding(MenuItem.TextProperty, ((IMarkupExtension<Binding>)deleteText).ProvideValue(null));
                // Marks Delete as a destructive action, which iOS shows in red.
                deleteItem.IsDestructive = true;
                cell.ContextActions.Add(deleteItem);

                ArticleCommentItemTemplate itemView = new ArticleCommentItemTemplate();
                // Pads each row's left and right edges by the iOS safe-area insets.
                itemView.SetValue(UXDivers.Grial.Effects.ApplyIOSSafeAreaAsPaddingProperty, IOSSafeArea.Left | IOSSafeArea.Right);
                cell.View = itemView;

                return cell;
            });
        }
    }
}
