/*
 * Supplies the article page's item templates; each expression-bodied property returns a new
 * DataTemplate on every read.
 */
using Lottie.Forms;
using UXDivers.Grial;
using Xamanimation;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ParallaxHeaderArticlePage : ContentPage
	{
		private DataTemplate GalleryItemTemplate =>
			new DataTemplate(() => new FullHeaderArticleGalleryItemTemplate());

		private DataTemplate CardItemTemplate =>
			new DataTemplate(() => new FullHeaderArticleCardItemTemplate());

		/// <summary>
		/// Wraps the comment view in a ViewCell, reading MainWrapperPadding from application
		/// resources per created cell, so that key must exist.
		/// </summary>
		private DataTemplate CommentItemTemplate =>
			new DataTemplate(() => new ViewCell
			{
				View = new ArticleCommentVariantItemTemplate
				{
					Padding = (Thickness)Application.Current.Resources["MainWrapperPadding"]
				}
			});
	}
}
