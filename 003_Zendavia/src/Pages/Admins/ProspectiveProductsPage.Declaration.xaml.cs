using System.Runtime.CompilerServices;
using Zendavia.Controls.Layout;
using Zendavia.Models;

namespace Zendavia.Pages.Admins;

public partial class ProspectiveProductsPage : CoreContentPage
{

}
