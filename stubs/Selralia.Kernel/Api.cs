// Stand-in for the Selralia modelling kernel, which can't be had here: the types and functions that the project calls,
// working on an in-memory model (see README, "Stand-ins").
#pragma warning disable 0649
namespace PelvaNex.Selralia.PK_.Unsafe {
using System;
using code_t = ERROR.code_t;
public enum thread_t { PK_thread_format_single_c, PK_thread_format_multi_c }
public enum mass_bound_t { NO_BOUND, MODULUS, INTERVAL }
public enum mass_t { NO_MASS_DATA, AMOUNT_AND_MASS, CENTRE_OF_GRAVITY, MOMENT_OF_INERTIA }
public enum mass_periphery_t { SOLID, PERIPHERY }
public enum boolean_function_t { UNITE, INTERSECT, SUBTRACT }
public enum boolean_result_t { nothing }
public unsafe struct boolean_r_t { public boolean_result_t result; public int n_bodies; public BODY_t* bodies; }
public enum check_returns_t { PK_BODY_check_returns_faults_and_orthogonal }
public enum check_state_t { check2_assembly_bad, check2_bcurve_knot, check2_bulletin_board_corrupt, check2_ki_list_corrupt, check2_orphan, check2_partition_bad, check2_partition_single, check2_session_bad, check2_surface_knot_in_u, check2_surface_knot_in_v, check2_topology_invalid_box, check2_transf_bad, check_G1_or_G1_fault, check_attdef_name_untidy, check_attrib_string_untidy, check_body_region, check_corrupt, check_edge_on_face_surface, check_edge_order_loop_fin, check_face_fault, check_face_loop, check_failed, check_geom_corrupt, check_geometry_degenerate, check_inside_out, check_invalid_id, check_items_match, check_loop_direction, check_order_loop_fin, check_order_loop_fin_singular, check_order_nmf_face_face, check_outside_size_box, check_parcur_off_edge, check_parcur_off_edge_curve, check_position_off_fin_curve, check_position_off_geometry, check_position_on_edge, check_redundant_face, check_ring_edge_curve, check_ring_edge_geometry, check_same_sense_curve, check_same_sense_geometry, check_self_int_face, check_self_int_geometry, check_shell_alone_fault, check_shell_region, check_sibs_of_edge_same_vertex, check_singularity, check_state_null, check_topol_off, check_topology_fault, check_topology_missing_geometry, check_vertex_on_face_surface, check_wireframe_edge_on_face_surface, /* values behind check_fault_bits_t: */ fault_bit_0 = 1000, fault_bit_1 = 1001, fault_bit_2 = 1002, fault_bit_3 = 1003, fault_bit_4 = 1004, fault_bit_5 = 1005, fault_bit_6 = 1006, fault_bit_7 = 1007, fault_bit_8 = 1008, fault_bit_9 = 1009 }
public static partial class check_fault_bits_t { public const check_state_t PK_CHECK_fault_corrupt_data_1 = check_state_t.fault_bit_0; public const check_state_t PK_CHECK_fault_corrupt_data_2 = check_state_t.fault_bit_1; public const check_state_t PK_CHECK_fault_data_no_domain = check_state_t.fault_bit_2; public const check_state_t PK_CHECK_fault_embedded_geom_bad_1 = check_state_t.fault_bit_3; public const check_state_t PK_CHECK_fault_embedded_geom_bad_2 = check_state_t.fault_bit_4; public const check_state_t PK_CHECK_fault_on_corrupt_data = check_state_t.fault_bit_5; public const check_state_t PK_CHECK_fault_orth_non_manifold = check_state_t.fault_bit_6; public const check_state_t PK_CHECK_fault_self_int = check_state_t.fault_bit_7; public const check_state_t PK_CHECK_fault_self_int_1 = check_state_t.fault_bit_8; public const check_state_t PK_CHECK_fault_self_int_2 = check_state_t.fault_bit_9; }
public struct check_fault_t { public check_state_t state; public ENTITY_t entity_1; public ENTITY_t entity_2; public VECTOR_t position; }
public enum transmit_format_t { PK_transmit_format_text, PK_transmit_format_binary }
public enum facet_go_normals_t { yes_c = 1 }
public enum facet_go_interleaved_t { no_c, yes_c }
public enum facet_shape_t { convex_c, cut_c, any_c }
public enum facet_match_t { geom_c, topol_c, trim_topol_c }
public enum facet_wire_edges_t { ignore_c, from_fin_c }
public enum facet_quality_t { no_c, yes_c }
public enum facet_inflect_t { no_c, yes_c }
public enum facet_ignore_t { none_c, small_c }
public enum facet_ignore_scope_t { global_c, local_c }
public enum facet_smp_t { no_c, yes_c }
public enum render_edge_t { no_c, yes_c }
public enum render_silhouette_t { no_c, with_norm_c }
public enum render_vis_t { all_c, no_c, hloh_c }
public struct facet_control_t {
  public LOGICAL_t is_curve_chord_tol, is_curve_chord_ang, is_surface_plane_tol, is_surface_plane_ang, is_facet_plane_tol, is_facet_plane_ang, is_max_facet_width, is_min_facet_width;
  public double curve_chord_tol, curve_chord_ang, surface_plane_tol, surface_plane_ang, facet_plane_tol, facet_plane_ang, max_facet_width, min_facet_width, ignore_value;
  public facet_shape_t shape; public facet_match_t match; public facet_wire_edges_t wire_edges; public facet_quality_t quality; public facet_inflect_t inflect; public facet_ignore_t ignore; public facet_ignore_scope_t ignore_scope;
}
public struct facet_go_option_t { public facet_go_normals_t go_normals; public facet_go_interleaved_t go_interleaved; }
public struct facet_choice_t { public LOGICAL_t facet_fin, fin_data, data_point_idx, data_normal_idx, point_vec, normal_vec, facet_face, fin_edge; public facet_smp_t smp; }

public static partial class ENTITY {
  public unsafe struct ask_description_o_t { public ask_description_o_t(bool d) {} }
}
public static partial class BODY {
  public enum type_t { solid, sheet, wire, general, empty, acorn, point, ucurve, usurface,
     SOLID = solid, SHEET = sheet, WIRE = wire, GENERAL = general, PK_BODY_type_empty_c = empty, PK_BODY_type_wire_c = wire, PK_BODY_type_acorn_c = acorn }
  public static readonly int check_extra_faults_all = 0;
  public struct check_o_t { public check_returns_t returns; public int extra_faults; public check_o_t(bool d) { returns = 0; extra_faults = 0; } }
  public struct boolean_o_t { public boolean_function_t function; public LOGICAL_t allow_disjoint, selective_merge, merge_imprinted; public boolean_o_t(bool d) { this = default; } }
  public struct transform_o_t { public transform_o_t(bool d) {} }
  public struct pick_topols_o_t { public LOGICAL_t is_curve_chord_ang, is_curve_chord_tol; public double curve_chord_ang, curve_chord_tol, max_edge_dist, max_vertex_dist; public int max_faces, max_edges, max_vertices; public pick_topols_o_t(bool d) { this = default; } }
  public struct pick_topols_item_t { public TOPOL_t entity; public int index; public double distance; public VECTOR_t position; }
  public unsafe struct pick_topols_r_t { public int n_faces, n_edges, n_vertices; public pick_topols_item_t* faces, edges, vertices; }
}
public static partial class TOPOL {
  public struct eval_mass_props_o_t { public mass_bound_t bound; public mass_t mass; public LOGICAL_t use_facets; public double facet_tol; public mass_periphery_t periphery; public eval_mass_props_o_t(bool d) { this = default; } }
  public struct track_r_t { }
  public struct local_r_t { public int status; }
  public struct render_line_o_t { public render_edge_t edge; public render_silhouette_t silhouette; public render_vis_t visibility; public LOGICAL_t is_curve_chord_tol, is_curve_chord_ang; public double curve_chord_tol, curve_chord_ang; public render_line_o_t(bool d) { this = default; } }
  public struct render_facet_o_t { public facet_control_t control; public facet_go_option_t go_option; public render_facet_o_t(bool d) { this = default; } }
  public struct facet_2_o_t { public facet_control_t control; public facet_choice_t choice; public facet_2_o_t(bool d) { this = default; } }
  public enum fctab_r_t { PK_FCTAB_facet_fin_c, PK_FCTAB_fin_data_c, PK_FCTAB_data_point_c, PK_FCTAB_data_normal_c, PK_FCTAB_point_vec_c, PK_FCTAB_normal_vec_c, PK_FCTAB_facet_face_c, PK_FCTAB_fin_edge_c }
  public struct facet_fin_t { public int facet; public int fin; }
  public unsafe struct fctab_facet_fin_t { public int length; public facet_fin_t* data; }
  public unsafe struct fctab_fin_data_t { public int* data; }
  public unsafe struct fctab_data_point_t { public int* point; }
  public unsafe struct fctab_data_normal_t { public int* normal; }
  public unsafe struct fctab_point_vec_t { public VECTOR_t* vec; }
  public unsafe struct fctab_normal_vec_t { public VECTOR_t* vec; }
  public unsafe struct fctab_facet_face_t { public FACE_t* face; }
  public struct fctab_fin_edge_t { /* dereferenced, never read */ }
  public unsafe struct fctab_table_u { public fctab_facet_fin_t* facet_fin; public fctab_fin_data_t* fin_data; public fctab_data_point_t* data_point_idx; public fctab_data_normal_t* data_normal_idx; public fctab_point_vec_t* point_vec; public fctab_normal_vec_t* normal_vec; public fctab_facet_face_t* facet_face; public fctab_fin_edge_t* fin_edge; }
  public struct facet_table_t { public fctab_r_t fctab; public fctab_table_u table; }
  public unsafe struct facet_2_r_t { public int number_of_tables; public facet_table_t* tables; }
}
public static partial class SESSION {
  public struct start_o_t { public start_o_t(bool d) {} }
  public struct smp_o_t { public thread_t thread_format; public int n_threads; public smp_o_t(bool d) { thread_format = 0; n_threads = 0; } }
  public struct kernel_version_t { public int major_version, minor_version, build; }
  public struct frustrum_t { public FSTART.f_t fstart; public FSTOP.f_t fstop; public FABORT.f_t fabort; public FMALLO.f_t fmallo; public FMFREE.f_t fmfree; public FFOPRD.f_t ffoprd; public UCOPRD.f_t ucoprd; public FFREAD.f_t ffread; public FFOPWR.f_t ffopwr; public UCOPWR.f_t ucopwr; public FFWRIT.f_t ffwrit; public FFCLOS.f_t ffclos; public GOOPSG.f_t goopsg; public GOCLSG.f_t goclsg; public GOSGMT.f_t gosgmt; }
}
public static partial class MEMORY {
  public unsafe delegate void* alloc_f_t(uint n);
  public unsafe delegate void free_f_t(void* p);
  public struct frustrum_t { public alloc_f_t alloc_fn; public free_f_t free_fn; }
}
public static partial class DELTA {
  public delegate code_t open_for_read_f_t(DELTA_t key);
  public unsafe delegate code_t open_for_write_f_t(PMARK_t pmark, DELTA_t* key);
  public unsafe delegate code_t read_f_t(DELTA_t key, uint n, byte* bytes);
  public unsafe delegate code_t write_f_t(DELTA_t key, uint n, byte* bytes);
  public delegate code_t close_f_t(DELTA_t key);
  public delegate code_t delete_f_t(DELTA_t key);
  public struct frustrum_t { public open_for_read_f_t open_for_read_fn; public open_for_write_f_t open_for_write_fn; public read_f_t read_fn; public write_f_t write_fn; public close_f_t close_fn; public delete_f_t delete_fn; }
}
public struct DELTA_t { public uint Value; public static explicit operator DELTA_t(uint v) => new DELTA_t{Value=v}; }
public static partial class FSTART { public unsafe delegate void f_t(int* ifail); }
public static partial class FSTOP { public unsafe delegate void f_t(int* ifail); }
public static partial class FABORT { public unsafe delegate void f_t(int* ifail); }
public static partial class FMALLO { public unsafe delegate void f_t(int* n, byte** mem, int* ifail); }
public static partial class FMFREE { public unsafe delegate void f_t(int* n, byte** mem, int* ifail); }
public static partial class FFOPRD { public unsafe delegate void f_t(int* guise, int* format, byte* name, int* namlen, int* skiphd, int* strid, int* ifail); }
public static partial class UCOPRD { public unsafe delegate int f_t(int guise, int format, UCHAR_t* name, LOGICAL_t skiphd, int* strid); }
public static partial class FFREAD { public unsafe delegate void f_t(int* guise, int* strid, int* nmax, byte* buffer, int* nactual, int* ifail); }
public static partial class FFOPWR { public unsafe delegate void f_t(int* guise, int* format, byte* name, int* namlen, byte* pd2hdr, int* pd2len, int* strid, int* ifail); }
public static partial class UCOPWR { public unsafe delegate int f_t(int guise, int format, UCHAR_t* name, byte* pd2hdr, int* strid); }
public static partial class FFWRIT { public unsafe delegate void f_t(int* guise, int* strid, int* nchars, byte* buffer, int* ifail); }
public static partial class FFCLOS { public unsafe delegate void f_t(int* guise, int* strid, int* action, int* ifail); }
public static partial class GOOPSG { public unsafe delegate void f_t(int* segtyp, int* ntags, int* tags, int* ngeom, double* geom, int* nlntp, int* lntp, int* ifail); }
public static partial class GOCLSG { public unsafe delegate void f_t(int* segtyp, int* ntags, int* tags, int* ngeom, double* geom, int* nlntp, int* lntp, int* ifail); }
public static partial class GOSGMT { public unsafe delegate void f_t(int* segtyp, int* ntags, int* tags, int* ngeom, double* geom, int* nlntp, int* lntp, int* ifail); }
public static partial class ASSEMBLY {
}
public static partial class INSTANCE { }
public static partial class PART {
  public struct receive_o_t { public transmit_format_t transmit_format; public LOGICAL_t receive_user_fields; public ATTDEF.mismatch_t attdef_mismatch; public receive_o_t(bool d) { this = default; } }
  public struct transmit_o_t { public transmit_format_t transmit_format; public LOGICAL_t transmit_nmnl_geometry, transmit_user_fields; public int transmit_version; public transmit_o_t(bool d) { this = default; } }
}
public static partial class FACE {
}
public static partial class EDGE {
}
public static partial class VERTEX {
}
public static partial class LOOP {
}
public static partial class FIN {
}
public static partial class REGION { }
public static partial class SURF {
}
public static partial class CURVE {
}
public static partial class POINT {
}
public static partial class TRANSF {
}
public static partial class ATTDEF {
  public enum mismatch_t { FAIL, IGNORE }
  public enum field_type_t { int_field, float_field, string_field, unicode_string_field }
  public enum class_t { ps_public_class, ug_public_class, ug_to_pstran_class, ps_to_ug_class, ug_future_class, ug_to_ps_class, any_class, internal_class }
  public unsafe struct sf_2_t { public byte* name; public class_t attdef_class; public int n_fields; public field_type_t* field_types; }
}
public static partial class ATTRIB {
}
public static partial class GEOM {
}
public static partial class CIRCLE { }
public static partial class CYL { }
public static partial class CONE { }
public static partial class VECTOR { }
public static partial class PARTITION {
  public struct make_pmark_o_v { public make_pmark_o_v(bool d) {} }
}
public static partial class PMARK {
  public struct goto_o_t { public goto_o_t(bool d) {} }
  public struct goto_o_v { public goto_o_v(bool d) {} public goto_o_v(goto_o_t o) {} }
}
public static partial class THREAD {
  public enum chain_type_t { }
  public struct chain_start_o_t { public chain_start_o_t(bool d) {} }
  public struct chain_stop_o_t { public chain_stop_o_t(bool d) {} }
}
public static partial class UNCLASSED { }
}
namespace PelvaNex.Selralia.PK_DEBUG_.Unsafe {
  using PelvaNex.Selralia.PK_.Unsafe;
  public struct report_start_o_t { public report_start_o_t(bool d) {} }
  public static partial class UNCLASSED {
  }
  public static partial class BODY {
    public struct compare_o_t { public int max_diffs; public LOGICAL_t all_tests, acc_dev_tests, class_tests, missing_tests, non_match_tests, num_tests, sense_tests, tol_dev_tests, tol_tests; public compare_o_t(bool d) { this = default; } }
  }
}
namespace PelvaNex.Selralia.PK_.CommonLib { public static partial class ERROR { public enum ErrorCodes { PK_ERROR_no_errors = 0, PK_ERROR_already_stopped = 1 } } }
namespace PelvaNex.Selralia.PK_ { public static partial class PK_ERROR_code_t { public const PelvaNex.Selralia.PK_.Unsafe.ERROR.code_t PK_ERROR_no_errors = PelvaNex.Selralia.PK_.Unsafe.ERROR.code_t.PK_ERROR_no_errors; } }
namespace PelvaNex.Selralia.PK_.Body { public class Placeholder_Body {} }
namespace PelvaNex.Selralia.PK_.Boolean { public class Placeholder_Boolean {} }
namespace PelvaNex.Selralia.PK_.File { public class Placeholder_File {} }
namespace PelvaNex.Selralia.PK_.PartitionRollback { public class Placeholder_PartitionRollback {} }
