namespace Zendavia.Pages.Admins;


using Common.Controls;
using Controls.Layout;
using Common.Services.Navigation;
using Common.ViewModels.Admins;

using Models.Admins;

using ViewModels.Admin;

using Microsoft.Extensions.Logging;
using Microsoft.Maui.Controls.Shapes;

using Views.Templates.Menus;

using ViewModels;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AdminProductBuildPage : CoreContentPage
{
	public static readonly BindableProperty BuildIdProperty = BindableProperty.Create(nameof(BuildId),
		typeof(long), typeof(AdminProductBuildPage), null);

	public long BuildId
	{
		get => (long) GetValue(BuildIdProperty);
		set => SetValue(BuildIdProperty, value);
	}

	public long? ExternalGameSourceId
	{
		get => ExternalGameSources.SelectedItems.FirstOrDefault()?.Id;
		set { if (value != null) ExternalGameSources.SelectedItems = [ value.Value ]; }
	}

	public AdminProductBuildPage()
	{
		ContentLoading += OnLoaded;
		InitializeComponent();
		BindingContext = new ViewModelSet<AdminProductBuildViewModel>(this);
#if WINDOWS
		var cvmHandler = new CustomViewModelHandler((drawer, args) =>
		{
			return false;
		});
		CustomViewModels.Add(cvmHandler);
		CustomViewModelDrawer.Handler = cvmHandler;
#endif
	}

	private async Task OnLoaded(object? sender, ContentLoadedEventArgs? args)
	{
		await ((AdminProductBuildViewModel)BindingContext).LoadByIdAsync(BuildId);
	}

	private   void OnTooltipPopup(object? sender, EventArgs args)
	{
		if (sender is IContextFlyoutElement { ContextFlyout: FlyoutBase } view)
			view.ShowContextFlyout();
	}
}
