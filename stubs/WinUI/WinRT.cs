// Stands in for CsWinRT's WinRT namespace (WinRT.Runtime): the attributes its source generator
// puts on types exposed to WinRT, the As<T>() cast helper, WinRT.Interop's window-handle helpers,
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
		public WinRTRuntimeClassNameAttribute(string runtimeClassName) { RuntimeClassName = runtimeClassName; }
		public string RuntimeClassName { get; }
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false, AllowMultiple = false)]
	public sealed class WinRTExposedTypeAttribute : Attribute
	{
		public WinRTExposedTypeAttribute() { }
		public WinRTExposedTypeAttribute(Type winrtExposedTypeDetails) { WinRTExposedTypeDetails = winrtExposedTypeDetails; }
		public Type WinRTExposedTypeDetails { get; }
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
	public sealed class GeneratedBindableCustomPropertyAttribute : Attribute
	{
		public GeneratedBindableCustomPropertyAttribute() { }
		public GeneratedBindableCustomPropertyAttribute(string[] propertyNames, Type[] indexerPropertyTypes)
		{
			PropertyNames = propertyNames; IndexerPropertyTypes = indexerPropertyTypes;
		}
		public string[] PropertyNames { get; }
		public Type[] IndexerPropertyTypes { get; }
	}

	public static class CastExtensions
	{
		/// <summary>Without COM interfaces, a cast is a plain .NET cast.</summary>
		public static TInterface As<TInterface>(this object value) => (TInterface)value;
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

	public static class InitializeWithWindow
	{
		/// <summary>Pickers and dialogs here have no owner window to bind to.</summary>
		public static void Initialize(object target, nint hwnd) { }
	}
}
