/*
 * Tracks which of three settings sections is shown. Primary, General and ProfileImage are true for
 * CurrentIndex 0, 1 and 2, and each is re-notified whenever the index changes.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Zendavia.Enums;
using Zendavia.Models;
using Zendavia.Mvvm;
using Zendavia.Services;
using Zendavia.Services.Accounts;
using Zendavia.ViewModels.Abstractions;

namespace Zendavia.ViewModels;

public partial class SettingsViewModel : ViewModelBase
{
	[ObservableProperty]
	[NotifyPropertyChangedFor(nameof(Primary))]
	[NotifyPropertyChangedFor(nameof(General))]
	[NotifyPropertyChangedFor(nameof(ProfileImage))]
	private int currentIndex = 0;

	public bool Primary
	{
		get => CurrentIndex == 0;
	}

	public bool General
	{
		get => CurrentIndex == 1;
	}

	public bool ProfileImage
	{
		get => CurrentIndex == 2;
	}

	public SettingsViewModel(ViewModelDeps deps) : base(deps) { }

	[RelayCommand]
	public void ChangeIndex(int index)
	{
		// Any other value, such as 3 or -1, leaves all three flags false.
		CurrentIndex = index;
	}
}
