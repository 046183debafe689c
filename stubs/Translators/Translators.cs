// Stand-in for the translators' outside libraries (IGES, ProE, Catia), which can't be had here; compiled into 010 (see README).
// Outside translator API used by 010 (partial-class parts must be compiled INTO the 010 assembly).
namespace PSIGES_Option {
  public enum ExportSheetType { }
  public enum PSIGES_Date { }
  public enum PSIGES_Flavor { }
  public enum PSIGES_OutputType { }
  public enum PSIGES_ReadTrimCurvePref { }
  public enum PSIGES_Write2DCurvePref { }
  public enum PSIGES_WriteTrimCurvePref { }
}
namespace PelvaNex.Selralia.Translators._Unsafe {
  using PSIGES_Option;
  public partial class IGES {
    internal static void PsIgesApi_delete(System.IntPtr o) { }
    internal static unsafe int PSIGES_IGPAR_Convert_FreeCurveSet(bool a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_FreeCurveGet(bool* a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_FreeSurfSet(bool a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_FreeSurfGet(bool* a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_TrimmedFaceSet(bool a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_TrimmedFaceGet(bool* a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_SolidSet(bool a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_SolidGet(bool* a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_HealBodySet(bool a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_HealBodyGet(bool* a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_SewBodySet(bool a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_SewBodyGet(bool* a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_SewToleranceSet(double a0, double a1, double a2) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_SewToleranceGet(double* a0, double* a1, double* a2) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_SewToleranceGet(double* a0, double* a1) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_BlankEntitiesSet(bool a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_BlankEntitiesGet(bool* a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_GroupEntSet(bool a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_GroupEntGet(bool* a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_AnnotationSet(bool a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_AnnotationGet(bool* a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_FreeTextSet(bool a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_FreeTextGet(bool* a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_ConvSubfigEntSet(bool a0) => 0;
    internal static unsafe int PSIGES_IGPAR_MaskEntitiesDE(int a0, int* a1, int a2) => 0;
    internal static unsafe int PSIGES_IGPAR_MaskEntitiesID(int a0, int* a1, int a2) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_TransAttribSet(bool a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_TransAttribGet(bool* a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_ConvTrimmedCrvPref(PSIGES_ReadTrimCurvePref a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_ImportTopolAsTrim(bool a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_ImportTopolAsTrim_Get(bool* a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_RevertSewIfError(bool a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_RevertSewIfError_Get(bool* a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_RemoveSliver(bool a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_RemoveSliver_Get(bool* a0) => 0;
    internal static unsafe int PSIGES_IGPAR_FlavorSet(PSIGES_Flavor a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_EntityCountGet(int* a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_UnitIDGet(int* a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_TransferLayerSet(bool a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_TransferLayerGet(bool* a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_OverrideFaceColorWithBodyColorSet(bool a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_OverrideFaceColorWithBodyColorGet(bool* a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_FaceFaceHealingSet(bool a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_FaceFaceHealingGet(bool* a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_MergeTopologySet(bool a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_MergeTopologyGet(bool* a0) => 0;
    internal static unsafe int PSIGES_PARIG_FlavorSet(PSIGES_Flavor a0) => 0;
    internal static unsafe int PSIGES_PARIG_Convert_SolidSet(bool a0, PSIGES_OutputType a1) => 0;
    internal static unsafe int PSIGES_PARIG_Convert_TrimmedFaceSet(bool a0) => 0;
    internal static unsafe int PSIGES_PARIG_Convert_TrimmedFaceGet(bool* a0) => 0;
    internal static unsafe int PSIGES_PARIG_Convert_TransAttribSet(bool a0) => 0;
    internal static unsafe int PSIGES_PARIG_Convert_TransAttribGet(bool* a0) => 0;
    internal static unsafe int PSIGES_PARIG_Convert_ConvTrimmedCrvPref(PSIGES_WriteTrimCurvePref a0) => 0;
    internal static unsafe int PSIGES_PARIG_Convert_Write2DCurvePref(PSIGES_Write2DCurvePref a0) => 0;
    internal static unsafe int PSIGES_PARIG_Convert_GenericSplineSet(bool a0) => 0;
    internal static unsafe int PSIGES_PARIG_Convert_GenericSplineGet(bool* a0) => 0;
    internal static unsafe int PSIGES_PARIG_Convert_SplineCurveSet(bool a0) => 0;
    internal static unsafe int PSIGES_PARIG_Convert_SplineCurveGet(bool* a0) => 0;
    internal static unsafe int PSIGES_PARIG_Convert_FreeCurveSet(bool a0) => 0;
    internal static unsafe int PSIGES_PARIG_Convert_FreeCurveGet(bool* a0) => 0;
    internal static unsafe int PSIGES_PARIG_Convert_ExportSheetType(ExportSheetType a0) => 0;
    internal static unsafe int PSIGES_PARIG_EOLcharLenForWrite_Set(int a0) => 0;
    internal static unsafe int PSIGES_PARIG_EOLcharLenForWrite_Get(int* a0) => 0;
    internal static unsafe int PSIGES_PARIG_Temp_Directory_Set(sbyte* a0) => 0;
    internal static unsafe int PSIGES_PARIG_Temp_Directory_Get(sbyte** a0) => 0;
    internal static unsafe int PSIGES_PARIG_Write_Unit_Set(sbyte* a0) => 0;
    internal static unsafe int PSIGES_PARIG_Write_Unit_Get(sbyte** a0) => 0;
    internal static unsafe int PSIGES_PARIG_Date_Option_Set(PSIGES_Date a0) => 0;
    internal static unsafe int PSIGES_PARIG_Convert_ParIgesSet(bool a0) => 0;
    internal static unsafe int PSIGES_PARIG_Convert_ParIgesGet(bool* a0) => 0;
    internal static unsafe int PSIGES_PARIG_Convert_SpunSet(bool a0) => 0;
    internal static unsafe int PSIGES_PARIG_Convert_SpunGet(bool* a0) => 0;
    internal static unsafe int PSIGES_PARIG_Convert_SweepSet(bool a0) => 0;
    internal static unsafe int PSIGES_PARIG_Convert_SweepGet(bool* a0) => 0;
    internal static unsafe int PSIGES_PARIG_Convert_OffsetSet(bool a0) => 0;
    internal static unsafe int PSIGES_PARIG_Convert_OffsetGet(bool* a0) => 0;
    internal static unsafe int PSIGES_PARIG_SplitAtAntiSeam_Set(bool a0) => 0;
    internal static unsafe int PSIGES_PARIG_SplitAtAntiSeam_Get(bool* a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_FreePointSet(bool a0) => 0;
    internal static unsafe int PSIGES_IGPAR_Convert_FreePointGet(bool* a0) => 0;
    internal static unsafe int PSIGES_PARIG_Convert_FreePointSet(bool a0) => 0;
    internal static unsafe int PSIGES_PARIG_Convert_FreePointGet(bool* a0) => 0;
    internal static unsafe int PSIGES_PARIG_Sewing_Tol_Set(double a0) => 0;
    internal static unsafe int PSIGES_PARIG_Sewing_Tol_Get(double* a0) => 0;
    internal static unsafe int PSIGES_OptionsReset() => 0;
    internal static unsafe int PSIGES_PARIG_Convert_FixDegeneracies(bool a0) => 0;
    internal static unsafe int PSIGES_PARIG_Convert_FixDegeneracies_Get(bool* a0) => 0;
  }
  public partial class ProE {
    internal static System.IntPtr PsProeApi_new() => System.IntPtr.Zero;
    internal static System.IntPtr PsProeApi_New2(System.IntPtr o) => System.IntPtr.Zero;
    internal static void PsProeApi_delete(System.IntPtr o) { }
    internal static void PsProeApi_Destructor(System.IntPtr o) { }
    internal static int PSPROE_ABORT_Set(System.IntPtr o) => 0;
    internal static unsafe bool PSPROE_APPLY_UNIT_Set(bool val) => true;
    internal static unsafe bool PSPROE_APPLY_UNIT_Get(bool* val) => true;
    internal static unsafe bool PSPROE_UNITS_VALUE_Set(double val) => true;
    internal static unsafe bool PSPROE_UNITS_VALUE_Get(double* val) => true;
    internal static unsafe bool PSPROE_EXPORT_NONMANIFOLD_FACE_Set(bool val) => true;
    internal static unsafe bool PSPROE_EXPORT_NONMANIFOLD_FACE_Get(bool* val) => true;
    internal static unsafe bool PSPROE_EXPORT_BLANKED_LAYER_ENTITIES_Set(bool val) => true;
    internal static unsafe bool PSPROE_EXPORT_BLANKED_LAYER_ENTITIES_Get(bool* val) => true;
    internal static unsafe bool PSPROE_TRANSFER_ATTRIBUTES_Set(bool val) => true;
    internal static unsafe bool PSPROE_TRANSFER_ATTRIBUTES_Get(bool* val) => true;
    internal static unsafe bool PSPROE_TRANSFER_LAYERS_Set(bool val) => true;
    internal static unsafe bool PSPROE_TRANSFER_LAYERS_Get(bool* val) => true;
    internal static unsafe bool PSPROE_MERGE_TOPOLOGY_Set(bool val) => true;
    internal static unsafe bool PSPROE_MERGE_TOPOLOGY_Get(bool* val) => true;
    internal static unsafe bool PSPROE_HEAL_BODY_Set(bool val) => true;
    internal static unsafe bool PSPROE_HEAL_BODY_Get(bool* val) => true;
    internal static unsafe bool PSPROE_OVERRIDE_FACE_COLOR_WITH_BODY_COLOR_Set(bool val) => true;
    internal static unsafe bool PSPROE_OVERRIDE_FACE_COLOR_WITH_BODY_COLOR_Get(bool* val) => true;
    internal static unsafe bool PSPROE_READ_ONLY_ACTIVE_COMPONENT_Set(bool val) => true;
    internal static unsafe bool PSPROE_READ_ONLY_ACTIVE_COMPONENT_Get(bool* val) => true;
    internal static unsafe bool PSPROE_FIX_DEGENERACIES_Set(bool val) => true;
    internal static unsafe bool PSPROE_FIX_DEGENERACIES_Get(bool* val) => true;
  }
  public unsafe struct PsCatiaApi { }
  public static class Module1 {
    public static unsafe void my(PsCatiaApi* o) { }
    public static int PST_SESSION_catv5_init() => 0;
    public static int PST_SESSION_catv5_shutdown() => 0;
    public static unsafe int kv(bool val) => 0;
    public static unsafe int ku(bool* val) => 0;
    public static unsafe int lx(bool val) => 0;
    public static unsafe int lw(bool* val) => 0;
    public static unsafe int kx(bool val) => 0;
    public static unsafe int kw(bool* val) => 0;
    public static unsafe int kz(bool val) => 0;
    public static unsafe int ky(bool* val) => 0;
    public static unsafe int mv(bool val) => 0;
    public static unsafe int mu(bool* val) => 0;
    public static unsafe int lb(bool val) => 0;
    public static unsafe int la(bool* val) => 0;
    public static unsafe int ld(bool val) => 0;
    public static unsafe int lc(bool* val) => 0;
    public static unsafe int lf(bool val) => 0;
    public static unsafe int le(bool* val) => 0;
    public static unsafe int lh(bool val) => 0;
    public static unsafe int lg(bool* val) => 0;
    public static unsafe int lj(bool val) => 0;
    public static unsafe int li(bool* val) => 0;
    public static unsafe int ll(bool val) => 0;
    public static unsafe int lk(bool* val) => 0;
    public static unsafe int ln(bool val) => 0;
    public static unsafe int lm(bool* val) => 0;
    public static unsafe int lp(bool val) => 0;
    public static unsafe int lo(bool* val) => 0;
    public static unsafe int mb(sbyte* val) => 0;
    public static unsafe int ma(sbyte** val) => 0;
    public static unsafe int md(sbyte* val) => 0;
    public static unsafe int mc(sbyte** val) => 0;
    public static unsafe int mf(int val) => 0;
    public static unsafe int me(int* val) => 0;
    public static unsafe int mw(int* val) => 0;
    public static unsafe int mh(bool val) => 0;
    public static unsafe int mg(bool* val) => 0;
    public static unsafe int mj(bool val) => 0;
    public static unsafe int mi(bool* val) => 0;
    public static unsafe int ml(bool val) => 0;
    public static unsafe int mk(bool* val) => 0;
    public static unsafe int mn(double val) => 0;
    public static unsafe int mm(double* val) => 0;
    public static unsafe int mp(bool val) => 0;
    public static unsafe int mo(bool* val) => 0;
    public static unsafe int mr(bool val) => 0;
    public static unsafe int mq(bool* val) => 0;
    public static unsafe int mt(bool val) => 0;
    public static unsafe int ms(bool* val) => 0;
    public static unsafe int lr(bool val) => 0;
    public static unsafe int lq(bool* val) => 0;
    public static unsafe int lt(bool val) => 0;
    public static unsafe int ls(bool* val) => 0;
    public static unsafe int lv(bool val) => 0;
    public static unsafe int lu(bool* val) => 0;
    public static unsafe int lz(bool val) => 0;
    public static unsafe int ly(bool* val) => 0;
  }
}

