// Stand-in for the IGES translator's outside library, which can't be had here: the natives that the Translators' IGES class calls
// unqualified (a third part of that partial class) and the PSIGES_Option enums; compiled into PelvaNex.Selralia.Translators (see README).
// It keeps the options it is given and reads them back; it converts no files.
namespace PSIGES_Option {
	internal enum ExportSheetType { }
	internal enum PSIGES_Date { }
	internal enum PSIGES_Flavor { }
	internal enum PSIGES_OutputType { }
	internal enum PSIGES_ReadTrimCurvePref { }
	internal enum PSIGES_Write2DCurvePref { }
	internal enum PSIGES_WriteTrimCurvePref { }
}

namespace PelvaNex.Selralia.Translators._Unsafe {
	using System;
	using PSIGES_Option;

	public partial class IGES {
		/// <summary>
		/// Options of every conversion; 0 is the library's success status. The entity count and unit read
		/// back what a conversion found, so they stay 0 here.
		/// </summary>
		private static readonly OptionStore s_Options = new OptionStore(0);

		/// <summary>
		/// The wrapper makes no IGES object (it has no constructor), so only a null object reaches this, and
		/// deleting a null object does nothing.
		/// </summary>
		private static void PsIgesApi_delete(IntPtr o)
		{
		}

		/// <summary>
		/// The library keeps its own copy of the masked entities.
		/// </summary>
		private static unsafe int MaskEntities(string name, int option, int* entities, int count)
		{
			int[] copy = new int[count];
			for (int i = 0; i < count; i++)
				copy[i] = entities[i];
			return s_Options.Set(name, Tuple.Create(option, copy));
		}

		private static int PSIGES_IGPAR_Convert_FreeCurveSet(bool val) => s_Options.Set("IGPAR_Convert_FreeCurve", val);
		private static unsafe int PSIGES_IGPAR_Convert_FreeCurveGet(bool* val) => s_Options.Get("IGPAR_Convert_FreeCurve", val);
		private static int PSIGES_IGPAR_Convert_FreeSurfSet(bool val) => s_Options.Set("IGPAR_Convert_FreeSurf", val);
		private static unsafe int PSIGES_IGPAR_Convert_FreeSurfGet(bool* val) => s_Options.Get("IGPAR_Convert_FreeSurf", val);
		private static int PSIGES_IGPAR_Convert_TrimmedFaceSet(bool val) => s_Options.Set("IGPAR_Convert_TrimmedFace", val);
		private static unsafe int PSIGES_IGPAR_Convert_TrimmedFaceGet(bool* val) => s_Options.Get("IGPAR_Convert_TrimmedFace", val);
		private static int PSIGES_IGPAR_Convert_SolidSet(bool val) => s_Options.Set("IGPAR_Convert_Solid", val);
		private static unsafe int PSIGES_IGPAR_Convert_SolidGet(bool* val) => s_Options.Get("IGPAR_Convert_Solid", val);
		private static int PSIGES_IGPAR_Convert_HealBodySet(bool val) => s_Options.Set("IGPAR_Convert_HealBody", val);
		private static unsafe int PSIGES_IGPAR_Convert_HealBodyGet(bool* val) => s_Options.Get("IGPAR_Convert_HealBody", val);
		private static int PSIGES_IGPAR_Convert_SewBodySet(bool val) => s_Options.Set("IGPAR_Convert_SewBody", val);
		private static unsafe int PSIGES_IGPAR_Convert_SewBodyGet(bool* val) => s_Options.Get("IGPAR_Convert_SewBody", val);
		private static int PSIGES_IGPAR_Convert_SewToleranceSet(double min_tol, double max_tol, double step_tol)
		{
			s_Options.Set("IGPAR_Convert_SewToleranceMin", min_tol);
			s_Options.Set("IGPAR_Convert_SewToleranceMax", max_tol);
			return s_Options.Set("IGPAR_Convert_SewToleranceStep", step_tol);
		}
		private static unsafe int PSIGES_IGPAR_Convert_SewToleranceGet(double* min_tol, double* max_tol, double* step_tol)
		{
			PSIGES_IGPAR_Convert_SewToleranceGet(min_tol, max_tol);
			return s_Options.Get("IGPAR_Convert_SewToleranceStep", step_tol);
		}
		private static unsafe int PSIGES_IGPAR_Convert_SewToleranceGet(double* min_tol, double* max_tol)
		{
			s_Options.Get("IGPAR_Convert_SewToleranceMin", min_tol);
			return s_Options.Get("IGPAR_Convert_SewToleranceMax", max_tol);
		}
		private static int PSIGES_IGPAR_Convert_BlankEntitiesSet(bool val) => s_Options.Set("IGPAR_Convert_BlankEntities", val);
		private static unsafe int PSIGES_IGPAR_Convert_BlankEntitiesGet(bool* val) => s_Options.Get("IGPAR_Convert_BlankEntities", val);
		private static int PSIGES_IGPAR_Convert_GroupEntSet(bool val) => s_Options.Set("IGPAR_Convert_GroupEnt", val);
		private static unsafe int PSIGES_IGPAR_Convert_GroupEntGet(bool* val) => s_Options.Get("IGPAR_Convert_GroupEnt", val);
		private static int PSIGES_IGPAR_Convert_AnnotationSet(bool val) => s_Options.Set("IGPAR_Convert_Annotation", val);
		private static unsafe int PSIGES_IGPAR_Convert_AnnotationGet(bool* val) => s_Options.Get("IGPAR_Convert_Annotation", val);
		private static int PSIGES_IGPAR_Convert_FreeTextSet(bool val) => s_Options.Set("IGPAR_Convert_FreeText", val);
		private static unsafe int PSIGES_IGPAR_Convert_FreeTextGet(bool* val) => s_Options.Get("IGPAR_Convert_FreeText", val);
		private static int PSIGES_IGPAR_Convert_ConvSubfigEntSet(bool val) => s_Options.Set("IGPAR_Convert_ConvSubfigEnt", val);
		private static unsafe int PSIGES_IGPAR_MaskEntitiesDE(int option, int* DE, int NoOfDE) => MaskEntities("IGPAR_MaskEntitiesDE", option, DE, NoOfDE);
		private static unsafe int PSIGES_IGPAR_MaskEntitiesID(int option, int* iges_id_arr, int no_ent) => MaskEntities("IGPAR_MaskEntitiesID", option, iges_id_arr, no_ent);
		private static int PSIGES_IGPAR_Convert_TransAttribSet(bool val) => s_Options.Set("IGPAR_Convert_TransAttrib", val);
		private static unsafe int PSIGES_IGPAR_Convert_TransAttribGet(bool* val) => s_Options.Get("IGPAR_Convert_TransAttrib", val);
		private static int PSIGES_IGPAR_Convert_ConvTrimmedCrvPref(PSIGES_ReadTrimCurvePref val) => s_Options.Set("IGPAR_Convert_ConvTrimmedCrvPref", val);
		private static int PSIGES_IGPAR_Convert_ImportTopolAsTrim(bool val) => s_Options.Set("IGPAR_Convert_ImportTopolAsTrim", val);
		private static unsafe int PSIGES_IGPAR_Convert_ImportTopolAsTrim_Get(bool* val) => s_Options.Get("IGPAR_Convert_ImportTopolAsTrim", val);
		private static int PSIGES_IGPAR_Convert_RevertSewIfError(bool val) => s_Options.Set("IGPAR_Convert_RevertSewIfError", val);
		private static unsafe int PSIGES_IGPAR_Convert_RevertSewIfError_Get(bool* val) => s_Options.Get("IGPAR_Convert_RevertSewIfError", val);
		private static int PSIGES_IGPAR_Convert_RemoveSliver(bool val) => s_Options.Set("IGPAR_Convert_RemoveSliver", val);
		private static unsafe int PSIGES_IGPAR_Convert_RemoveSliver_Get(bool* val) => s_Options.Get("IGPAR_Convert_RemoveSliver", val);
		private static int PSIGES_IGPAR_FlavorSet(PSIGES_Flavor val) => s_Options.Set("IGPAR_Flavor", val);
		private static unsafe int PSIGES_IGPAR_Convert_EntityCountGet(int* val) => s_Options.Get("IGPAR_Convert_EntityCount", val);
		private static unsafe int PSIGES_IGPAR_Convert_UnitIDGet(int* val) => s_Options.Get("IGPAR_Convert_UnitID", val);
		private static int PSIGES_IGPAR_Convert_TransferLayerSet(bool val) => s_Options.Set("IGPAR_Convert_TransferLayer", val);
		private static unsafe int PSIGES_IGPAR_Convert_TransferLayerGet(bool* val) => s_Options.Get("IGPAR_Convert_TransferLayer", val);
		private static int PSIGES_IGPAR_Convert_OverrideFaceColorWithBodyColorSet(bool val) => s_Options.Set("IGPAR_Convert_OverrideFaceColorWithBodyColor", val);
		private static unsafe int PSIGES_IGPAR_Convert_OverrideFaceColorWithBodyColorGet(bool* val) => s_Options.Get("IGPAR_Convert_OverrideFaceColorWithBodyColor", val);
		private static int PSIGES_IGPAR_Convert_FaceFaceHealingSet(bool val) => s_Options.Set("IGPAR_Convert_FaceFaceHealing", val);
		private static unsafe int PSIGES_IGPAR_Convert_FaceFaceHealingGet(bool* val) => s_Options.Get("IGPAR_Convert_FaceFaceHealing", val);
		private static int PSIGES_IGPAR_Convert_MergeTopologySet(bool val) => s_Options.Set("IGPAR_Convert_MergeTopology", val);
		private static unsafe int PSIGES_IGPAR_Convert_MergeTopologyGet(bool* val) => s_Options.Get("IGPAR_Convert_MergeTopology", val);
		private static int PSIGES_PARIG_FlavorSet(PSIGES_Flavor val) => s_Options.Set("PARIG_Flavor", val);
		private static int PSIGES_PARIG_Convert_SolidSet(bool val, PSIGES_OutputType type)
		{
			s_Options.Set("PARIG_Convert_SolidType", type);
			return s_Options.Set("PARIG_Convert_Solid", val);
		}
		private static int PSIGES_PARIG_Convert_TrimmedFaceSet(bool val) => s_Options.Set("PARIG_Convert_TrimmedFace", val);
		private static unsafe int PSIGES_PARIG_Convert_TrimmedFaceGet(bool* val) => s_Options.Get("PARIG_Convert_TrimmedFace", val);
		private static int PSIGES_PARIG_Convert_TransAttribSet(bool val) => s_Options.Set("PARIG_Convert_TransAttrib", val);
		private static unsafe int PSIGES_PARIG_Convert_TransAttribGet(bool* val) => s_Options.Get("PARIG_Convert_TransAttrib", val);
		private static int PSIGES_PARIG_Convert_ConvTrimmedCrvPref(PSIGES_WriteTrimCurvePref val) => s_Options.Set("PARIG_Convert_ConvTrimmedCrvPref", val);
		private static int PSIGES_PARIG_Convert_Write2DCurvePref(PSIGES_Write2DCurvePref val) => s_Options.Set("PARIG_Convert_Write2DCurvePref", val);
		private static int PSIGES_PARIG_Convert_GenericSplineSet(bool val) => s_Options.Set("PARIG_Convert_GenericSpline", val);
		private static unsafe int PSIGES_PARIG_Convert_GenericSplineGet(bool* val) => s_Options.Get("PARIG_Convert_GenericSpline", val);
		private static int PSIGES_PARIG_Convert_SplineCurveSet(bool val) => s_Options.Set("PARIG_Convert_SplineCurve", val);
		private static unsafe int PSIGES_PARIG_Convert_SplineCurveGet(bool* val) => s_Options.Get("PARIG_Convert_SplineCurve", val);
		private static int PSIGES_PARIG_Convert_FreeCurveSet(bool val) => s_Options.Set("PARIG_Convert_FreeCurve", val);
		private static unsafe int PSIGES_PARIG_Convert_FreeCurveGet(bool* val) => s_Options.Get("PARIG_Convert_FreeCurve", val);
		private static int PSIGES_PARIG_Convert_ExportSheetType(ExportSheetType val) => s_Options.Set("PARIG_Convert_ExportSheetType", val);
		private static int PSIGES_PARIG_EOLcharLenForWrite_Set(int val) => s_Options.Set("PARIG_EOLcharLenForWrite", val);
		private static unsafe int PSIGES_PARIG_EOLcharLenForWrite_Get(int* val) => s_Options.Get("PARIG_EOLcharLenForWrite", val);
		private static unsafe int PSIGES_PARIG_Temp_Directory_Set(sbyte* val) => s_Options.SetString("PARIG_Temp_Directory", val);
		private static unsafe int PSIGES_PARIG_Temp_Directory_Get(sbyte** val) => s_Options.GetString("PARIG_Temp_Directory", val);
		private static unsafe int PSIGES_PARIG_Write_Unit_Set(sbyte* val) => s_Options.SetString("PARIG_Write_Unit", val);
		private static unsafe int PSIGES_PARIG_Write_Unit_Get(sbyte** val) => s_Options.GetString("PARIG_Write_Unit", val);
		private static int PSIGES_PARIG_Date_Option_Set(PSIGES_Date val) => s_Options.Set("PARIG_Date_Option", val);
		private static int PSIGES_PARIG_Convert_ParIgesSet(bool val) => s_Options.Set("PARIG_Convert_ParIges", val);
		private static unsafe int PSIGES_PARIG_Convert_ParIgesGet(bool* val) => s_Options.Get("PARIG_Convert_ParIges", val);
		private static int PSIGES_PARIG_Convert_SpunSet(bool val) => s_Options.Set("PARIG_Convert_Spun", val);
		private static unsafe int PSIGES_PARIG_Convert_SpunGet(bool* val) => s_Options.Get("PARIG_Convert_Spun", val);
		private static int PSIGES_PARIG_Convert_SweepSet(bool val) => s_Options.Set("PARIG_Convert_Sweep", val);
		private static unsafe int PSIGES_PARIG_Convert_SweepGet(bool* val) => s_Options.Get("PARIG_Convert_Sweep", val);
		private static int PSIGES_PARIG_Convert_OffsetSet(bool val) => s_Options.Set("PARIG_Convert_Offset", val);
		private static unsafe int PSIGES_PARIG_Convert_OffsetGet(bool* val) => s_Options.Get("PARIG_Convert_Offset", val);
		private static int PSIGES_PARIG_SplitAtAntiSeam_Set(bool val) => s_Options.Set("PARIG_SplitAtAntiSeam", val);
		private static unsafe int PSIGES_PARIG_SplitAtAntiSeam_Get(bool* val) => s_Options.Get("PARIG_SplitAtAntiSeam", val);
		private static int PSIGES_IGPAR_Convert_FreePointSet(bool val) => s_Options.Set("IGPAR_Convert_FreePoint", val);
		private static unsafe int PSIGES_IGPAR_Convert_FreePointGet(bool* val) => s_Options.Get("IGPAR_Convert_FreePoint", val);
		private static int PSIGES_PARIG_Convert_FreePointSet(bool val) => s_Options.Set("PARIG_Convert_FreePoint", val);
		private static unsafe int PSIGES_PARIG_Convert_FreePointGet(bool* val) => s_Options.Get("PARIG_Convert_FreePoint", val);
		private static int PSIGES_PARIG_Sewing_Tol_Set(double val) => s_Options.Set("PARIG_Sewing_Tol", val);
		private static unsafe int PSIGES_PARIG_Sewing_Tol_Get(double* val) => s_Options.Get("PARIG_Sewing_Tol", val);
		private static int PSIGES_OptionsReset() => s_Options.Reset();
		private static int PSIGES_PARIG_Convert_FixDegeneracies(bool val) => s_Options.Set("PARIG_Convert_FixDegeneracies", val);
		private static unsafe int PSIGES_PARIG_Convert_FixDegeneracies_Get(bool* val) => s_Options.Get("PARIG_Convert_FixDegeneracies", val);
	}
}
