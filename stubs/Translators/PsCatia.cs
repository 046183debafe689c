// Stand-in for the Catia translators' outside library, which can't be had here: Module1 (the natives that the
// CatiaV4 and CatiaV5 classes call) and the PsCatiaApi object; compiled into PelvaNex.Selralia.Translators (see README). It keeps the options it
// is given and reads them back, and opens and closes the CATIA V5 session; it converts no files.
namespace PelvaNex.Selralia.Translators._Unsafe {
	/// <summary>
	/// The library's translator object; the wrapper only hands it back to Module1.my.
	/// </summary>
	internal struct PsCatiaApi {
	}

	internal static class Module1 {
		/// <summary>
		/// Options of every conversion; 0 means no error. The major version of the written file is read back
		/// as set by a conversion, so it stays 0 here.
		/// </summary>
		private static readonly OptionStore s_Options = new OptionStore(0);

		private static bool s_Catv5SessionOpen;

		/// <summary>
		/// The wrapper makes no object (it has no constructor), so only a null object reaches this, and
		/// releasing a null object does nothing.
		/// </summary>
		public static unsafe void my(PsCatiaApi* o)
		{
		}

		public static int PST_SESSION_catv5_init()
		{
			s_Catv5SessionOpen = true;
			return 0;
		}

		/// <summary>
		/// 1 when no session is open.
		/// </summary>
		public static int PST_SESSION_catv5_shutdown()
		{
			if (!s_Catv5SessionOpen)
				return 1;
			s_Catv5SessionOpen = false;
			return 0;
		}

		public static int kv(bool val) => s_Options.Set("CatPar_HealBody", val);
		public static unsafe int ku(bool* val) => s_Options.Get("CatPar_HealBody", val);
		public static int lx(bool val) => s_Options.Set("CatPar_MergeTopology", val);
		public static unsafe int lw(bool* val) => s_Options.Get("CatPar_MergeTopology", val);
		public static int kx(bool val) => s_Options.Set("CatPar_CheckBody", val);
		public static unsafe int kw(bool* val) => s_Options.Get("CatPar_CheckBody", val);
		public static int kz(bool val) => s_Options.Set("CatPar_TransferAttrib", val);
		public static unsafe int ky(bool* val) => s_Options.Get("CatPar_TransferAttrib", val);
		public static int mv(bool val) => s_Options.Set("CatParCat_TransferLayer", val);
		public static unsafe int mu(bool* val) => s_Options.Get("CatParCat_TransferLayer", val);
		public static int lb(bool val) => s_Options.Set("CatPar_UseAnalyticSurfDef", val);
		public static unsafe int la(bool* val) => s_Options.Get("CatPar_UseAnalyticSurfDef", val);
		public static int ld(bool val) => s_Options.Set("CatPar_Regenerate3DCurves", val);
		public static unsafe int lc(bool* val) => s_Options.Get("CatPar_Regenerate3DCurves", val);
		public static int lf(bool val) => s_Options.Set("CatPar_SewSheets", val);
		public static unsafe int le(bool* val) => s_Options.Get("CatPar_SewSheets", val);
		public static int lh(bool val) => s_Options.Set("CatPar_ClubAllWires", val);
		public static unsafe int lg(bool* val) => s_Options.Get("CatPar_ClubAllWires", val);
		public static int lj(bool val) => s_Options.Set("CatPar_ClubAllSheets", val);
		public static unsafe int li(bool* val) => s_Options.Get("CatPar_ClubAllSheets", val);
		public static int ll(bool val) => s_Options.Set("CatPar_UseTrimRoute", val);
		public static unsafe int lk(bool* val) => s_Options.Get("CatPar_UseTrimRoute", val);
		public static int ln(bool val) => s_Options.Set("CatPar_Use3DCurves", val);
		public static unsafe int lm(bool* val) => s_Options.Get("CatPar_Use3DCurves", val);
		public static int lp(bool val) => s_Options.Set("CatPar_OverrideFaceColorWithBodyColor", val);
		public static unsafe int lo(bool* val) => s_Options.Get("CatPar_OverrideFaceColorWithBodyColor", val);
		public static unsafe int mb(sbyte* val) => s_Options.SetString("ParCat_SaveAuthor", val);
		public static unsafe int ma(sbyte** val) => s_Options.GetString("ParCat_SaveAuthor", val);
		public static unsafe int md(sbyte* val) => s_Options.SetString("ParCat_SaveModelName", val);
		public static unsafe int mc(sbyte** val) => s_Options.GetString("ParCat_SaveModelName", val);
		public static int mf(int val) => s_Options.Set("ParCat_SaveMinorVersion", val);
		public static unsafe int me(int* val) => s_Options.Get("ParCat_SaveMinorVersion", val);
		public static unsafe int mw(int* val) => s_Options.Get("ParCat_SaveMajorVersion", val);
		public static int mh(bool val) => s_Options.Set("ParCat_SolidToFaces", val);
		public static unsafe int mg(bool* val) => s_Options.Get("ParCat_SolidToFaces", val);
		public static int mj(bool val) => s_Options.Set("ParCat_SolidToWire", val);
		public static unsafe int mi(bool* val) => s_Options.Get("ParCat_SolidToWire", val);
		public static int ml(bool val) => s_Options.Set("ParCat_WriteSolidAsSOLIDE", val);
		public static unsafe int mk(bool* val) => s_Options.Get("ParCat_WriteSolidAsSOLIDE", val);
		public static int mn(double val) => s_Options.Set("ParCat_ModelDimension", val);
		public static unsafe int mm(double* val) => s_Options.Get("ParCat_ModelDimension", val);
		public static int mp(bool val) => s_Options.Set("ParCat_WriteAnalyticSurfDef", val);
		public static unsafe int mo(bool* val) => s_Options.Get("ParCat_WriteAnalyticSurfDef", val);
		public static int mr(bool val) => s_Options.Set("ParCat_WriteEdge3DCurves", val);
		public static unsafe int mq(bool* val) => s_Options.Get("ParCat_WriteEdge3DCurves", val);
		public static int mt(bool val) => s_Options.Set("ParCat_TransferAttrib", val);
		public static unsafe int ms(bool* val) => s_Options.Get("ParCat_TransferAttrib", val);
		public static int lr(bool val) => s_Options.Set("CatPar_Revert_Sew_IfError", val);
		public static unsafe int lq(bool* val) => s_Options.Get("CatPar_Revert_Sew_IfError", val);
		public static int lt(bool val) => s_Options.Set("CatPar_Translate_Workplanes", val);
		public static unsafe int ls(bool* val) => s_Options.Get("CatPar_Translate_Workplanes", val);
		public static int lv(bool val) => s_Options.Set("CatPar_Ditto_As_Assemblies", val);
		public static unsafe int lu(bool* val) => s_Options.Get("CatPar_Ditto_As_Assemblies", val);
		public static int lz(bool val) => s_Options.Set("FixDegeneracies", val);
		public static unsafe int ly(bool* val) => s_Options.Get("FixDegeneracies", val);
	}
}
