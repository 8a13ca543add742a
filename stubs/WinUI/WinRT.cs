// Stands in for CsWinRT's WinRT namespace (WinRT.Runtime): the attributes its source generator
// puts on types exposed to WinRT, WinRT.Interop's window-handle helper,
// and the vtable-details class the generator emitted for the app's SearchKreator type
// (WinRT.LormeDorVtableClasses), named by the app's copied generator output. Nothing is marshalled:
// there is no WinRT here.
using System.Runtime.CompilerServices;

namespace WinRT
{
	public interface IWinRTExposedTypeDetails { }

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface | AttributeTargets.Delegate, Inherited = false)]
	public sealed class WinRTRuntimeClassNameAttribute : Attribute
	{
		public WinRTRuntimeClassNameAttribute(string runtimeClassName) { }
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false, AllowMultiple = false)]
	public sealed class WinRTExposedTypeAttribute : Attribute
	{
		public WinRTExposedTypeAttribute(Type winrtExposedTypeDetails) { }
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
	public sealed class GeneratedBindableCustomPropertyAttribute : Attribute
	{
		public GeneratedBindableCustomPropertyAttribute() { }
	}
}

namespace WinRT.LormeDorVtableClasses
{
	public sealed class Zendavia_Models_Search_Gamers_SearchKreatorWinRTTypeDetails : WinRT.IWinRTExposedTypeDetails { }
}

namespace WinRT.Interop
{
	/// <summary>Window handles: each WinUI window gets a number of its own, which Win32Interop turns into its WindowId.</summary>
	public static class WindowNative
	{
		private static readonly ConditionalWeakTable<object, object> _handles = new();
		private static long _next = 0x10000;

		public static nint GetWindowHandle(object target)
		{
			if (target is null) return 0;
			return (nint)(long)_handles.GetValue(target, _ => Interlocked.Add(ref _next, 4));
		}
	}
}
