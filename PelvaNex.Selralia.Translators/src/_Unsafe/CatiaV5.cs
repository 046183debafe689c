/*
 * Wraps a native CATIA V5 translator session: the static methods forward init and shutdown to
 * Module1 and return its status code unchanged. The rest of the file declares the native-facing
 * types: read and write option structs with a defaults constructor, eight cdecl callback delegate
 * types, and a struct that groups one delegate of each type. Eight static GCHandle slots, one per
 * callback type, are shared by the whole process, and shutdown frees any that are allocated before
 * it ends the native session.
 */
#pragma warning disable 1591
#pragma warning disable 169
#pragma warning disable 1570
#pragma warning disable 1573

namespace PelvaNex.Selralia.Translators._Unsafe
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public class CatiaV5
    {

    #region METHODS
        #region PRIVATE
                /// <summary>
                /// A default-constructed GCHandle is unallocated, so IsAllocated stays false until
                /// a handle is stored here; being static, each slot holds at most one handle for
                /// the whole process.
                /// </summary>
                private static GCHandle m_catv5_message_f_t_GCH = new GCHandle();    //Store GCHandle for callback;
                private static GCHandle m_catv5_warning_f_t_GCH = new GCHandle();    //Store GCHandle for callback;
                private static GCHandle m_catv5_error_f_t_GCH = new GCHandle();    //Store GCHandle for callback;
                private static GCHandle m_catv5_progress_start_f_t_GCH = new GCHandle();    //Store GCHandle for callback;
                private static GCHandle m_catv5_progress_size_f_t_GCH = new GCHandle();    //Store GCHandle for callback;
                private static GCHandle m_catv5_progress_increment_f_t_GCH = new GCHandle();    //Store GCHandle for callback;
                private static GCHandle m_catv5_progress_end_f_t_GCH = new GCHandle();    //Store GCHandle for callback;
                private static GCHandle m_catv5_cancel_f_t_GCH = new GCHandle();    //Store GCHandle for callback;

	/// <summary>
	/// Free throws InvalidOperationException on an unallocated handle, hence the IsAllocated check;
	/// Free runs on the field itself and leaves it unallocated, so a second call does nothing.
	/// </summary>
	private static void clear_callbacks()
	{
                if(m_catv5_message_f_t_GCH.IsAllocated == true)   //Free Stored GC Handle for callback
                    m_catv5_message_f_t_GCH.Free();
                if(m_catv5_warning_f_t_GCH.IsAllocated == true)   //Free Stored GC Handle for callback
                    m_catv5_warning_f_t_GCH.Free();
                if(m_catv5_error_f_t_GCH.IsAllocated == true)   //Free Stored GC Handle for callback
                    m_catv5_error_f_t_GCH.Free();
                if(m_catv5_progress_start_f_t_GCH.IsAllocated == true)   //Free Stored GC Handle for callback
                    m_catv5_progress_start_f_t_GCH.Free();
                if(m_catv5_progress_size_f_t_GCH.IsAllocated == true)   //Free Stored GC Handle for callback
                    m_catv5_progress_size_f_t_GCH.Free();
                if(m_catv5_progress_increment_f_t_GCH.IsAllocated == true)   //Free Stored GC Handle for callback
                    m_catv5_progress_increment_f_t_GCH.Free();
                if(m_catv5_progress_end_f_t_GCH.IsAllocated == true)   //Free Stored GC Handle for callback
                    m_catv5_progress_end_f_t_GCH.Free();
                if(m_catv5_cancel_f_t_GCH.IsAllocated == true)   //Free Stored GC Handle for callback
                    m_catv5_cancel_f_t_GCH.Free();
	}
	
            ///<returns>real execution error or not</returns>
            public static int SESSION_catv5_init()
            {
                // Takes no arguments and runs no managed setup; the native status code is passed
                // straight back.
                return Module1.PST_SESSION_catv5_init();
            }

            ///<returns>real execution error or not</returns>
            public static int SESSION_catv5_shutdown()
            {
                // The handles are released before the native shutdown runs, so from then on none
                // of them keeps a callback delegate reachable; the native result is returned even
                // though the handles are already gone.
                clear_callbacks();
                return Module1.PST_SESSION_catv5_shutdown();
            }
        #endregion
#endregion

        /// <summary>
        /// The ctor is the only place with non-zero defaults: default(PART_catv5_read_opt_o_t) or
        /// new() leaves every bool false, so simplify_faces_and_edges and all translate_* flags
        /// would be off.
        /// </summary>
        public struct PART_catv5_read_opt_o_t
        { 
            public bool simplify_faces_and_edges;
            /// <summary>
            /// The ctor sets this count and the array pointer together (0 and null), so they stay
            /// consistent.
            /// </summary>
            public int n_assembly_search_dirs;
            public unsafe sbyte** assembly_search_dirs;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public unsafe sbyte* partHierarchy;
            public bool convert_noshow;
            public bool translate_points;
            public bool translate_curves;
            public bool translate_surfaces;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public unsafe sbyte* translate_openBodies;
            public bool translate_solids;
            public bool translate_inactiveLayerEntities;

            /// <summary>
            /// def is never read; true and false give the same defaults: points, curves, surfaces
            /// and solids on, noshow and inactive-layer entities off, all pointers null.
            /// </summary>
            public unsafe PART_catv5_read_opt_o_t([MarshalAs(UnmanagedType.U1)] bool def)
            {
                simplify_faces_and_edges = true;
                n_assembly_search_dirs = 0;
                assembly_search_dirs = null;
                partHierarchy = null;
                convert_noshow = false;
                translate_points = true;
                translate_curves = true;
                translate_surfaces = true;
                translate_openBodies = null;
                translate_solids = true;
                translate_inactiveLayerEntities = false;
            }                
        };

        public struct PART_catv5_write_opt_o_t
        { 
            public bool convert_noshow;
            public bool translate_points;
            public bool translate_curves;
            public bool translate_surfaces;
            public bool translate_solids;
            public bool translate_inactiveLayerEntities;
            public bool export_as_sheets;

            /// <summary>
            /// As with the read options, def is ignored; export_as_sheets starts false alongside
            /// the other off-by-default flags.
            /// </summary>
            public PART_catv5_write_opt_o_t([MarshalAs(UnmanagedType.U1)] bool def)
            {
                convert_noshow = false;
                translate_points = true;
                translate_curves = true;
                translate_surfaces = true;
                translate_solids = true;
                translate_inactiveLayerEntities = false;
                export_as_sheets = false;
            }                
        };

        /// <summary>
        /// The bool result is marshalled as a single byte (U1), and cdecl matches the calling
        /// convention declared for every delegate here.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool catv5_cancel_f_t();

        /// <summary>
        /// The text arrives as a raw sbyte* and is not converted to a managed string by this
        /// declaration.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public unsafe delegate int catv5_error_f_t(sbyte* error_string);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public unsafe delegate int catv5_message_f_t(sbyte* message_string);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void catv5_progress_end_f_t();

        /// <summary>
        /// Each of the four progress delegates takes at most one int and returns nothing, so none
        /// can report a status back to native code.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void catv5_progress_increment_f_t(int val);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void catv5_progress_size_f_t(int size);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate void catv5_progress_start_f_t(int start);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public unsafe delegate int catv5_warning_f_t(sbyte* warning_string);

        /// <summary>
        /// Holds one delegate of each callback type, matching the eight GCHandle slots one for one.
        /// </summary>
        public struct CB_catv5_t
        { 
            public CatiaV5.catv5_message_f_t message_cb;
            public CatiaV5.catv5_warning_f_t warning_cb;
            public CatiaV5.catv5_error_f_t error_cb;
            public CatiaV5.catv5_progress_start_f_t progressstart_cb;
            public CatiaV5.catv5_progress_size_f_t progresssize_cb;
            public CatiaV5.catv5_progress_increment_f_t progressincrement_cb;
            public CatiaV5.catv5_progress_end_f_t progressend_cb;
            public CatiaV5.catv5_cancel_f_t cancel_cb;
        };
    }
}
