/*
 * Backs a Xamarin.Forms view whose XAML layout is compiled at build time.
 */
using Xamarin.Forms.Xaml;
namespace pelbeVo{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OutgoingMessageItemTemplate:Xamarin.Forms.ContentView{

	/// <summary>
	/// Construction loads the XAML-defined layout into the view.
	/// </summary>
	public OutgoingMessageItemTemplate () => InitializeComponent ();
    }
}
