// Stand-in for the Selralia modelling kernel, which can't be had here: the types and functions that the project calls,
// working on an in-memory model (see README, "Stand-ins").
// Body creation and check, topology queries, assemblies, instances and part queries.
namespace PelvaNex.Selralia.PK_.Unsafe {
using System;
using System.Collections.Generic;
using System.Linq;
using code_t = ERROR.code_t;

public static partial class BODY {
  /// <summary>Type of a body; for another topology entity, the type of its body.</summary>
  public static unsafe code_t ask_type(BODY_t b, type_t* t) {
    Ent x; if (!Model.Get(Model.BodyOf(b.Value), out x, CLASS_t.body)) return code_t.PK_ERROR_bad_tag;
    *t = (type_t)(int)x.Data[0]; return code_t.no_errors;
  }
  public static unsafe code_t ask_faces(BODY_t b, int* n, FACE_t** f) => Model.BodyList(b.Value, CLASS_t.face, n, f);
  public static unsafe code_t ask_edges(BODY_t b, int* n, EDGE_t** e) => Model.BodyList(b.Value, CLASS_t.edge, n, e);
  public static unsafe code_t ask_vertices(BODY_t b, int* n, VERTEX_t** v) => Model.BodyList(b.Value, CLASS_t.vertex, n, v);
  public static unsafe code_t ask_regions(BODY_t b, int* n, REGION_t** r) => Model.BodyList(b.Value, CLASS_t.region, n, r);

  /// <summary>Block x by y by z: centred on the basis location in x and y (x along ref_direction), from 0 to z along the axis.</summary>
  public static unsafe code_t create_solid_block(double x, double y, double z, AXIS2_sf_t* a, BODY_t* b) {
    *b = BODY_t.@null;
    V o, ax, rf; if (!(x > 0 && y > 0 && z > 0) || !Model.Basis(a, out o, out ax, out rf)) return code_t.PK_ERROR_bad_value;
    V yd = ax.Cross(rf);
    var p = new V[8];
    for (int i = 0; i < 8; i++) p[i] = o + ((i & 1) == 0 ? -x / 2 : x / 2) * rf + ((i & 2) == 0 ? -y / 2 : y / 2) * yd + ((i & 4) == 0 ? 0 : z) * ax;
    // faces as corner indices, counter-clockwise seen from outside
    int[][] faces = { new[] { 0, 2, 3, 1 }, new[] { 4, 5, 7, 6 }, new[] { 0, 1, 5, 4 }, new[] { 2, 6, 7, 3 }, new[] { 0, 4, 6, 2 }, new[] { 1, 3, 7, 5 } };
    *b = new BODY_t(Model.Polyhedron(type_t.solid, p, faces).Tag); return code_t.no_errors;
  }
  /// <summary>Rectangle x by y centred on the basis location, in the plane normal to the axis (x along ref_direction).</summary>
  public static unsafe code_t create_sheet_rectangle(double x, double y, AXIS2_sf_t* a, BODY_t* b) {
    *b = BODY_t.@null;
    V o, ax, rf; if (!(x > 0 && y > 0) || !Model.Basis(a, out o, out ax, out rf)) return code_t.PK_ERROR_bad_value;
    V yd = ax.Cross(rf);
    var p = new V[] { o - (x / 2) * rf - (y / 2) * yd, o + (x / 2) * rf - (y / 2) * yd, o + (x / 2) * rf + (y / 2) * yd, o - (x / 2) * rf + (y / 2) * yd };
    *b = new BODY_t(Model.Polyhedron(type_t.sheet, p, new[] { new[] { 0, 1, 2, 3 } }).Tag); return code_t.no_errors;
  }
  /// <summary>Sphere of radius r centred on the basis location: one spherical face, no edges or vertices.</summary>
  public static unsafe code_t create_solid_sphere(double r, AXIS2_sf_t* a, BODY_t* b) {
    *b = BODY_t.@null;
    V o, ax, rf; if (!(r > 0) || !Model.Basis(a, out o, out ax, out rf)) return code_t.PK_ERROR_bad_value;
    Ent body = Model.NewBody(type_t.solid);
    Ent outside = Model.AddShell(body, Model.AddRegion(body, false)), inside = Model.AddShell(body, Model.AddRegion(body, true));
    Model.AddFace(body, outside, inside, Model.AddGeom(body, CLASS_t.sphere, Model.Sf(o, ax, rf, r)), 1);
    *b = new BODY_t(body.Tag); return code_t.no_errors;
  }

  /// <summary>Local status the caller (DisplayWindow.ZoomAndEvents.cs) takes as a successful transform.</summary>
  const int TransformedOk = 21450;
  /// <summary>Transforms a body in place (as BODY.transform); the local status tells whether it was done.</summary>
  public static unsafe code_t transform_2(BODY_t b, TRANSF_t t, double tol, transform_o_t* o, TOPOL.track_r_t* tr, TOPOL.local_r_t* l) {
    int ontol;
    code_t e = transform(b, t, tol, &ontol, null, null);
    if (tr != null) *tr = new TOPOL.track_r_t();
    if (l != null) l->status = e == code_t.no_errors ? TransformedOk : 0;
    return e;
  }

  /// <summary>Checks a body's topology and geometry: one fault per entity in error, none for a valid body.</summary>
  public static unsafe code_t check(BODY_t b, check_o_t* o, int* n, check_fault_t** f) {
    *n = 0; *f = null;
    Ent body; if (!Model.Get(b.Value, out body, CLASS_t.body)) return code_t.PK_ERROR_bad_tag;
    var faults = Model.Check(body);
    *n = faults.Count; *f = faults.Count == 0 ? null : Model.AllocArray(faults);
    return code_t.no_errors;
  }
}

public static partial class FACE {
  public static unsafe code_t ask_body(FACE_t f, BODY_t* b) => Model.OwnerOf(f.Value, CLASS_t.face, b);
  public static unsafe code_t ask_edges(FACE_t f, int* n, EDGE_t** e) {
    if (Model.ClassOf(f.Value) != CLASS_t.face) return code_t.PK_ERROR_bad_tag;
    return Model.OutTags(Model.Kids(f.Value, CLASS_t.loop).SelectMany(l => Model.LoopEdges(l)).Distinct().ToList(), n, e);
  }
  public static unsafe code_t ask_loops(FACE_t f, int* n, LOOP_t** l) {
    if (Model.ClassOf(f.Value) != CLASS_t.face) return code_t.PK_ERROR_bad_tag;
    return Model.OutTags(Model.Kids(f.Value, CLASS_t.loop), n, l);
  }
  public static unsafe code_t ask_surf(FACE_t f, SURF_t* s) {
    Ent x; if (!Model.Get(f.Value, out x, CLASS_t.face)) return code_t.PK_ERROR_bad_tag;
    *s = new SURF_t(x.Refs[0]); return code_t.no_errors;
  }
  public static unsafe code_t ask_oriented_surf(FACE_t f, SURF_t* s, LOGICAL_t* sense) {
    Ent x; if (!Model.Get(f.Value, out x, CLASS_t.face)) return code_t.PK_ERROR_bad_tag;
    *s = new SURF_t(x.Refs[0]); *sense = x.Data[0] > 0; return code_t.no_errors;
  }
  /// <summary>Shells on the front (normal side) and back of the face; equal for a sheet.</summary>
  public static unsafe code_t ask_shells(FACE_t f, SHELL_t* two) {
    Ent x; if (!Model.Get(f.Value, out x, CLASS_t.face)) return code_t.PK_ERROR_bad_tag;
    two[0] = new SHELL_t(x.Refs[1]); two[1] = new SHELL_t(x.Refs[2]); return code_t.no_errors;
  }
  /// <summary>Parameter box of the face: from its boundary (edges sampled), the surface's box for a face without loops.</summary>
  public static unsafe code_t find_uvbox(FACE_t f, UVBOX_t* b) {
    Ent x, s; if (!Model.Get(f.Value, out x, CLASS_t.face) || !Model.Get(x.Refs[0], out s)) return code_t.PK_ERROR_bad_tag;
    double[] box = Model.SurfBox(s);
    var uv = new List<double[]>();
    foreach (int e in Model.Kids(f.Value, CLASS_t.loop).SelectMany(Model.LoopEdges).Distinct()) {
      Ent edge = Model.All[e]; Ent c = Model.Get(edge.Refs[0]); if (c == null) continue;
      for (int i = 0; i <= 16; i++) { V p, d; if (Model.CurveEval(c, edge.Data[0] + (edge.Data[1] - edge.Data[0]) * i / 16, out p, out d)) uv.Add(Model.SurfParam(s, p)); }
    }
    if (uv.Count > 0 && s.Class != CLASS_t.sphere) box = new[] { uv.Min(q => q[0]), uv.Min(q => q[1]), uv.Max(q => q[0]), uv.Max(q => q[1]) };
    else if (uv.Count > 0) { box[1] = uv.Min(q => q[1]); box[3] = uv.Max(q => q[1]); }
    for (int i = 0; i < 4; i++) b->param[i] = box[i];
    return code_t.no_errors;
  }
}
public static partial class EDGE {
  public static unsafe code_t ask_body(EDGE_t e, BODY_t* b) => Model.OwnerOf(e.Value, CLASS_t.edge, b);
  public static unsafe code_t ask_curve(EDGE_t e, CURVE_t* c) {
    Ent x; if (!Model.Get(e.Value, out x, CLASS_t.edge)) return code_t.PK_ERROR_bad_tag;
    *c = new CURVE_t(x.Refs[0]); return code_t.no_errors;
  }
  /// <summary>Edges of the stand-in have exact curves: no nominal curve.</summary>
  public static unsafe code_t ask_curve_nmnl(EDGE_t e, CURVE_t* c) {
    if (Model.ClassOf(e.Value) != CLASS_t.edge) return code_t.PK_ERROR_bad_tag;
    *c = CURVE_t.@null; return code_t.no_errors;
  }
  public static unsafe code_t ask_faces(EDGE_t e, int* n, FACE_t** f) {
    if (Model.ClassOf(e.Value) != CLASS_t.edge) return code_t.PK_ERROR_bad_tag;
    return Model.OutTags(Model.Kids(e.Value, CLASS_t.fin).Select(Model.FaceOfFin).Distinct().ToList(), n, f);
  }
  public static unsafe code_t ask_fins(EDGE_t e, int* n, FIN_t** f) {
    if (Model.ClassOf(e.Value) != CLASS_t.edge) return code_t.PK_ERROR_bad_tag;
    return Model.OutTags(Model.Kids(e.Value, CLASS_t.fin), n, f);
  }
  public static unsafe code_t ask_precision(EDGE_t e, double* p) {
    if (Model.ClassOf(e.Value) != CLASS_t.edge) return code_t.PK_ERROR_bad_tag;
    *p = Model.Precision; return code_t.no_errors;
  }
  public static unsafe code_t ask_vertices(EDGE_t e, VERTEX_t* two) {
    Ent x; if (!Model.Get(e.Value, out x, CLASS_t.edge)) return code_t.PK_ERROR_bad_tag;
    two[0] = new VERTEX_t(x.Refs[1]); two[1] = new VERTEX_t(x.Refs[2]); return code_t.no_errors;
  }
  public static unsafe code_t find_interval(EDGE_t e, INTERVAL_t* i) {
    Ent x; if (!Model.Get(e.Value, out x, CLASS_t.edge)) return code_t.PK_ERROR_bad_tag;
    i->value[0] = x.Data[0]; i->value[1] = x.Data[1]; return code_t.no_errors;
  }
}
public static partial class FIN {
  /// <summary>Fins of the stand-in have no curves of their own (their edge's curve is exact).</summary>
  public static unsafe code_t ask_curve(FIN_t f, CURVE_t* c) {
    if (Model.ClassOf(f.Value) != CLASS_t.fin) return code_t.PK_ERROR_bad_tag;
    *c = CURVE_t.@null; return code_t.no_errors;
  }
  public static unsafe code_t ask_face(FIN_t f, FACE_t* face) {
    if (Model.ClassOf(f.Value) != CLASS_t.fin) return code_t.PK_ERROR_bad_tag;
    *face = new FACE_t(Model.FaceOfFin(f.Value)); return code_t.no_errors;
  }
  /// <summary>Interval of the fin's edge on the edge curve.</summary>
  public static unsafe code_t find_interval(FIN_t f, INTERVAL_t* i) {
    Ent x; if (!Model.Get(f.Value, out x, CLASS_t.fin)) return code_t.PK_ERROR_bad_tag;
    return EDGE.find_interval(new EDGE_t(x.Refs[1]), i);
  }
}
public static partial class LOOP {
  public static unsafe code_t ask_body(LOOP_t l, BODY_t* b) => Model.OwnerOf(l.Value, CLASS_t.loop, b);
  public static unsafe code_t ask_edges(LOOP_t l, int* n, EDGE_t** e) {
    if (Model.ClassOf(l.Value) != CLASS_t.loop) return code_t.PK_ERROR_bad_tag;
    return Model.OutTags(Model.LoopEdges(l.Value), n, e);
  }
  /// <summary>Vertices met going round the loop (the start vertex of each fin).</summary>
  public static unsafe code_t ask_vertices(LOOP_t l, int* n, VERTEX_t** v) {
    if (Model.ClassOf(l.Value) != CLASS_t.loop) return code_t.PK_ERROR_bad_tag;
    return Model.OutTags(Model.Kids(l.Value, CLASS_t.fin).Select(f => Model.FinEnds(f)[0]).Where(t => t != 0).ToList(), n, v);
  }
}
public static partial class VERTEX {
  public static unsafe code_t ask_body(VERTEX_t v, BODY_t* b) => Model.OwnerOf(v.Value, CLASS_t.vertex, b);
  public static unsafe code_t ask_oriented_edges(VERTEX_t v, int* n, EDGE_t** e, LOGICAL_t** s) {
    Ent x; if (!Model.Get(v.Value, out x, CLASS_t.vertex)) return code_t.PK_ERROR_bad_tag;
    List<int> edges = Model.Owned(x.Owner, CLASS_t.edge).Where(t => Model.All[t].Refs[1] == v.Value || Model.All[t].Refs[2] == v.Value).ToList();
    Model.OutTags(edges, n, e);
    if (s != null) *s = edges.Count == 0 ? null : Model.AllocArray(edges.Select(t => (LOGICAL_t)(Model.All[t].Refs[1] == v.Value)).ToList());
    return code_t.no_errors;
  }
  public static unsafe code_t ask_point(VERTEX_t v, POINT_t* p) {
    Ent x; if (!Model.Get(v.Value, out x, CLASS_t.vertex)) return code_t.PK_ERROR_bad_tag;
    *p = new POINT_t(x.Refs[0]); return code_t.no_errors;
  }
  public static unsafe code_t ask_precision(VERTEX_t v, double* p) {
    if (Model.ClassOf(v.Value) != CLASS_t.vertex) return code_t.PK_ERROR_bad_tag;
    *p = Model.Precision; return code_t.no_errors;
  }
}
public static partial class REGION {
  public static unsafe code_t is_solid(REGION_t r, LOGICAL_t* s) {
    Ent x; if (!Model.Get(r.Value, out x, CLASS_t.region)) return code_t.PK_ERROR_bad_tag;
    *s = x.Data[0] != 0; return code_t.no_errors;
  }
}

public static partial class ASSEMBLY {
  public static unsafe code_t ask_instances(ASSEMBLY_t a, int* n, INSTANCE_t** i) {
    if (Model.ClassOf(a.Value) != CLASS_t.assembly) return code_t.PK_ERROR_bad_tag;
    return Model.OutTags(Model.Kids(a.Value, CLASS_t.instance), n, i);
  }
  /// <summary>Parts instanced in the assembly and, below it, in its sub-assemblies.</summary>
  public static unsafe code_t ask_parts(ASSEMBLY_t a, int* n, PART_t** p) {
    if (Model.ClassOf(a.Value) != CLASS_t.assembly) return code_t.PK_ERROR_bad_tag;
    var parts = new List<int>();
    for (var todo = new Queue<int>(new[] { a.Value }); todo.Count > 0;)
      foreach (int i in Model.Kids(todo.Dequeue(), CLASS_t.instance)) {
        int part = Model.All[i].Refs[1];
        if (parts.Contains(part)) continue;
        parts.Add(part); if (Model.ClassOf(part) == CLASS_t.assembly) todo.Enqueue(part);
      }
    return Model.OutTags(parts, n, p);
  }
  /// <summary>Part and transform of each instance (of a levelled assembly).</summary>
  public static unsafe code_t ask_parts_transfs(ASSEMBLY_t a, int* n, PART_t** p, TRANSF_t** t) {
    if (Model.ClassOf(a.Value) != CLASS_t.assembly) return code_t.PK_ERROR_bad_tag;
    List<int> inst = Model.Kids(a.Value, CLASS_t.instance);
    Model.OutTags(inst.Select(i => Model.All[i].Refs[1]).ToList(), n, p);
    return Model.OutTags(inst.Select(i => Model.All[i].Refs[2]).ToList(), n, t);
  }
  /// <summary>New assembly with one instance per body below a (or of a itself if it is a body), transforms composed.</summary>
  public static unsafe code_t make_level_assembly(ASSEMBLY_t a, ASSEMBLY_t* l) {
    *l = ASSEMBLY_t.@null;
    if (!Model.IsPart(a.Value) && Model.ClassOf(a.Value) != CLASS_t.assembly) return code_t.PK_ERROR_bad_tag;
    Ent level = Model.New(CLASS_t.assembly, 0);
    Model.Level(level, a.Value, null);
    *l = new ASSEMBLY_t(level.Tag); return code_t.no_errors;
  }
  /// <summary>Moves every instance of the assembly by t (applied after the instance's own transform).</summary>
  public static code_t transform(ASSEMBLY_t a, TRANSF_t t) {
    if (Model.ClassOf(a.Value) != CLASS_t.assembly || Model.ClassOf(t.Value) != CLASS_t.transf) return code_t.PK_ERROR_bad_tag;
    foreach (int i in Model.Kids(a.Value, CLASS_t.instance)) {
      Ent inst = Model.All[i];
      inst.Refs[2] = Model.New(CLASS_t.transf, 0, null, Model.Mul(Model.All[t.Value].Data, Model.Matrix(inst.Refs[2]))).Tag;
    }
    return code_t.no_errors;
  }
}
public static partial class INSTANCE {
  public static unsafe code_t ask(INSTANCE_t i, INSTANCE_sf_t* sf) {
    Ent x; if (!Model.Get(i.Value, out x, CLASS_t.instance)) return code_t.PK_ERROR_bad_tag;
    sf->assembly = new ASSEMBLY_t(x.Refs[0]); sf->part = new PART_t(x.Refs[1]); sf->transf = new TRANSF_t(x.Refs[2]);
    return code_t.no_errors;
  }
}
public static partial class PART {
  /// <summary>Attribute definitions of the attributes in a part.</summary>
  public static unsafe code_t ask_all_attdefs(PART_t p, int* n, ATTDEF_t** a) {
    if (!Model.IsPart(p.Value)) return code_t.PK_ERROR_bad_tag;
    return Model.OutTags(Model.Closure(p.Value).Where(e => e.Class == CLASS_t.attrib).Select(e => e.Refs[0]).Distinct().ToList(), n, a);
  }
  public static unsafe code_t ask_construction_curves(PART_t p, int* n, CURVE_t** c) => Model.Construction(p.Value, Model.IsCurve, n, c);
  public static unsafe code_t ask_construction_surfs(PART_t p, int* n, SURF_t** s) => Model.Construction(p.Value, Model.IsSurf, n, s);
  public static unsafe code_t ask_construction_points(PART_t p, int* n, POINT_t** pt) => Model.Construction(p.Value, c => c == CLASS_t.point, n, pt);
  /// <summary>Instances (in any assembly) of a part.</summary>
  public static unsafe code_t ask_ref_instances(PART_t p, int* n, INSTANCE_t** i) {
    if (Model.Get(p.Value) == null) return code_t.PK_ERROR_bad_tag;
    return Model.OutTags(Model.All.Values.Where(e => e.Class == CLASS_t.instance && e.Refs[1] == p.Value).Select(e => e.Tag).OrderBy(t => t).ToList(), n, i);
  }
  /// <summary>Entity of class c (surf/curve/geom match their kinds) with the identifier in the part; the null tag if none.</summary>
  public static unsafe code_t find_entity_by_ident(PART_t p, CLASS_t c, int ident, ENTITY_t* e) {
    *e = ENTITY_t.@null;
    if (!Model.IsPart(p.Value)) return code_t.PK_ERROR_bad_tag;
    Ent x = Model.Closure(p.Value).FirstOrDefault(q => q.Ident == ident && (q.Class == c || (c == CLASS_t.surf && Model.IsSurf(q.Class))
      || (c == CLASS_t.curve && Model.IsCurve(q.Class)) || (c == CLASS_t.geom && Model.IsGeom(q.Class))));
    if (x != null) *e = new ENTITY_t(x.Tag);
    return code_t.no_errors;
  }
}

internal static unsafe partial class Model {
  public const double Precision = 1e-8;
  public static code_t BodyList<T>(int body, CLASS_t cls, int* n, T** arr) where T : unmanaged {
    if (ClassOf(body) != CLASS_t.body) { *n = 0; if (arr != null) *arr = null; return code_t.PK_ERROR_bad_tag; }
    return OutTags(cls == CLASS_t.region ? Kids(body, cls) : Owned(body, cls), n, arr);
  }
  public static code_t OwnerOf(int tag, CLASS_t cls, BODY_t* b) {
    Ent x; if (!Get(tag, out x, cls)) return code_t.PK_ERROR_bad_tag;
    *b = new BODY_t(x.Owner); return code_t.no_errors;
  }
  public static int FaceOfFin(int fin) => All[All[fin].Refs[0]].Refs[0];
  public static List<int> LoopEdges(int loop) => Kids(loop, CLASS_t.fin).Select(f => All[f].Refs[1]).ToList();
  /// <summary>Start and end vertex of a fin in its loop's direction.</summary>
  public static int[] FinEnds(int fin) { Ent f = All[fin], e = All[f.Refs[1]]; return f.Data[0] > 0 ? new[] { e.Refs[1], e.Refs[2] } : new[] { e.Refs[2], e.Refs[1] }; }
  public static code_t Construction<T>(int part, Func<CLASS_t, bool> kind, int* n, T** arr) where T : unmanaged {
    if (!IsPart(part)) { *n = 0; if (arr != null) *arr = null; return code_t.PK_ERROR_bad_tag; }
    var used = new HashSet<int>(All.Values.Where(e => e.Owner == part && IsTopol(e.Class)).SelectMany(e => e.Refs));
    return OutTags(Owned(part).Where(t => kind(All[t].Class) && !used.Contains(t)).ToList(), n, arr);
  }
  /// <summary>Unit axis and ref_direction of a basis (ref_direction made perpendicular); false if they are zero or parallel.</summary>
  public static bool Basis(AXIS2_sf_t* a, out V o, out V ax, out V rf) {
    o = Pt(a->location); ax = Dir(a->axis).Unit; rf = Dir(a->ref_direction);
    rf = (rf - rf.Dot(ax) * ax).Unit;
    return ax.Length > 0.5 && rf.Length > 0.5;
  }
  public static double[] Sf(V o, V d) => o.Arr.Concat(d.Arr).ToArray();
  public static double[] Sf(V o, V ax, V rf, params double[] more) => o.Arr.Concat(ax.Arr).Concat(rf.Arr).Concat(more).ToArray();
  /// <summary>Body of planar faces given by corner indices (counter-clockwise seen from the front): a solid has a void
  /// and a solid region, a sheet only the void region with the faces' both sides in its shell.</summary>
  public static Ent Polyhedron(BODY.type_t type, V[] p, int[][] faces) {
    Ent body = NewBody(type);
    Ent outside = AddShell(body, AddRegion(body, false));
    Ent inside = type == BODY.type_t.solid ? AddShell(body, AddRegion(body, true)) : outside;
    Ent[] verts = p.Select(q => AddVertex(body, q)).ToArray();
    var edges = new Dictionary<long, Ent>();
    foreach (int[] f in faces) {
      V normal = (p[f[1]] - p[f[0]]).Cross(p[f[2]] - p[f[1]]).Unit, centre = (1.0 / f.Length) * f.Aggregate(new V(), (s, i) => s + p[i]);
      Ent face = AddFace(body, outside, inside, AddGeom(body, CLASS_t.plane, Sf(centre, normal, (p[f[1]] - p[f[0]]).Unit)), 1);
      Ent loop = AddLoop(body, face);
      for (int k = 0; k < f.Length; k++) {
        int a = f[k], b = f[(k + 1) % f.Length]; long key = (long)Math.Min(a, b) << 32 | (uint)Math.Max(a, b);
        Ent edge;
        if (!edges.TryGetValue(key, out edge)) {
          int lo = Math.Min(a, b), hi = Math.Max(a, b);
          edge = edges[key] = AddEdge(body, AddGeom(body, CLASS_t.line, Sf(p[lo], (p[hi] - p[lo]).Unit)), verts[lo], verts[hi], 0, (p[hi] - p[lo]).Length);
        }
        AddFin(body, loop, edge, a < b ? 1 : -1);
      }
    }
    return body;
  }
  /// <summary>Adds to level one instance per body below part (composing transforms with m, applied after).</summary>
  public static void Level(Ent level, int part, double[] m) {
    if (ClassOf(part) == CLASS_t.body) {
      int t = m == null ? 0 : New(CLASS_t.transf, 0, null, m).Tag;
      level.Kids.Add(New(CLASS_t.instance, level.Tag, new[] { level.Tag, part, t }).Tag);
      return;
    }
    foreach (int i in Kids(part, CLASS_t.instance)) {
      Ent inst = All[i]; double[] mi = Get(inst.Refs[2]) == null ? null : Matrix(inst.Refs[2]);
      Level(level, inst.Refs[1], m == null ? mi : mi == null ? m : Mul(m, mi));
    }
  }
  /// <summary>Faults of a body: missing geometry, open or disordered loops, vertices and edges off their curves and surfaces,
  /// edges of a solid not shared by two oppositely directed fins, solids without faces.</summary>
  public static List<check_fault_t> Check(Ent body) {
    var faults = new List<check_fault_t>();
    Action<check_state_t, int, int, V> add = (s, e1, e2, at) => { var f = new check_fault_t { state = s, entity_1 = e1, entity_2 = e2 }; f.position = Vec(at); faults.Add(f); };
    Func<int, V> pos = v => { Ent pt = Get(Get(v)?.Refs[0] ?? 0); return pt == null ? new V() : new V(pt.Data, 0); };
    bool solid = (BODY.type_t)(int)body.Data[0] == BODY.type_t.solid;
    List<int> faces = Owned(body.Tag, CLASS_t.face);
    if (solid && faces.Count == 0) add(check_state_t.check_body_region, body.Tag, 0, new V());
    foreach (int v in Owned(body.Tag, CLASS_t.vertex)) if (Get(All[v].Refs[0]) == null) add(check_state_t.check_topology_missing_geometry, v, 0, new V());
    foreach (int e in Owned(body.Tag, CLASS_t.edge)) {
      Ent edge = All[e], c = Get(edge.Refs[0]);
      if (c == null || !IsCurve(c.Class)) { add(check_state_t.check_topology_missing_geometry, e, 0, new V()); continue; }
      for (int k = 0; k < 2; k++) {
        V p, d; if (edge.Refs[1 + k] == 0 || !CurveEval(c, edge.Data[k], out p, out d)) continue;
        if ((p - pos(edge.Refs[1 + k])).Length > 1e-6 * Math.Max(1, p.Length)) add(check_state_t.check_vertex_on_face_surface, edge.Refs[1 + k], e, pos(edge.Refs[1 + k]));
      }
      List<int> fins = Kids(e, CLASS_t.fin);
      if (solid && (fins.Count != 2 || All[fins[0]].Data[0] == All[fins[1]].Data[0])) add(check_state_t.check_topology_fault, e, 0, pos(edge.Refs[1]));
    }
    foreach (int f in faces) {
      Ent face = All[f], s = Get(face.Refs[0]);
      if (s == null || !IsSurf(s.Class)) { add(check_state_t.check_topology_missing_geometry, f, 0, new V()); continue; }
      foreach (int l in Kids(f, CLASS_t.loop)) {
        List<int> fins = Kids(l, CLASS_t.fin);
        for (int k = 0; k < fins.Count; k++)
          if (FinEnds(fins[k])[1] != FinEnds(fins[(k + 1) % fins.Count])[0]) add(check_state_t.check_order_loop_fin, l, fins[k], pos(FinEnds(fins[k])[1]));
        foreach (int e in LoopEdges(l)) {
          Ent edge = All[e], c = Get(edge.Refs[0]); if (c == null) continue;
          for (int i = 0; i <= 4; i++) {
            V p, d; if (!CurveEval(c, edge.Data[0] + (edge.Data[1] - edge.Data[0]) * i / 4, out p, out d)) continue;
            if (SurfDistance(s, p) > 1e-6 * Math.Max(1, p.Length)) { add(check_state_t.check_edge_on_face_surface, e, f, p); break; }
          }
        }
      }
    }
    return faults;
  }
}
}
