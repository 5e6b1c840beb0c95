/*
 * Code-behind for the chat message item template; its constructor only calls InitializeComponent
 * to build the XAML-defined layout.
 */
namespace pelbeVo
{
    public partial class ChatLeftMessageItemTemplate
    {
        public ChatLeftMessageItemTemplate()
        {
            InitializeComponent();
        }
    }
}
