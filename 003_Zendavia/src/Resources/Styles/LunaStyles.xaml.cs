/*
 * Code-behind for a resource dictionary whose entries come from markup.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Zendavia.Resources.Styles;

public partial class LunaStyles : ResourceDictionary
{
	public LunaStyles ()
	{
		// Without this call, the dictionary stays empty.
		InitializeComponent ();
	}
}
