/*
 * Gives the partial AISearchPage a parameterless constructor that adds no setup of its own.
 */
using CommunityToolkit.Maui.Alerts;
using Zendavia.Controls;
using Zendavia.Controls.Layout;
using Zendavia.Models.PageInformation;
using Zendavia.ViewModels.Gamers;

namespace Zendavia.Pages.Gamers;

public partial class AISearchPage : CoreContentPage, IPageWithInformation
{
	/// <summary>
	/// Only the implicit base CoreContentPage constructor runs.
	/// </summary>
	public AISearchPage()
	{
	}
}
