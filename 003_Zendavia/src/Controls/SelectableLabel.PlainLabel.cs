using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui.Controls;

namespace Zendavia.Controls;

/// <summary>
/// Inherits all of its label behaviour from Label unchanged.
/// </summary>
public partial class SelectableLabel : Label
{
    
}
