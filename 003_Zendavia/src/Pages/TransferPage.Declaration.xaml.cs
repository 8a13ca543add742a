using Zendavia.Controls.Layout;

namespace Zendavia.Pages;

public partial class TransferPage : CoreContentPage
{
}
