using System;
using UXDivers.Grial;
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// A catalog entry: a translated name, the theme icon and the page it opens.
    /// </summary>
    public class Sample : ObservableObject
    {
        readonly string _nameKey;
        readonly Func<Page> _createPage;
        readonly Func<string> _waitingRequestCount;
        ImageSource _imageIcon;

        public Sample(string nameKey, Func<Page> createPage, string imageIconKey = null, bool isModal = false, string icon = null, Func<string> waitingRequestCount = null)
        {
            _nameKey = nameKey;
            _createPage = createPage;
            ImageIconKey = imageIconKey;
            IsModal = isModal;
            Icon = icon;
            _waitingRequestCount = waitingRequestCount;
        }

        public string Name => Translator.Current[_nameKey];

        public string Description { get; set; }

        /// <summary>
        /// The glyph of a category tile.
        /// </summary>
        public string Icon { get; }

        public string ImageIconKey { get; }

        public ImageSource ImageIcon
        {
            get => _imageIcon;
            set => SetProperty(ref _imageIcon, value);
        }

        public bool IsModal { get; }

        /// <summary>
        /// Where set, the sample is listed only while it returns true.
        /// </summary>
        public Func<bool> IsAvailable { get; set; }

        public string WaitingRequestCount => _waitingRequestCount?.Invoke();

        public Page CreatePage() => _createPage();

        /// <summary>
        /// Reads the icon of the current theme and the name in the current language again.
        /// </summary>
        public void Refresh()
        {
            ImageIcon = ImageIconKey == null ? null : ResourceHelper.FindResource<FileImageSource>(ImageIconKey);
            OnPropertyChanged(nameof(Name));
        }
    }
}
