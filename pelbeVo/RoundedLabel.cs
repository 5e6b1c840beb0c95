using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// A label drawn as a rounded box; its Padding is the Label's own.
    /// </summary>
    public class RoundedLabel : Label
    {
    }
}
