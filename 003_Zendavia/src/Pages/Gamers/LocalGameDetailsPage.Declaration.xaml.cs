using Zendavia.Controls.Layout;
using SimpleToolkit.SimpleShell;
namespace Zendavia.Pages.Gamers;
public partial class LocalGameDetailsPage : CoreContentPage {
}
