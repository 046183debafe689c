#pragma warning disable 1591
#pragma warning disable 169
#pragma warning disable 1570
#pragma warning disable 1573

namespace PelvaNex.Selralia.Translators._Unsafe
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Wraps a native translator object and a set of process-wide option accessors. The option
    /// methods are static, so a value set through one instance applies to every instance and to
    /// later translations.
    /// </summary>
    public class CatiaV4 : IDisposable
    {
    #region CLASS FIELDS
        /// <summary>
        /// Native object owned by this wrapper. It is handed to Module1.my when resources are
        /// released, so it must not be used after Dispose.
        /// </summary>
        private unsafe PsCatiaApi* m_CatiaV4Object;
#pragma warning restore 169
    #endregion

    #region METHODS

    #region PRIVATE

            /// <summary>
            /// The handles are static, so all instances share one slot per callback. Storing a new
            /// handle without freeing the old one would keep the previous delegate alive for good.
            /// </summary>
            private static GCHandle m_UnitScaleCallbackGCH = new GCHandle();    //Store GCHandle for callback;
            private static GCHandle m_AbortCallbackGCH = new GCHandle();    //Store GCHandle for callback;
            private static GCHandle m_AttribCat2ParCallbackGCH = new GCHandle();    //Store GCHandle for callback;
            private static GCHandle m_AttribPar2CatCallbackGCH = new GCHandle();    //Store GCHandle for callback;

	/// <summary>
	/// Frees each stored callback handle that is still allocated. The IsAllocated checks make
	/// repeated calls harmless, because Free on an unallocated handle throws.
	/// </summary>
	private static void clear_callbacks()
	{
                if(m_UnitScaleCallbackGCH.IsAllocated == true)   //Free Stored GC Handle for callback
                    m_UnitScaleCallbackGCH.Free();
                if(m_AbortCallbackGCH.IsAllocated == true)   //Free Stored GC Handle for callback
                    m_AbortCallbackGCH.Free();
                if(m_AttribCat2ParCallbackGCH.IsAllocated == true)   //Free Stored GC Handle for callback
                    m_AttribCat2ParCallbackGCH.Free();
                if(m_AttribPar2CatCallbackGCH.IsAllocated == true)   //Free Stored GC Handle for callback
                    m_AttribPar2CatCallbackGCH.Free();
	}

        /// <summary>
        /// Callback handles are freed before the native object is passed to Module1.my. Because the
        /// handles are static, this also drops callbacks that other instances may still depend on.
        /// </summary>
        unsafe void ReleaseResources()
        {
            clear_callbacks();
            // Runs only from Dispose(true). The class has no finalizer, so a wrapper that is never
            // disposed keeps its native object.
            if (m_CatiaV4Object != null)
                Module1.my(m_CatiaV4Object);
            m_CatiaV4Object = null;
        }
	

            ///<returns>real execution error or not</returns>
            public static int CatPar_HealBody_Set(bool val)
            {
                return Module1.kv(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int CatPar_HealBody_Get(bool* val)
            {
                return Module1.ku(val);
            }

            ///<returns>real execution error or not</returns>
            public static int CatPar_MergeTopology_Set(bool val)
            {
                return Module1.lx(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int CatPar_MergeTopology_Get(bool* val)
            {
                return Module1.lw(val);
            }

            ///<returns>real execution error or not</returns>
            public static int CatPar_CheckBody_Set(bool val)
            {
                return Module1.kx(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int CatPar_CheckBody_Get(bool* val)
            {
                return Module1.kw(val);
            }

            ///<returns>real execution error or not</returns>
            public static int CatPar_TransferAttrib_Set(bool val)
            {
                return Module1.kz(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int CatPar_TransferAttrib_Get(bool* val)
            {
                return Module1.ky(val);
            }

            ///<returns>real execution error or not</returns>
            public static int CatParCat_TransferLayer_Set(bool val)
            {
                return Module1.mv(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int CatParCat_TransferLayer_Get(bool* val)
            {
                return Module1.mu(val);
            }

            ///<returns>real execution error or not</returns>
            public static int CatPar_UseAnalyticSurfDef_Set(bool val)
            {
                return Module1.lb(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int CatPar_UseAnalyticSurfDef_Get(bool* val)
            {
                return Module1.la(val);
            }

            ///<returns>real execution error or not</returns>
            public static int CatPar_Regenerate3DCurves_Set(bool val)
            {
                return Module1.ld(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int CatPar_Regenerate3DCurves_Get(bool* val)
            {
                return Module1.lc(val);
            }

            ///<returns>real execution error or not</returns>
            public static int CatPar_SewSheets_Set(bool val)
            {
                return Module1.lf(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int CatPar_SewSheets_Get(bool* val)
            {
                return Module1.le(val);
            }

            ///<returns>real execution error or not</returns>
            public static int CatPar_ClubAllWires_Set(bool val)
            {
                return Module1.lh(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int CatPar_ClubAllWires_Get(bool* val)
            {
                return Module1.lg(val);
            }

            ///<returns>real execution error or not</returns>
            public static int CatPar_ClubAllSheets_Set(bool val)
            {
                return Module1.lj(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int CatPar_ClubAllSheets_Get(bool* val)
            {
                return Module1.li(val);
            }

            ///<returns>real execution error or not</returns>
            public static int CatPar_UseTrimRoute_Set(bool val)
            {
                return Module1.ll(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int CatPar_UseTrimRoute_Get(bool* val)
            {
                return Module1.lk(val);
            }

            ///<returns>real execution error or not</returns>
            public static int CatPar_Use3DCurves_Set(bool val)
            {
                return Module1.ln(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int CatPar_Use3DCurves_Get(bool* val)
            {
                return Module1.lm(val);
            }

            ///<returns>real execution error or not</returns>
            public static int CatPar_OverrideFaceColorWithBodyColor_Set(bool val)
            {
                return Module1.lp(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int CatPar_OverrideFaceColorWithBodyColor_Get(bool* val)
            {
                return Module1.lo(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int ParCat_SaveAuthor_Set(sbyte* val)
            {
                return Module1.mb(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int ParCat_SaveAuthor_Get(sbyte** val)
            {
                return Module1.ma(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int ParCat_SaveModelName_Set(sbyte* val)
            {
                return Module1.md(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int ParCat_SaveModelName_Get(sbyte** val)
            {
                return Module1.mc(val);
            }

            ///<returns>real execution error or not</returns>
            public static int ParCat_SaveMinorVersion_Set(int val)
            {
                return Module1.mf(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int ParCat_SaveMinorVersion_Get(int* val)
            {
                return Module1.me(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int ParCat_SaveMajorVersion_Get(int* val)
            {
                return Module1.mw(val);
            }

            ///<returns>real execution error or not</returns>
            public static int ParCat_SolidToFaces_Set(bool val)
            {
                return Module1.mh(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int ParCat_SolidToFaces_Get(bool* val)
            {
                return Module1.mg(val);
            }

            ///<returns>real execution error or not</returns>
            public static int ParCat_SolidToWire_Set(bool val)
            {
                return Module1.mj(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int ParCat_SolidToWire_Get(bool* val)
            {
                return Module1.mi(val);
            }

            ///<returns>real execution error or not</returns>
            public static int ParCat_WriteSolidAsSOLIDE_Set(bool val)
            {
                return Module1.ml(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int ParCat_WriteSolidAsSOLIDE_Get(bool* val)
            {
                return Module1.mk(val);
            }

            ///<returns>real execution error or not</returns>
            public static int ParCat_ModelDimension_Set(double val)
            {
                return Module1.mn(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int ParCat_ModelDimension_Get(double* val)
            {
                return Module1.mm(val);
            }

            ///<returns>real execution error or not</returns>
            public static int ParCat_WriteAnalyticSurfDef_Set(bool val)
            {
                return Module1.mp(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int ParCat_WriteAnalyticSurfDef_Get(bool* val)
            {
                return Module1.mo(val);
            }

            ///<returns>real execution error or not</returns>
            public static int ParCat_WriteEdge3DCurves_Set(bool val)
            {
                return Module1.mr(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int ParCat_WriteEdge3DCurves_Get(bool* val)
            {
                return Module1.mq(val);
            }

            ///<returns>real execution error or not</returns>
            public static int ParCat_TransferAttrib_Set(bool val)
            {
                return Module1.mt(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int ParCat_TransferAttrib_Get(bool* val)
            {
                return Module1.ms(val);
            }

            ///<returns>real execution error or not</returns>
            public static int CatPar_Revert_Sew_IfError_Set(bool val)
            {
                return Module1.lr(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int CatPar_Revert_Sew_IfError_Get(bool* val)
            {
                return Module1.lq(val);
            }

            ///<returns>real execution error or not</returns>
            public static int CatPar_Translate_Workplanes_Set(bool val)
            {
                return Module1.lt(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int CatPar_Translate_Workplanes_Get(bool* val)
            {
                return Module1.ls(val);
            }

            ///<returns>real execution error or not</returns>
            public static int CatPar_Ditto_As_Assemblies_Set(bool val)
            {
                return Module1.lv(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int CatPar_Ditto_As_Assemblies_Get(bool* val)
            {
                return Module1.lu(val);
            }

            ///<returns>real execution error or not</returns>
            public static int SetFixDegeneracies(bool val)
            {
                return Module1.lz(val);
            }

            ///<returns>real execution error or not</returns>
            public static unsafe int GetFixDegeneracies(bool* val)
            {
                return Module1.ly(val);
            }
    #endregion

    #region FINALIZATION
	///<summary>
	///This method is called by the public Dispose method.
	///</summary>
            protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                if(disposing)
                {
            		ReleaseResources();
                }
            }
	
            public void Dispose()
            {
                Dispose(true);
                // Suppressing finalization is harmless here because no finalizer is declared, but
                // it keeps the usual dispose pattern intact.
                GC.SuppressFinalize(this);
            }
	
    #endregion


    #endregion
        /// <summary>
        /// Layout must match the native attribute record exactly. Field order and types are part of
        /// the contract with the native code.
        /// </summary>
        public struct AttribStr
        { 
            /// <summary>
            /// Pointer to a native byte string. Its lifetime is decided by whoever fills the
            /// struct.
            /// </summary>
            public unsafe sbyte* m_Identifier;
            public byte m_Layer;
            public bool m_Show;
            public bool m_Pick;
            public byte m_Blink;
            public ColorEnum m_Color;
            public byte m_Thickness;
            public byte m_LineType;
        };

        /// <summary>
        /// Values are the default 0 to 4 in declaration order. Reordering or inserting members
        /// changes the numbers exchanged with native code.
        /// </summary>
        public enum ColorEnum
        { 
            PSCATIA_Color_WHITE,
            PSCATIA_Color_RED,
            PSCATIA_Color_GREEN,
            PSCATIA_Color_BLUE,
            PSCATIA_Color_YELLOW
        };

        /// <summary>
        /// Cdecl and a one-byte bool return must match the native function-pointer type. Any other
        /// convention or marshalling would corrupt the stack or misread the result.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool PCL_AbortCallbackDelegate();

        /// <summary>
        /// The attribute pointer is valid only during the call and must not be stored.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public unsafe delegate int PCL_AttribCat2ParCallbackDelegate(AttribStr* cat_attrib, int ent);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public unsafe delegate int PCL_AttribPar2CatCallbackDelegate(int ent, AttribStr* cat_attrib);

        /// <summary>
        /// Counts of total versus converted bodies and faces. For example, 10 total bodies with 8
        /// converted means 2 failed to convert.
        /// </summary>
        public struct ConvStat
        { 
            public int m_NumTotalBodies;
            public int m_NumConvBodies;
            public int m_NumTotalFaces;
            public int m_NumConvFaces;
        };

        /// <summary>
        /// The numbering 0 to 11 follows declaration order. Unknown must stay last and existing
        /// members must not be reordered.
        /// </summary>
        public enum ProgressEnum
        { 
            PSCATIA_Progress_CatPar_ScanningFile,
            PSCATIA_Progress_CatPar_ReadingElmData,
            PSCATIA_Progress_CatPar_BuildingCatModel,
            PSCATIA_Progress_CatPar_Converting,
            PSCATIA_Progress_CatPar_Sewing,
            PSCATIA_Progress_CatPar_Healing,
            PSCATIA_Progress_CatPar_Checking,
            PSCATIA_Progress_ParCat_Splining,
            PSCATIA_Progress_ParCat_Splitting,
            PSCATIA_Progress_ParCat_Converting,
            PSCATIA_Progress_ParCat_SavingCatFile,
            PSCATIA_Progress_Unknown
        };

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool PCL_UnitScaleCallbackDelegate(double scale);

        /// <summary>
        /// Mirrors a native message record. cstr points to native memory that this struct does not
        /// own.
        /// </summary>
        public unsafe struct CatiaMesg
        { 
            public int type;
            public int id;
            public int module;
            public sbyte* cstr;
        };
    }
}
