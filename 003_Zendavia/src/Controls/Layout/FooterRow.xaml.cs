/*
 * Hosts a row of action views and keeps its margin at a 10-unit bottom gap whenever it is left at
 * or reset to zero.
 */
using System.Runtime.CompilerServices;

namespace Zendavia.Controls.Layout;

public partial class FooterRow : ContentView
{
	public HorizontalStackLayout Actions => actionsView;

	readonly Thickness defaultMargin = new Thickness(0, 0, 0, 10);

	public FooterRow()
	{
		InitializeComponent();

		if (Margin == default(Thickness))
		{
			Margin = defaultMargin;
		}
	}

	protected override void OnPropertyChanged([CallerMemberName] string propertyName = default)
	{
		base.OnPropertyChanged(propertyName);

		// Setting Margin here raises this handler again, but that pass sees a non-zero margin and
		// stops.
		if (propertyName == nameof(Margin))
		{
			if (Margin == default(Thickness))
			{
				Margin = defaultMargin;
			}
		}
	}
}
