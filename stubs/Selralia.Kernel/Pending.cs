// Stand-in for the Selralia modelling kernel, which can't be had here: the types and functions that the project calls,
// working on an in-memory model (see README, "Stand-ins").
// Functions the stand-in does not do yet: they answer Model.NotDone (PK_ERROR_not_implemented). Whoever implements one
// moves it from here into a file of their own (the API classes are partial).
namespace PelvaNex.Selralia.PK_.Unsafe {
using code_t = ERROR.code_t;
public static partial class ENTITY {
  public static unsafe code_t ask_class(ENTITY_t e, CLASS_t* c) => Model.NotDone;
  public static unsafe code_t ask_identifier(ENTITY_t e, int* id) => Model.NotDone;
  public static unsafe code_t ask_attribs(ENTITY_t e, ATTDEF_t d, int* n, ATTRIB_t** a) => Model.NotDone;
  public static unsafe code_t ask_first_attrib(ENTITY_t e, ATTDEF_t d, ATTRIB_t* a) => Model.NotDone;
  public static unsafe code_t ask_owning_groups(ENTITY_t e, int* n, GROUP_t** g) => Model.NotDone;
  public static unsafe code_t ask_description(ENTITY_t e, ask_description_o_t* o, byte** s) => Model.NotDone;
  public static unsafe code_t @is(ENTITY_t e, LOGICAL_t* r) => Model.NotDone;
  public static unsafe code_t is_part(ENTITY_t e, LOGICAL_t* r) => Model.NotDone;
  public static unsafe code_t copy(ENTITY_t e, ENTITY_t* c) => Model.NotDone;
  public static unsafe code_t delete(int n, ENTITY_t* e) => Model.NotDone;
}
public static partial class BODY {
  public static unsafe code_t ask_type(BODY_t b, type_t* t) => Model.NotDone;
  public static unsafe code_t ask_faces(BODY_t b, int* n, FACE_t** f) => Model.NotDone;
  public static unsafe code_t ask_edges(BODY_t b, int* n, EDGE_t** e) => Model.NotDone;
  public static unsafe code_t ask_vertices(BODY_t b, int* n, VERTEX_t** v) => Model.NotDone;
  public static unsafe code_t ask_regions(BODY_t b, int* n, REGION_t** r) => Model.NotDone;
  public static unsafe code_t check(BODY_t b, check_o_t* o, int* n, check_fault_t** f) => Model.NotDone;
  public static unsafe code_t create_solid_block(double x, double y, double z, AXIS2_sf_t* a, BODY_t* b) => Model.NotDone;
  public static unsafe code_t create_sheet_rectangle(double x, double y, AXIS2_sf_t* a, BODY_t* b) => Model.NotDone;
  public static unsafe code_t create_solid_sphere(double r, AXIS2_sf_t* a, BODY_t* b) => Model.NotDone;
  public static unsafe code_t transform(BODY_t b, TRANSF_t t, double tol, int* ontol, void* p5, void* p6) => Model.NotDone;
  public static unsafe code_t transform_2(BODY_t b, TRANSF_t t, double tol, transform_o_t* o, TOPOL.track_r_t* tr, TOPOL.local_r_t* l) => Model.NotDone;
  public static unsafe code_t pick_topols(int n, PART_t* parts, TRANSF_t* transfs, AXIS1_sf_t* ray, pick_topols_o_t* o, pick_topols_r_t* r) => Model.NotDone;
}
public static partial class TOPOL {
  public static unsafe code_t eval_mass_props(int n, TOPOL_t* t, double acc, eval_mass_props_o_t* o, double* amount, double* mass, double* cog, double* moi, double* periphery) => Model.NotDone;
  public static unsafe code_t find_box(TOPOL_t t, BOX_t* b) => Model.NotDone;
  public static unsafe code_t render_line(int n, TOPOL_t* t, TRANSF_t* tr, TRANSF_t view, render_line_o_t* o) => Model.NotDone;
  public static unsafe code_t render_facet(int n, TOPOL_t* t, TRANSF_t* tr, TRANSF_t view, render_facet_o_t* o) => Model.NotDone;
  public static unsafe code_t facet_2(int n, TOPOL_t* t, TRANSF_t* tr, facet_2_o_t* o, facet_2_r_t* r) => Model.NotDone;
  public static unsafe code_t facet_2_r_f(facet_2_r_t* r) => Model.NotDone;
}
public static partial class ASSEMBLY {
  public static unsafe code_t ask_instances(ASSEMBLY_t a, int* n, INSTANCE_t** i) => Model.NotDone;
  public static unsafe code_t ask_parts(ASSEMBLY_t a, int* n, PART_t** p) => Model.NotDone;
  public static unsafe code_t ask_parts_transfs(ASSEMBLY_t a, int* n, PART_t** p, TRANSF_t** t) => Model.NotDone;
  public static unsafe code_t make_level_assembly(ASSEMBLY_t a, ASSEMBLY_t* l) => Model.NotDone;
  public static code_t transform(ASSEMBLY_t a, TRANSF_t t) => Model.NotDone;
}
public static partial class INSTANCE {
  public static unsafe code_t ask(INSTANCE_t i, INSTANCE_sf_t* sf) => Model.NotDone;
}
public static partial class PART {
  public static unsafe code_t ask_all_attdefs(PART_t p, int* n, ATTDEF_t** a) => Model.NotDone;
  public static unsafe code_t ask_construction_curves(PART_t p, int* n, CURVE_t** c) => Model.NotDone;
  public static unsafe code_t ask_construction_surfs(PART_t p, int* n, SURF_t** s) => Model.NotDone;
  public static unsafe code_t ask_construction_points(PART_t p, int* n, POINT_t** pt) => Model.NotDone;
  public static unsafe code_t ask_ref_instances(PART_t p, int* n, INSTANCE_t** i) => Model.NotDone;
  public static unsafe code_t find_entity_by_ident(PART_t p, CLASS_t c, int ident, ENTITY_t* e) => Model.NotDone;
}
public static partial class FACE {
  public static unsafe code_t ask_body(FACE_t f, BODY_t* b) => Model.NotDone;
  public static unsafe code_t ask_edges(FACE_t f, int* n, EDGE_t** e) => Model.NotDone;
  public static unsafe code_t ask_loops(FACE_t f, int* n, LOOP_t** l) => Model.NotDone;
  public static unsafe code_t ask_surf(FACE_t f, SURF_t* s) => Model.NotDone;
  public static unsafe code_t ask_oriented_surf(FACE_t f, SURF_t* s, LOGICAL_t* sense) => Model.NotDone;
  public static unsafe code_t ask_shells(FACE_t f, SHELL_t* two) => Model.NotDone;
  public static unsafe code_t find_uvbox(FACE_t f, UVBOX_t* b) => Model.NotDone;
  public static unsafe code_t intersect_curve(FACE_t f, CURVE_t c, INTERVAL_t i, int* n, VECTOR_t** pts, UV_t** uvs, double** ts, TOPOL_t** topols, intersect_fc_t** types) => Model.NotDone;
}
public static partial class EDGE {
  public static unsafe code_t ask_body(EDGE_t e, BODY_t* b) => Model.NotDone;
  public static unsafe code_t ask_curve(EDGE_t e, CURVE_t* c) => Model.NotDone;
  public static unsafe code_t ask_curve_nmnl(EDGE_t e, CURVE_t* c) => Model.NotDone;
  public static unsafe code_t ask_faces(EDGE_t e, int* n, FACE_t** f) => Model.NotDone;
  public static unsafe code_t ask_fins(EDGE_t e, int* n, FIN_t** f) => Model.NotDone;
  public static unsafe code_t ask_precision(EDGE_t e, double* p) => Model.NotDone;
  public static unsafe code_t ask_vertices(EDGE_t e, VERTEX_t* two) => Model.NotDone;
  public static unsafe code_t find_interval(EDGE_t e, INTERVAL_t* i) => Model.NotDone;
}
public static partial class VERTEX {
  public static unsafe code_t ask_body(VERTEX_t v, BODY_t* b) => Model.NotDone;
  public static unsafe code_t ask_oriented_edges(VERTEX_t v, int* n, EDGE_t** e, LOGICAL_t** s) => Model.NotDone;
  public static unsafe code_t ask_point(VERTEX_t v, POINT_t* p) => Model.NotDone;
  public static unsafe code_t ask_precision(VERTEX_t v, double* p) => Model.NotDone;
}
public static partial class LOOP {
  public static unsafe code_t ask_body(LOOP_t l, BODY_t* b) => Model.NotDone;
  public static unsafe code_t ask_edges(LOOP_t l, int* n, EDGE_t** e) => Model.NotDone;
  public static unsafe code_t ask_vertices(LOOP_t l, int* n, VERTEX_t** v) => Model.NotDone;
}
public static partial class FIN {
  public static unsafe code_t ask_curve(FIN_t f, CURVE_t* c) => Model.NotDone;
  public static unsafe code_t ask_face(FIN_t f, FACE_t* face) => Model.NotDone;
  public static unsafe code_t find_interval(FIN_t f, INTERVAL_t* i) => Model.NotDone;
}
public static partial class REGION {
  public static unsafe code_t is_solid(REGION_t r, LOGICAL_t* s) => Model.NotDone;
}
public static partial class SURF {
  public static unsafe code_t ask_faces(SURF_t s, int* n, FACE_t** f) => Model.NotDone;
  public static unsafe code_t ask_part(SURF_t s, PART_t* p) => Model.NotDone;
  public static unsafe code_t ask_uvbox(SURF_t s, UVBOX_t* b) => Model.NotDone;
  public static unsafe code_t eval(SURF_t s, UV_t uv, int nu, int nv, LOGICAL_t triang, VECTOR_t* p) => Model.NotDone;
  public static unsafe code_t eval_with_normal(SURF_t s, UV_t uv, int nu, int nv, LOGICAL_t triang, VECTOR_t* p, VECTOR_t* n) => Model.NotDone;
  public static unsafe code_t make_curve_u_isoparam(SURF_t s, double u, CURVE_t* c) => Model.NotDone;
  public static unsafe code_t make_curve_v_isoparam(SURF_t s, double v, CURVE_t* c) => Model.NotDone;
  public static unsafe code_t make_sheet_body(SURF_t s, UVBOX_t b, BODY_t* body) => Model.NotDone;
}
public static partial class CURVE {
  public static unsafe code_t ask_interval(CURVE_t c, INTERVAL_t* i) => Model.NotDone;
  public static unsafe code_t ask_param(CURVE_t c, PARAM_sf_t* p) => Model.NotDone;
  public static unsafe code_t ask_part(CURVE_t c, PART_t* p) => Model.NotDone;
  public static unsafe code_t eval(CURVE_t c, double t, int nd, VECTOR_t* p) => Model.NotDone;
  public static unsafe code_t eval_with_tangent(CURVE_t c, double t, int nd, VECTOR_t* p, VECTOR_t* tan) => Model.NotDone;
  public static unsafe code_t make_bcurve(CURVE_t c, INTERVAL_t i, LOGICAL_t a, LOGICAL_t b, double tol, BCURVE_t* bc, LOGICAL_t* exact) => Model.NotDone;
  public static unsafe code_t make_wire_body(CURVE_t c, INTERVAL_t i, BODY_t* b) => Model.NotDone;
  public static unsafe code_t parameterise_vector(CURVE_t c, VECTOR_t v, double* t) => Model.NotDone;
}
public static partial class POINT {
  public static unsafe code_t ask(POINT_t p, POINT_sf_t* sf) => Model.NotDone;
  public static unsafe code_t ask_part(POINT_t p, PART_t* part) => Model.NotDone;
  public static unsafe code_t create(POINT_sf_t* sf, POINT_t* p) => Model.NotDone;
}
public static partial class TRANSF {
  public static unsafe code_t ask(TRANSF_t t, TRANSF_sf_t* sf) => Model.NotDone;
  public static unsafe code_t create(TRANSF_sf_t* sf, TRANSF_t* t) => Model.NotDone;
  public static unsafe code_t create_translation(VECTOR_t v, TRANSF_t* t) => Model.NotDone;
  public static unsafe code_t transform(TRANSF_t a, TRANSF_t b, TRANSF_t* r) => Model.NotDone;
}
public static partial class ATTDEF {
  public static unsafe code_t find(byte* name, ATTDEF_t* a) => Model.NotDone;
  public static unsafe code_t ask_2(ATTDEF_t a, sf_2_t* sf) => Model.NotDone;
}
public static partial class ATTRIB {
  public static unsafe code_t ask_attdef(ATTRIB_t a, ATTDEF_t* d) => Model.NotDone;
  public static unsafe code_t ask_doubles(ATTRIB_t a, int field, int* n, double** v) => Model.NotDone;
  public static unsafe code_t ask_ints(ATTRIB_t a, int field, int* n, int** v) => Model.NotDone;
  public static unsafe code_t ask_string(ATTRIB_t a, int field, byte** s) => Model.NotDone;
  public static unsafe code_t _ask_ustring(ATTRIB_t a, int field, char** s) => Model.NotDone;
}
public static partial class GEOM {
  public static code_t delete_single(GEOM_t g) => Model.NotDone;
  public static unsafe code_t transform(GEOM_t g, TRANSF_t t, double tol, GEOM_t* r, LOGICAL_t* ap203) => Model.NotDone;
}
public static partial class CIRCLE {
  public static unsafe code_t ask(CIRCLE_t c, CIRCLE_sf_t* sf) => Model.NotDone;
}
public static partial class CYL {
  public static unsafe code_t ask(CYL_t c, CYL_sf_t* sf) => Model.NotDone;
}
public static partial class CONE {
  public static unsafe code_t ask(CONE_t c, CONE_sf_t* sf) => Model.NotDone;
}
public static partial class VECTOR {
  public static unsafe code_t perpendicular(VECTOR1_t a, VECTOR_t b, VECTOR1_t* r) => Model.NotDone;
}
}
namespace PelvaNex.Selralia.PK_DEBUG_.Unsafe {
  using PelvaNex.Selralia.PK_.Unsafe;
  public static partial class UNCLASSED {
    public static unsafe ERROR.code_t report_start(byte* file, report_start_o_t* o) => Model.NotDone;
    public static ERROR.code_t report_stop() => Model.NotDone;
  }
}
