// Stands in for Microsoft.UI.Input (Windows App SDK): the pointer point a pointer event reports and
// its button properties.
namespace Microsoft.UI.Input
{
	public enum PointerDeviceType { Mouse = 2 }

	public enum PointerUpdateKind { XButton1Released = 8, XButton2Released = 10 }

	public sealed class PointerPointProperties
	{
		public bool IsXButton1Pressed { get; init; }
		public bool IsXButton2Pressed { get; init; }
		public PointerUpdateKind PointerUpdateKind { get; init; }
	}

	public sealed class PointerPoint
	{
		public PointerPoint(global::Windows.Foundation.Point position, PointerPointProperties properties)
		{
			Properties = properties ?? new PointerPointProperties();
		}
		public PointerPointProperties Properties { get; }
	}

}
