// Stand-in for the ProE translator's outside library, which can't be had here: the natives that the Translators' ProE class calls
// unqualified (another part of that partial class); compiled into PelvaNex.Selralia.Translators (see README). It hands out translator objects
// until they are released and keeps the options it is given; it converts no files.
namespace PelvaNex.Selralia.Translators._Unsafe {
	using System;
	using System.Collections.Generic;

	public partial class ProE {
		/// <summary>
		/// Options of every conversion; a call returns true when done.
		/// </summary>
		private static readonly OptionStore s_Options = new OptionStore(0);

		/// <summary>
		/// Live translator objects, each with the object it took over (PsProeApi_New2 takes over the one it is
		/// made from, and releases it with itself).
		/// </summary>
		private static readonly Dictionary<IntPtr, IntPtr> s_Objects = new Dictionary<IntPtr, IntPtr>();
		private static long s_LastObject;

		private static IntPtr NewObject(IntPtr owned)
		{
			IntPtr obj = new IntPtr(++s_LastObject);
			s_Objects[obj] = owned;
			return obj;
		}

		private static IntPtr PsProeApi_new() => NewObject(IntPtr.Zero);

		/// <summary>
		/// Fails (null object) when o is not a live object.
		/// </summary>
		private static IntPtr PsProeApi_New2(IntPtr o) => s_Objects.ContainsKey(o) ? NewObject(o) : IntPtr.Zero;

		/// <summary>
		/// Releasing a null or already released object does nothing.
		/// </summary>
		private static void PsProeApi_delete(IntPtr o)
		{
			IntPtr owned;
			if (!s_Objects.TryGetValue(o, out owned))
				return;
			s_Objects.Remove(o);
			PsProeApi_delete(owned);
		}

		private static void PsProeApi_Destructor(IntPtr o) => PsProeApi_delete(o);

		/// <summary>
		/// Stops the object's running conversion (none runs here); 0 when o is a live object, else 1.
		/// </summary>
		private static int PSPROE_ABORT_Set(IntPtr o) => s_Objects.ContainsKey(o) ? 0 : 1;

		private static bool PSPROE_APPLY_UNIT_Set(bool val) => s_Options.Set("APPLY_UNIT", val) == 0;
		private static unsafe bool PSPROE_APPLY_UNIT_Get(bool* val) => s_Options.Get("APPLY_UNIT", val) == 0;
		private static bool PSPROE_UNITS_VALUE_Set(double val) => s_Options.Set("UNITS_VALUE", val) == 0;
		private static unsafe bool PSPROE_UNITS_VALUE_Get(double* val) => s_Options.Get("UNITS_VALUE", val) == 0;
		private static bool PSPROE_EXPORT_NONMANIFOLD_FACE_Set(bool val) => s_Options.Set("EXPORT_NONMANIFOLD_FACE", val) == 0;
		private static unsafe bool PSPROE_EXPORT_NONMANIFOLD_FACE_Get(bool* val) => s_Options.Get("EXPORT_NONMANIFOLD_FACE", val) == 0;
		private static bool PSPROE_EXPORT_BLANKED_LAYER_ENTITIES_Set(bool val) => s_Options.Set("EXPORT_BLANKED_LAYER_ENTITIES", val) == 0;
		private static unsafe bool PSPROE_EXPORT_BLANKED_LAYER_ENTITIES_Get(bool* val) => s_Options.Get("EXPORT_BLANKED_LAYER_ENTITIES", val) == 0;
		private static bool PSPROE_TRANSFER_ATTRIBUTES_Set(bool val) => s_Options.Set("TRANSFER_ATTRIBUTES", val) == 0;
		private static unsafe bool PSPROE_TRANSFER_ATTRIBUTES_Get(bool* val) => s_Options.Get("TRANSFER_ATTRIBUTES", val) == 0;
		private static bool PSPROE_TRANSFER_LAYERS_Set(bool val) => s_Options.Set("TRANSFER_LAYERS", val) == 0;
		private static unsafe bool PSPROE_TRANSFER_LAYERS_Get(bool* val) => s_Options.Get("TRANSFER_LAYERS", val) == 0;
		private static bool PSPROE_MERGE_TOPOLOGY_Set(bool val) => s_Options.Set("MERGE_TOPOLOGY", val) == 0;
		private static unsafe bool PSPROE_MERGE_TOPOLOGY_Get(bool* val) => s_Options.Get("MERGE_TOPOLOGY", val) == 0;
		private static bool PSPROE_HEAL_BODY_Set(bool val) => s_Options.Set("HEAL_BODY", val) == 0;
		private static unsafe bool PSPROE_HEAL_BODY_Get(bool* val) => s_Options.Get("HEAL_BODY", val) == 0;
		private static bool PSPROE_OVERRIDE_FACE_COLOR_WITH_BODY_COLOR_Set(bool val) => s_Options.Set("OVERRIDE_FACE_COLOR_WITH_BODY_COLOR", val) == 0;
		private static unsafe bool PSPROE_OVERRIDE_FACE_COLOR_WITH_BODY_COLOR_Get(bool* val) => s_Options.Get("OVERRIDE_FACE_COLOR_WITH_BODY_COLOR", val) == 0;
		private static bool PSPROE_READ_ONLY_ACTIVE_COMPONENT_Set(bool val) => s_Options.Set("READ_ONLY_ACTIVE_COMPONENT", val) == 0;
		private static unsafe bool PSPROE_READ_ONLY_ACTIVE_COMPONENT_Get(bool* val) => s_Options.Get("READ_ONLY_ACTIVE_COMPONENT", val) == 0;
		private static bool PSPROE_FIX_DEGENERACIES_Set(bool val) => s_Options.Set("FIX_DEGENERACIES", val) == 0;
		private static unsafe bool PSPROE_FIX_DEGENERACIES_Get(bool* val) => s_Options.Get("FIX_DEGENERACIES", val) == 0;
	}
}
