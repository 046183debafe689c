/*
 * Wraps a ProE translator object held as an unmanaged pointer. The constructor creates the object
 * in two steps, the static methods read and write translator options and return the call's bool,
 * SetAbort acts on this instance, and Dispose releases the pointer and both static callback
 * handles. The nested types describe status events and the two cdecl callback shapes.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using PelvaNex.Selralia.Translators;

// Region: Module Declarations

namespace PelvaNex.Selralia.Translators {
	namespace _Unsafe {

		public partial class ProE {
			public enum PSPROE_Event {
				PSPROE_Start =       0,
				PSPROE_End   =       1,
				PSPROE_Count =       2,
				PSPROE_Tick  =       3,
				PSPROE_Double =      4,
				PSPROE_String =      5,
				PSPROE_Phase =       6
			};

			/// <summary>
			/// Explicit layout puts data, value and str at offset 0, so they overlap and only one
			/// holds meaningful data at a time; reading another field reinterprets the same bytes.
			/// </summary>
			[StructLayout( LayoutKind.Explicit, Pack = 8 )]
			public struct PSPROE_Event_Info {
				[FieldOffset( 0 )]
					public int data;
				[FieldOffset( 0 )]
					public double value;
				[FieldOffset( 0 )]
					public unsafe sbyte* str;
			}

			/// <summary>
			/// Sequential layout: type, then the identifier pointer, then the union, which is
			/// aligned for its double member.
			/// </summary>
			public struct PSPROE_Status {
				public PSPROE_Event type;
				public unsafe sbyte* identifier;
				public PSPROE_Event_Info info;
			}

			/// <summary>
			/// Receives a pointer to the status rather than a copy, so its fields are read through
			/// that pointer.
			/// </summary>
			[UnmanagedFunctionPointer( CallingConvention.Cdecl )]
			public unsafe delegate void PSPROE_StatusCallbackDelegate( PSPROE_Status * status );

			[UnmanagedFunctionPointer( CallingConvention.Cdecl )]
			public unsafe delegate void PSPROE_ConversionUnitCallbackDelegate( int identifier, int logType, sbyte* Message);
		}
	}
}

// Region: End Module Declarations

// Region: Library implementation

namespace PelvaNex.Selralia.Translators {
	namespace _Unsafe {

// Interface implementation

		public partial class ProE : IDisposable {
			private IntPtr m_ProeObject;

			// GC handle for language sandwich
			private static GCHandle m_StatusCallbackGCH;

			// GC handle for language sandwich
			private static GCHandle m_ConversionUnitCallbackGCH;

			//Function to free all the global GC handles.
			private static void clear_callbacks()
			{
				// Each handle is checked on its own, so having one allocated and the other not is
				// fine, and repeated calls do nothing.
				if (m_StatusCallbackGCH.IsAllocated)
					m_StatusCallbackGCH.Free();

				if (m_ConversionUnitCallbackGCH.IsAllocated)
					m_ConversionUnitCallbackGCH.Free();
			}

			// Constructor
			public ProE()
			{
				// temp starts at zero so the finally block sees a defined value even if
				// PsProeApi_new throws.
				IntPtr temp = IntPtr.Zero;
				try {
					temp = PsProeApi_new();
					m_ProeObject = PsProeApi_New2( temp );
				}
				finally {
					// If PsProeApi_New2 returned zero or either call threw, the temporary object
					// is deleted; when a non-zero handle was stored, temp is left alone.
					if (m_ProeObject == System.IntPtr.Zero)
						PsProeApi_delete( temp );
				}
			}

			// Destructor
			private void DestroyObject()
			{
				// Frees the shared static callback handles first, so disposing any one ProE
				// instance releases them for every instance.
				clear_callbacks();
				if (this.m_ProeObject != IntPtr.Zero) {
					// Uses PsProeApi_Destructor, not PsProeApi_delete as in the constructor's
					// failure path, and zeroes the field so a second call skips it.
					PsProeApi_Destructor(this.m_ProeObject);
					this.m_ProeObject = IntPtr.Zero;
				}
			}

			public int SetAbort()
			{
				// Passes this instance's handle, which is IntPtr.Zero after Dispose.
				return PSPROE_ABORT_Set(this.m_ProeObject);
			}


			/// <summary>
			/// Static and handle-free like the other option methods; the call's bool is returned
			/// directly.
			/// </summary>
			public static bool SetApplyUnit(bool val)
			{
				return PSPROE_APPLY_UNIT_Set(val);
			}


			/// <summary>
			/// The caller provides writable bool memory that the call fills; the returned bool is
			/// separate from that value.
			/// </summary>
			public static unsafe bool GetApplyUnit(bool* val)
			{
				return PSPROE_APPLY_UNIT_Get(val);
			}


			public static bool SetUnitValue(double val)
			{
				return PSPROE_UNITS_VALUE_Set(val);
			}


			public static unsafe bool GetUnitValue(double* val)
			{
				return PSPROE_UNITS_VALUE_Get(val);
			}


			public static bool SetExportNonmanifoldFaces(bool val)
			{
				return PSPROE_EXPORT_NONMANIFOLD_FACE_Set(val);
			}


			public static unsafe bool GetExportNonmanifoldFaces(bool* val)
			{
				return PSPROE_EXPORT_NONMANIFOLD_FACE_Get(val);
			}


			public static bool SetExportBlankedLayerEntities(bool val)
			{
				return PSPROE_EXPORT_BLANKED_LAYER_ENTITIES_Set(val);
			}


			public static unsafe bool GetExportBlankedLayerEntities(bool* val)
			{
				return PSPROE_EXPORT_BLANKED_LAYER_ENTITIES_Get(val);
			}


			public static bool SetTransferAttributes(bool val)
			{
				return PSPROE_TRANSFER_ATTRIBUTES_Set(val);
			}


			public static unsafe bool GetTransferAttributes(bool* val)
			{
				return PSPROE_TRANSFER_ATTRIBUTES_Get(val);
			}


			public static bool SetTransferLayers(bool val)
			{
				return PSPROE_TRANSFER_LAYERS_Set(val);
			}


			public static unsafe bool GetTransferLayers(bool* val)
			{
				return PSPROE_TRANSFER_LAYERS_Get(val);
			}


			public static bool SetMergeTopology(bool val)
			{
				return PSPROE_MERGE_TOPOLOGY_Set(val);
			}


			public static unsafe bool GetMergeTopology(bool* val)
			{
				return PSPROE_MERGE_TOPOLOGY_Get(val);
			}


			public static bool SetHealBody(bool val)
			{
				return PSPROE_HEAL_BODY_Set(val);
			}


			public static unsafe bool GetHealBody(bool* val)
			{
				return PSPROE_HEAL_BODY_Get(val);
			}


			public static bool SetOverrideFaceColorWithBodyColor(bool val)
			{
				return PSPROE_OVERRIDE_FACE_COLOR_WITH_BODY_COLOR_Set(val);
			}


			public static unsafe bool GetOverrideFaceColorWithBodyColor(bool* val)
			{
				return PSPROE_OVERRIDE_FACE_COLOR_WITH_BODY_COLOR_Get(val);
			}


			public static bool SetReadOnlyActiveComponent(bool val)
			{
				return PSPROE_READ_ONLY_ACTIVE_COMPONENT_Set(val);
			}


			public static unsafe bool GetReadOnlyActiveComponent(bool* val)
			{
				return PSPROE_READ_ONLY_ACTIVE_COMPONENT_Get(val);
			}


			public static bool SetFixDegeneracies(bool val)
			{
				return PSPROE_FIX_DEGENERACIES_Set(val);
			}


			public static unsafe bool GetFixDegeneracies(bool* val)
			{
				return PSPROE_FIX_DEGENERACIES_Get(val);
			}

// Interface end

			// Destructor
			protected virtual void Dispose(bool disposing)
			{
				// With disposing false nothing is released.
				if (disposing == true)
					this.DestroyObject();     //Call the actual destructor;
			}
			

			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}// class
	} //namespace _Unsafe
} // namespace
