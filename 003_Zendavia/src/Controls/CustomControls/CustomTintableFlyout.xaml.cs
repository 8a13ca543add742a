/*
 * Shows a flyout entry whose button runs ClickedCommand with Item as its parameter and whose image
 * shows Item's FlyoutIcon. IsActive is computed from IsRoot and Item.IsChecked rather than stored.
 * Because of that, the control raises a change for IsActive itself whenever Item is swapped, the
 * item reports an IsChecked change, or IsRoot changes.
 */
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

using System.Windows.Input;

namespace Zendavia.Controls.CustomControls;

[XamlCompilation( XamlCompilationOptions.Compile )]
public partial class CustomTintableFlyout {
	public CustomTintableFlyout() {
		InitializeComponent();
		// Announces IsActive once at construction so bindings read its starting value, since the
		// IsRoot default of true raises no change callback.
		OnPropertyChanged( nameof( IsActive ) );

		FlyoutButton.SetBinding( ContentButton.CommandProperty, new Binding( nameof( ClickedCommand ), source: this ) );
		FlyoutButton.SetBinding( ContentButton.CommandParameterProperty, new Binding( nameof( Item ), source: this ) );
		// The path goes through Item, so the icon follows a replaced Item as well as a changed
		// FlyoutIcon on the same item.
		FlyoutIcon.SetBinding( Image.SourceProperty, new Binding( "Item.FlyoutIcon", source: this ) );
	}

	public SolrelioFlyoutItem Item {
		get => ( SolrelioFlyoutItem )GetValue( ItemProperty );
		set => SetValue( ItemProperty, value );
	}
	
	public static readonly BindableProperty ItemProperty = BindableProperty.Create(
		nameof( Item ), typeof( SolrelioFlyoutItem ), typeof( CustomTintableFlyout ), propertyChanged: OnItemChanged
	);

	public ICommand ClickedCommand {
		get => ( ICommand )GetValue( ClickedCommandProperty );
		set => SetValue( ClickedCommandProperty, value );
	}

	public static readonly BindableProperty ClickedCommandProperty = BindableProperty.Create(
		nameof( ClickedCommand ), typeof( ICommand ), typeof( CustomTintableFlyout )
	);

	public Microsoft.Maui.Graphics.Color PrimaryColor {
		get => ( Microsoft.Maui.Graphics.Color )GetValue( PrimaryColorProperty );
		set => SetValue( PrimaryColorProperty, value );
	}

	public static readonly BindableProperty PrimaryColorProperty = BindableProperty.Create(
		nameof( PrimaryColor ), typeof( Microsoft.Maui.Graphics.Color ), typeof( CustomTintableFlyout ), Colors.Transparent
	);

	public bool IsRoot {
		get => ( bool )GetValue( IsRootProperty );
		set => SetValue( IsRootProperty, value );
	}
	
	public static readonly BindableProperty IsRootProperty = BindableProperty.Create(
		nameof( IsRoot ), typeof( bool ), typeof( CustomTintableFlyout ), defaultValue: true, propertyChanged: OnIsRootChanged
	);
	
	/// <summary>
	/// Moves the PropertyChanged handler from the old item to the new one, so a discarded item no
	/// longer updates this control; an item without change notification only refreshes IsActive
	/// when Item or IsRoot is set.
	/// </summary>
	private static void OnItemChanged( BindableObject bindable, object oldValue, object newValue ) {
		CustomTintableFlyout control = ( CustomTintableFlyout )bindable;

		if ( oldValue is INotifyPropertyChanged oldItem )
			oldItem.PropertyChanged -= control.OnItemPropertyChanged;

		if ( newValue is INotifyPropertyChanged newItem )
			newItem.PropertyChanged += control.OnItemPropertyChanged;

		control.OnPropertyChanged( nameof( IsActive ) );
	}

	private void OnItemPropertyChanged( object sender, PropertyChangedEventArgs e ) {
		if ( e.PropertyName == nameof( SolrelioFlyoutItem.IsChecked ) )
			OnPropertyChanged( nameof( IsActive ) );
	}
	
	private static void OnIsRootChanged( BindableObject bindable, object oldValue, object newValue )
		=> ( ( CustomTintableFlyout )bindable ).OnPropertyChanged( nameof( IsActive ) );

	public bool IsActive {
		get {
			// A non-root entry never reads as active: with IsRoot false and IsChecked true this
			// returns false; a null Item also gives false.
			if ( !IsRoot )
				return false;

			return Item?.IsChecked ?? false;
		}
	}
}
