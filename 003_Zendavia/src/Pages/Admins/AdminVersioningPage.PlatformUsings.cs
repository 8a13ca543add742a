using System.Net.Http;
using Refit;
using Zendavia.Controls;
using Zendavia.Controls.Layout;
using LormeDor.Core;
using LormeDor.Core.Data;
using Microsoft.Maui.Storage;
using Microsoft.Maui.Controls;
using Microsoft.Windows.AppLifecycle;

namespace Zendavia.Pages.Admins;

public partial class AdminVersioningPage : CoreContentPage
{
}
