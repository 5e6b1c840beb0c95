using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// The about page: the app's version and copyright; the privacy policy tap opens its page.
    /// </summary>
    public class AboutUsViewModel
    {
        public AboutUsViewModel(INavigation navigation)
        {
            PrivacyPolicyTapCommand = new Command(async () => await navigation.PushAsync(new PrivacyPolicyPage()));
        }

        public string Version => "Version " + typeof(App).Assembly.GetName().Version.ToString(2);

        public string CopyRigth => "© " + DateTime.Now.Year + " pelbeVo";

        public ICommand PrivacyPolicyTapCommand { get; }
    }
}
