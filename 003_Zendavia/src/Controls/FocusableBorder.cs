namespace Zendavia.Controls;

/// <summary>
/// A border that takes controller and pointer focus like a button: ControllerFocusMapper hooks its
/// native focus and pointer events and moves it through the "FocusStates" visual states.
/// </summary>
public class FocusableBorder : Border
{
}
