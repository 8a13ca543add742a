using Zendavia.Controls.Layout;
using LormeDor.Domain;
using Microsoft.Maui.Controls;

namespace Zendavia.Pages.Admins;

#pragma warning disable CS1591

public partial class AdminVersioningPage : CoreContentPage
{
}

#pragma warning restore CS1591
