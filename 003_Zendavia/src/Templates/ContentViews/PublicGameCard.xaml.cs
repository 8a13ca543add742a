/*
 * A MAUI content view whose constructor only builds its XAML-declared layout.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Zendavia.Templates.ContentViews
{
	public partial class PublicGameCard : ContentView
	{
		public PublicGameCard()
		{
			// Without this call the view shows no content.
			InitializeComponent();
		}
	}
}
