using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// The commands of a walkthrough's steps, run by the walkthrough page's own Close and MoveNext.
    /// </summary>
    public class WalkthroughViewModel
    {
        public WalkthroughViewModel(Action close, Action moveNext)
        {
            CloseCommand = new Command(close);
            MoveNextCommand = new Command(moveNext);
        }

        public ICommand CloseCommand { get; }

        public ICommand MoveNextCommand { get; }
    }
}
