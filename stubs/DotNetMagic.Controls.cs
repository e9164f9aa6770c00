// Stand-in for the Crownwood.DotNetMagic controls library's TabPage: a page of a tab control, which
// the console's tab control (ConsoleTabControl) shows and selects.
namespace Crownwood.DotNetMagic.Controls
{
    public class TabPage : System.Windows.Forms.TabPage
    {
    }
}
