/*
 * Exposes IGES translation settings to managed code: the nested enums and structs mirror values
 * exchanged with the PSIGES_ entry points, and nearly every public method is a static one-line
 * pass-through that casts an enum by integer value or forwards a bool, number or pointer, then
 * returns the status code unchanged. The progress stages group ParIg with saving IGES and IgPar
 * with reading it, and the option methods follow the same split. Because the option methods are
 * static and take no object handle, the settings they change are not tied to any IGES instance. An
 * instance owns only an object pointer and shares one static callback handle with all other
 * instances, and Dispose releases both.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using PelvaNex.Selralia.Translators;

// Region: Module Declarations

namespace PelvaNex.Selralia.Translators {
	namespace _Unsafe {
		public partial class IGES {
			/// <summary>
			/// Passed to ParIg_ConvTrimmedCrvPref_Set by integer cast to PSIGES_WriteTrimCurvePref,
			/// so each number here must stay equal to the matching value of that type; renumbering
			/// silently selects a different option.
			/// </summary>
			public enum WriteTrimCurvePref {
				WriteBothAndNoPreference   =  0,
				WriteBothAnd2DPreferred    =  1,
				WriteBothAnd3DPreferred    =  2,
				WriteOnly3D                =  3,
				WriteOnly2D                =  4,
				WriteBothAndBothEqlPref    =  5
			};

			/// <summary>
			/// Cast by value to PSIGES_ReadTrimCurvePref in IgPar_ConvTrimmedCrvPref_Set; only the
			/// numbers cross over, so 0 to 3 must keep their meaning on both sides.
			/// </summary>
			public enum ReadTrimCurvePref {
				UnSpecified         =  0,
				TwoDPreferred       =  1,
				ThreeDPreferred     =  2,
				BothEqually         =  3
			};

			/// <summary>
			/// Shared by IGPar_Flavor_Set and ParIG_Flavor_Set, each casting it to PSIGES_Flavor,
			/// so one set of numbers serves both directions.
			/// </summary>
			public enum Flavor {
				NoFlavor           =  0,
				AutoCadFlavor      =  1,
				SolidworksFlavor   =  2,
				JamaFlavor         =  3
			};

			/// <summary>
			/// Stage codes grouped by direction: 0 to 2 belong to the ParIg path, 3 to 5 to the
			/// IgPar path, and 6 to neither.
			/// </summary>
			public enum ProgressEnum {
				PSIGES_Progress_ParIg_ReadingGeneric =       0,
				PSIGES_Progress_ParIg_Converting     =       1,
				PSIGES_Progress_ParIg_SavingIges     =       2,
				PSIGES_Progress_IgPar_ReadingIges    =       3,
				PSIGES_Progress_IgPar_Converting     =       4,
				PSIGES_Progress_IgPar_Sewing         =       5,
				PSIGES_Progress_Unknown              =       6
			};

			/// <summary>
			/// Laid out sequentially in declaration order, the default for a C# struct, so
			/// reordering or retyping a field shifts the offsets of the fields after it; str is a
			/// raw pointer and holds no managed copy of the text.
			/// </summary>
			public struct PSIGES_Mesg {
				public unsafe sbyte* str;
				public int type;
				public int id;
				public int module;
			}

			/// <summary>
			/// Cast to ExportSheetType, not to a PSIGES_ type, in ParIg_ExportSheetType_Set; the
			/// values 0 and 1 must match that type.
			/// </summary>
			public enum SheetType {
				ExportAs144 =  0,
				ExportAs143 =  1
			};

			/// <summary>
			/// Cast to PSIGES_Date in ParIg_Date_Set, so these three numbers must match that type's
			/// values.
			/// </summary>
			public enum Date {
				Default        =  0,
				WriteSixDigit  =  1,
				WriteEightDigit=  2
			};

			/// <summary>
			/// Second argument of ParIg_ConvSolid_Set, cast to PSIGES_OutputType and passed along
			/// with the bool.
			/// </summary>
			public enum OutputType {
				SolidAsSolid  =  0,
				SolidAsFaces  =  1,
				SolidAsCurves =  2
			};

			public enum Write2DCurvePref {
				Write2DOnlyForSplineSurface =  0,
				Write2DForAllSurface        =  1
			};


			/// <summary>
			/// Two consecutive ints with no other fields, so its layout is fixed by this field
			/// order.
			/// </summary>
			public struct ConvStat {
				public int m_NumTotalEnts;
				public int m_NumConvEnts;
			}

			/// <summary>
			/// Callback shape for aborting: cdecl, no arguments, and a bool returned as one byte
			/// (U1) instead of the default four-byte Win32 BOOL, so the receiving side reads
			/// exactly one byte.
			/// </summary>
			[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
			[return: MarshalAs(UnmanagedType.U1)]
			public delegate bool PSIGES_AbortCallbackDelegate();
		}
	}
}

// Region: End Module Declarations

// Region: Library implementation

namespace PelvaNex.Selralia.Translators {
	namespace _Unsafe {
		using PSIGES_Option;

// Interface implementation

		public partial class IGES : IDisposable {
			/// <summary>
			/// Pointer to the unmanaged IGES object; IntPtr.Zero means none, and DestroyObject
			/// resets it to zero so that a second release is skipped.
			/// </summary>
			private IntPtr m_IgesObject;

			/// <summary>
			/// Static, so one handle is shared by every IGES instance; destroying any one instance
			/// frees it for all of them.
			/// </summary>
			private static GCHandle m_AbortCallbackGCH;

			/// <summary>
			/// Checks IsAllocated first because GCHandle.Free throws InvalidOperationException on a
			/// handle that is not allocated; this also makes repeated calls harmless.
			/// </summary>
			private static void clear_callbacks()
			{
				if (m_AbortCallbackGCH.IsAllocated)
					m_AbortCallbackGCH.Free();
			}

			/// <summary>
			/// Frees the callback handle before the object pointer, then zeroes the field; with the
			/// zero check, two calls delete the object only once.
			/// </summary>
			private void DestroyObject()
			{
				clear_callbacks();
				if (this.m_IgesObject != IntPtr.Zero)
					PsIgesApi_delete(this.m_IgesObject);
				this.m_IgesObject = IntPtr.Zero;
			}

			/// <summary>
			/// Static and instance-free, like every option method below: the value goes out with no
			/// object handle, and the PSIGES_ status code comes back as is.
			/// </summary>
			public static int IgPar_ConvFreeCurves_Set(bool val)
			{
				return PSIGES_IGPAR_Convert_FreeCurveSet(val);
			}


			/// <summary>
			/// The caller supplies writable memory for one bool, for example a stack local or a
			/// pinned field, which the call fills; the return value carries only the status code.
			/// </summary>
			public static unsafe int IgPar_ConvFreeCurves_Get(bool* val)
			{
				return PSIGES_IGPAR_Convert_FreeCurveGet(val);
			}


			public static int IgPar_ConvFreeSurfs_Set(bool val)
			{
				return PSIGES_IGPAR_Convert_FreeSurfSet(val);
			}


			public static unsafe int IgPar_ConvFreeSurfs_Get(bool* val)
			{
				return PSIGES_IGPAR_Convert_FreeSurfGet(val);
			}


			public static int IgPar_ConvTrimmedFaces_Set(bool val)
			{
				return PSIGES_IGPAR_Convert_TrimmedFaceSet(val);
			}


			public static unsafe int IgPar_ConvTrimmedFaces_Get(bool* val)
			{
				return PSIGES_IGPAR_Convert_TrimmedFaceGet(val);
			}


			public static int IgPar_ConvSolid_Set(bool val)
			{
				return PSIGES_IGPAR_Convert_SolidSet(val);
			}


			public static unsafe int IgPar_ConvSolid_Get(bool* val)
			{
				return PSIGES_IGPAR_Convert_SolidGet(val);
			}


			public static int IgPar_HealBody_Set(bool val)
			{
				return PSIGES_IGPAR_Convert_HealBodySet(val);
			}


			public static unsafe int IgPar_HealBody_Get(bool* val)
			{
				return PSIGES_IGPAR_Convert_HealBodyGet(val);
			}


			public static int IgPar_SewBody_Set(bool val)
			{
				return PSIGES_IGPAR_Convert_SewBodySet(val);
			}


			public static unsafe int IgPar_SewBody_Get(bool* val)
			{
				return PSIGES_IGPAR_Convert_SewBodyGet(val);
			}


			/// <summary>
			/// min_tol, max_tol and step_tol are forwarded in that order with no range or ordering
			/// check on this side.
			/// </summary>
			public static int IgPar_SewTolerance_Set(double min_tol, double max_tol, double step_tol)
			{
				return PSIGES_IGPAR_Convert_SewToleranceSet(min_tol, max_tol, step_tol);
			}

			/// <summary>
			/// Fixes the third argument at 10, so IgPar_SewTolerance_Set(0.001, 0.1) is the same as
			/// IgPar_SewTolerance_Set(0.001, 0.1, 10).
			/// </summary>
			public static int IgPar_SewTolerance_Set(double min_tol, double max_tol)
			{
				return PSIGES_IGPAR_Convert_SewToleranceSet(min_tol, max_tol, 10);
			}


			public static unsafe int IgPar_SewTolerance_Get(double* min_tol, double* max_tol, double* step_tol)
			{
				return PSIGES_IGPAR_Convert_SewToleranceGet(min_tol, max_tol, step_tol);
			}

			/// <summary>
			/// Calls the two-pointer form of the getter rather than the three-pointer one, so no
			/// step value is read back.
			/// </summary>
			public static unsafe int IgPar_SewTolerance_Get(double* min_tol, double* max_tol)
			{
				return PSIGES_IGPAR_Convert_SewToleranceGet(min_tol, max_tol);
			}


			public static int IgPar_ConvBlankedEnt_Set(bool val)
			{
				return PSIGES_IGPAR_Convert_BlankEntitiesSet(val);
			}


			public static unsafe int IgPar_ConvBlankedEnt_Get(bool* val)
			{
				return PSIGES_IGPAR_Convert_BlankEntitiesGet(val);
			}


			public static int IgPar_ConvGroupEnt_Set(bool val)
			{
				return PSIGES_IGPAR_Convert_GroupEntSet(val);
			}


			public static unsafe int IgPar_ConvGroupEnt_Get(bool* val)
			{
				return PSIGES_IGPAR_Convert_GroupEntGet(val);
			}


			public static int IgPar_ConvAnnotaion_Set(bool val)
			{
				return PSIGES_IGPAR_Convert_AnnotationSet(val);
			}


			public static unsafe int IgPar_ConvAnnotaion_Get(bool* val)
			{
				return PSIGES_IGPAR_Convert_AnnotationGet(val);
			}


			public static int IgPar_ConvFreeText_Set(bool val)
			{
				return PSIGES_IGPAR_Convert_FreeTextSet(val);
			}


			public static unsafe int IgPar_ConvFreeText_Get(bool* val)
			{
				return PSIGES_IGPAR_Convert_FreeTextGet(val);
			}


			public static int IgPar_ConvSubfigEnt_Set(bool val)
			{
				return PSIGES_IGPAR_Convert_ConvSubfigEntSet(val);
			}

			/// <summary>
			/// DE goes out as a raw pointer together with NoOfDE, so the array must stay pinned and
			/// hold at least NoOfDE ints for the whole call; option is forwarded without any check.
			/// </summary>
			public static unsafe int IgPar_MaskEntitiesDE(int option, int* DE, int NoOfDE)
			{
				return PSIGES_IGPAR_MaskEntitiesDE(option, DE, NoOfDE);
			}

			/// <summary>
			/// Same contract as IgPar_MaskEntitiesDE, but with an array of no_ent IGES entity ids
			/// instead of DE values.
			/// </summary>
			public static unsafe int IgPar_MaskEntitiesID(int option, int* iges_id_arr, int no_ent)
			{
				return PSIGES_IGPAR_MaskEntitiesID(option, iges_id_arr, no_ent);
			}

			public static int IgPar_TransferAttrib_Set(bool val)
			{
				return PSIGES_IGPAR_Convert_TransAttribSet(val);
			}


			public static unsafe int IgPar_TransferAttrib_Get(bool* val)
			{
				return PSIGES_IGPAR_Convert_TransAttribGet(val);
			}


			/// <summary>
			/// The enum is converted by plain integer cast, and C# does not validate it, so a value
			/// such as (ReadTrimCurvePref)7 is passed through unchanged.
			/// </summary>
			public static int IgPar_ConvTrimmedCrvPref_Set(ReadTrimCurvePref val)
			{
				return PSIGES_IGPAR_Convert_ConvTrimmedCrvPref((PSIGES_ReadTrimCurvePref)val);
			}


			public static int IgPar_ImportTopolAsTrim_Set(bool val)
			{
				return PSIGES_IGPAR_Convert_ImportTopolAsTrim(val);
			}


			public static unsafe int IgPar_ImportTopolAsTrim_Get(bool* val)
			{
				return PSIGES_IGPAR_Convert_ImportTopolAsTrim_Get(val);
			}


			public static int IgPar_RevertSewIfError_Set(bool val)
			{
				return PSIGES_IGPAR_Convert_RevertSewIfError(val);
			}


			public static unsafe int IgPar_RevertSewIfError_Get(bool* val)
			{
				return PSIGES_IGPAR_Convert_RevertSewIfError_Get(val);
			}


			public static int IgPar_RemoveSliver_Set(bool val)
			{
				return PSIGES_IGPAR_Convert_RemoveSliver(val);
			}


			public static unsafe int IgPar_RemoveSliver_Get(bool* val)
			{
				return PSIGES_IGPAR_Convert_RemoveSliver_Get(val);
			}


			/// <summary>
			/// Reading-side flavor; ParIG_Flavor_Set stores the writing-side flavor through a
			/// separate call, so the two can differ.
			/// </summary>
			public static int IGPar_Flavor_Set(Flavor val)
			{
				return PSIGES_IGPAR_FlavorSet((PSIGES_Flavor)val);
			}


			/// <summary>
			/// The count is written into caller-supplied int memory, and the return value is only
			/// the status code.
			/// </summary>
			public static unsafe int IGPar_EntityCount_Get(int* val)
			{
				return PSIGES_IGPAR_Convert_EntityCountGet(val);
			}


			public static unsafe int IGPar_UnitID_Get(int* val)
			{
				return PSIGES_IGPAR_Convert_UnitIDGet(val);
			}


			/// <summary>
			/// Despite the IgParIg prefix, this setter and its getter call only the IGPAR layer
			/// setting.
			/// </summary>
			public static int IgParIg_TransferLayer_Set(bool val)
			{
				return PSIGES_IGPAR_Convert_TransferLayerSet(val);
			}


			public static unsafe int IgParIg_TransferLayer_Get(bool* val)
			{
				return PSIGES_IGPAR_Convert_TransferLayerGet(val);
			}


			public static int IgPar_OverrideFaceColorWithBodyColor_Set(bool val)
			{
				return PSIGES_IGPAR_Convert_OverrideFaceColorWithBodyColorSet(val);
			}


			public static unsafe int IgPar_OverrideFaceColorWithBodyColor_Get(bool* val)
			{
				return PSIGES_IGPAR_Convert_OverrideFaceColorWithBodyColorGet(val);
			}


			public static int IgPar_FaceFaceHealing_Set(bool val)
			{
				return PSIGES_IGPAR_Convert_FaceFaceHealingSet(val);
			}


			public static unsafe int IgPar_FaceFaceHealing_Get(bool* val)
			{
				return PSIGES_IGPAR_Convert_FaceFaceHealingGet(val);
			}


			public static int IgPar_MergeTopology_Set(bool val)
			{
				return PSIGES_IGPAR_Convert_MergeTopologySet(val);
			}


			public static unsafe int IgPar_MergeTopology_Get(bool* val)
			{
				return PSIGES_IGPAR_Convert_MergeTopologyGet(val);
			}


			public static int ParIG_Flavor_Set(Flavor val)
			{
				return PSIGES_PARIG_FlavorSet((PSIGES_Flavor)val);
			}


			/// <summary>
			/// Sets two values in one call: the bool and the solid output form, cast to
			/// PSIGES_OutputType.
			/// </summary>
			public static int ParIg_ConvSolid_Set(bool val, OutputType type)
			{
				return PSIGES_PARIG_Convert_SolidSet(val, (PSIGES_OutputType)type);
			}


			public static int ParIg_ConvTrimmedFaces_Set(bool val)
			{
				return PSIGES_PARIG_Convert_TrimmedFaceSet(val);
			}


			public static unsafe int ParIg_ConvTrimmedFaces_Get(bool* val)
			{
				return PSIGES_PARIG_Convert_TrimmedFaceGet(val);
			}


			public static int ParIg_TransferAttrib_Set(bool val)
			{
				return PSIGES_PARIG_Convert_TransAttribSet(val);
			}


			public static unsafe int ParIg_TransferAttrib_Get(bool* val)
			{
				return PSIGES_PARIG_Convert_TransAttribGet(val);
			}


			public static int ParIg_ConvTrimmedCrvPref_Set(WriteTrimCurvePref val)
			{
				return PSIGES_PARIG_Convert_ConvTrimmedCrvPref((PSIGES_WriteTrimCurvePref)val);
			}


			public static int ParIg_Write2DCurvePref_Set(Write2DCurvePref val)
			{
				return PSIGES_PARIG_Convert_Write2DCurvePref((PSIGES_Write2DCurvePref)val);
			}


			public static int ParIg_WriteAsSplines_Set(bool val)
			{
				return PSIGES_PARIG_Convert_GenericSplineSet(val);
			}


			public static unsafe int ParIg_WriteAsSplines_Get(bool* val)
			{
				return PSIGES_PARIG_Convert_GenericSplineGet(val);
			}


			public static int ParIg_WriteCurvesAsSplines_Set(bool val)
			{
				return PSIGES_PARIG_Convert_SplineCurveSet(val);
			}


			public static unsafe int ParIg_WriteCurvesAsSplines_Get(bool* val)
			{
				return PSIGES_PARIG_Convert_SplineCurveGet(val);
			}


			public static int ParIg_ConvFreeCurves_Set(bool val)
			{
				return PSIGES_PARIG_Convert_FreeCurveSet(val);
			}


			public static unsafe int ParIg_ConvFreeCurves_Get(bool* val)
			{
				return PSIGES_PARIG_Convert_FreeCurveGet(val);
			}


			public static int ParIg_ExportSheetType_Set(SheetType val)
			{
				return PSIGES_PARIG_Convert_ExportSheetType((ExportSheetType)val);
			}


			/// <summary>
			/// val is an int forwarded unchanged, with no range check on this side.
			/// </summary>
			public static int ParIg_EOLcharLenForWrite_Set(int val)
			{
				return PSIGES_PARIG_EOLcharLenForWrite_Set(val);
			}


			public static unsafe int ParIg_EOLcharLenForWrite_Get(int* val)
			{
				return PSIGES_PARIG_EOLcharLenForWrite_Get(val);
			}


			/// <summary>
			/// val is passed as a raw byte pointer with no marshaling or encoding, so the caller
			/// must keep the bytes alive and pinned for the call.
			/// </summary>
			public static unsafe int ParIg_TempDirectory_Set(sbyte* val)
			{
				return PSIGES_PARIG_Temp_Directory_Set(val);
			}


			/// <summary>
			/// Takes the address of a caller's pointer variable, which the call sets; the pointer
			/// is handed back as is, with no copy into a managed string.
			/// </summary>
			public static unsafe int ParIg_TempDirectory_Get(sbyte** val)
			{
				return PSIGES_PARIG_Temp_Directory_Get(val);
			}


			public static unsafe int ParIg_WriteUnit_Set(sbyte* val)
			{
				return PSIGES_PARIG_Write_Unit_Set(val);
			}


			public static unsafe int ParIg_WriteUnit_Get(sbyte** val)
			{
				return PSIGES_PARIG_Write_Unit_Get(val);
			}


			public static int ParIg_Date_Set(Date val)
			{
				return PSIGES_PARIG_Date_Option_Set((PSIGES_Date)val);
			}


			public static int ParIg_WriteAsParIges_Set(bool val)
			{
				return PSIGES_PARIG_Convert_ParIgesSet(val);
			}


			public static unsafe int ParIg_WriteAsParIges_Get(bool* val)
			{
				return PSIGES_PARIG_Convert_ParIgesGet(val);
			}


			public static int ParIg_WriteSpunAsSpline_Set(bool val)
			{
				return PSIGES_PARIG_Convert_SpunSet(val);
			}


			public static unsafe int ParIg_WriteSpunAsSpline_Get(bool* val)
			{
				return PSIGES_PARIG_Convert_SpunGet(val);
			}


			public static int ParIg_WriteSweepAsSpline_Set(bool val)
			{
				return PSIGES_PARIG_Convert_SweepSet(val);
			}


			public static unsafe int ParIg_WriteSweepAsSpline_Get(bool* val)
			{
				return PSIGES_PARIG_Convert_SweepGet(val);
			}


			public static int ParIg_WriteOffsetAsSpline_Set(bool val)
			{
				return PSIGES_PARIG_Convert_OffsetSet(val);
			}


			public static unsafe int ParIg_WriteOffsetAsSpline_Get(bool* val)
			{
				return PSIGES_PARIG_Convert_OffsetGet(val);
			}


			public static int ParIg_SplitAtAntiSeam_Set(bool val)
			{
				return PSIGES_PARIG_SplitAtAntiSeam_Set(val);
			}


			public static unsafe int ParIg_SplitAtAntiSeam_Get(bool* val)
			{
				return PSIGES_PARIG_SplitAtAntiSeam_Get(val);
			}


			public static int IgPar_ConvFreePoints_Set(bool val)
			{
				return PSIGES_IGPAR_Convert_FreePointSet(val);
			}


			public static unsafe int IgPar_ConvFreePoints_Get(bool* val)
			{
				return PSIGES_IGPAR_Convert_FreePointGet(val);
			}


			public static int ParIg_ConvFreePoints_Set(bool val)
			{
				return PSIGES_PARIG_Convert_FreePointSet(val);
			}


			public static unsafe int ParIg_ConvFreePoints_Get(bool* val)
			{
				return PSIGES_PARIG_Convert_FreePointGet(val);
			}


			/// <summary>
			/// Sets the PARIG sewing tolerance as one value, separate from the min, max and step
			/// range set by IgPar_SewTolerance_Set.
			/// </summary>
			public static int Sewing_Tol_Set(double val)
			{
				return PSIGES_PARIG_Sewing_Tol_Set(val);
			}


			public static unsafe int Sewing_Tol_Get(double* val)
			{
				return PSIGES_PARIG_Sewing_Tol_Get(val);
			}


			/// <summary>
			/// The only option method that takes no argument; it targets no single setting and
			/// returns PSIGES_OptionsReset's code.
			/// </summary>
			public static int ResetOptions()
			{
				return PSIGES_OptionsReset();
			}

			/// <summary>
			/// Writing-side degeneracy setting, forwarded to the PARIG layer; returns the int
			/// status code.
			/// </summary>
			public static int SetFixDegeneracies( bool val )
			{
			  return PSIGES_PARIG_Convert_FixDegeneracies( val );
			}


			public static unsafe int GetFixDegeneracies(bool* val)
			{
			  return PSIGES_PARIG_Convert_FixDegeneracies_Get(val);
			}

// Interface end

			// Destructor
			protected virtual void Dispose(bool disposing)
			{
				// Releases only when disposing is true; a call with false, as a finalizer would
				// make, frees neither the shared callback handle nor the object pointer.
				if (disposing == true)
					this.DestroyObject();     //Call the actual destructor;
			}
			

			public void Dispose()
			{
				Dispose(true);
				// Tells the GC not to finalize this object, since Dispose(true) has already
				// released what it holds.
				GC.SuppressFinalize(this);
			}
		}// class
	}  //namespace _Unsafe
} // namespace
// Region: End Library Implementation
