// The start through MainActivity as AndroidHost does it, and pelbeVo.Droid's device services.
using System.IO;
using System.Linq;
using AndroidHost;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace pelbeVo.Tests
{
    /// <summary>
    /// The assembly attribute above runs tests one at a time. All of these classes share
    /// Application.Current, App.Employee and the account variable.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void AppShowsTheMainMenuAfterTheSplash()
        {
            Host.Start();
            Assert.True(Host.WaitFor(() => ((FlyoutPage)Application.Current.MainPage).Flyout is MainMenuPage));
            // Once the flyout shows the main menu, the splash animation must report that it has
            // finished.
            Assert.True(App.IsAnimationFinished);
        }

        [Fact]
        public void SavedFileIsWrittenAndHandedToTheHost()
        {
            Host.Start();
            var bytes = new byte[] { 1, 2, 3 };
            // SaveFiles returns the path it wrote to, so the bytes can be read back from that
            // path.
            var path = DependencyService.Get<ISaveFile>().SaveFiles("a.pdf", bytes);
            Assert.Equal(bytes, File.ReadAllBytes(path));
            // The launcher's last opened file must carry the PDF type matching the ".pdf" name.
            Assert.Equal("application/pdf", Launcher.Opened.Last().File.ContentType);
        }

        [Fact]
        public void DeviceIdComesFromTheSettingsStore()
        {
            Host.Start();
            var id = DependencyService.Get<IGenerateUniqueID>().GetIdentifier();
            Assert.False(string.IsNullOrEmpty(id));
            // A second call must return the same identifier.
            Assert.Equal(id, DependencyService.Get<IGenerateUniqueID>().GetIdentifier());
        }
    }
}
