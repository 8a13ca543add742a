using System.Runtime.CompilerServices;
using Zendavia.Controls.Layout;
using Zendavia.Models;
using Zendavia.Support;

namespace Zendavia.Pages.Admins;

public partial class ProspectiveProductsPage : CoreContentPage
{

}
