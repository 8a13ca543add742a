// Stands in for Microsoft.UI.Input (Windows App SDK): the pointer point a pointer event reports and
// its button properties.
namespace Microsoft.UI.Input
{
	public enum PointerDeviceType { Touch = 0, Pen = 1, Mouse = 2, Touchpad = 3 }

	public enum PointerUpdateKind
	{
		Other = 0, LeftButtonPressed = 1, LeftButtonReleased = 2, RightButtonPressed = 3, RightButtonReleased = 4,
		MiddleButtonPressed = 5, MiddleButtonReleased = 6, XButton1Pressed = 7, XButton1Released = 8,
		XButton2Pressed = 9, XButton2Released = 10,
	}

	public sealed class PointerPointProperties
	{
		public bool IsLeftButtonPressed { get; init; }
		public bool IsRightButtonPressed { get; init; }
		public bool IsMiddleButtonPressed { get; init; }
		public bool IsXButton1Pressed { get; init; }
		public bool IsXButton2Pressed { get; init; }
		public bool IsHorizontalMouseWheel { get; init; }
		public int MouseWheelDelta { get; init; }
		public PointerUpdateKind PointerUpdateKind { get; init; }
	}

	public sealed class PointerPoint
	{
		public PointerPoint(global::Windows.Foundation.Point position, PointerPointProperties properties)
		{
			Position = position; Properties = properties ?? new PointerPointProperties();
		}
		public global::Windows.Foundation.Point Position { get; }
		public PointerPointProperties Properties { get; }
		public bool IsInContact { get; init; }
		public uint PointerId { get; init; }
		public PointerDeviceType PointerDeviceType { get; init; } = PointerDeviceType.Mouse;
		public ulong Timestamp { get; init; }
	}

}
