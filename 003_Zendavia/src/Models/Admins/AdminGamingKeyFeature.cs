/*
 * Holds one key feature that an admin can enable and rate. It keeps the numeric Power and a
 * nullable picker selection in step, so a change on either side updates the other.
 */
using System;
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Mvvm;

namespace Zendavia.Models.Admins;

public partial class AdminGamingKeyFeature : ZendaviaPresentationObject
{
	[ObservableProperty]
	long id;

	[ObservableProperty]
	DateTime createdDate;

	[ObservableProperty]
	DateTime updatedDate;

	[ObservableProperty]
	string name;

	[ObservableProperty]
	bool enabled;

	[ObservableProperty]
	int power;

	[ObservableProperty]
	ObservableCollection<int> powerOptions;

	[ObservableProperty]
	int? selectionPower;

	public AdminGamingKeyFeature()
	{
		name = string.Empty;
		powerOptions = new ObservableCollection<int>([0, 1, 2, 3, 4, 5]);
		// Starts at 0 to match Power's default, so the two agree before any edit.
		selectionPower = 0;
	}

	partial void OnPowerChanged(int value)
	{
		// Assigns only when the values differ, so the two handlers stop after one round trip.
		if (SelectionPower is null || SelectionPower != Power)
			SelectionPower = Power;
	}

	partial void OnSelectionPowerChanged(int? value)
	{
		// A cleared selection leaves Power at its last value.
		if (value is null)
			return;

		if (Power != value.Value)
			Power = value.Value;
	}
}
