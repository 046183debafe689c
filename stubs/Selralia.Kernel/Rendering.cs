// Stand-in for the Selralia modelling kernel, which can't be had here: the types and functions that the project calls,
// working on an in-memory model (see README, "Stand-ins").
// Drawing and picking: lines and facets of faces and edges through the registered GO callbacks (render_line, render_facet),
// facet tables (facet_2), boxes, ray picks, transforms and points; colour attributes put on picked entities; pieces of curves
// inside a face (FACE.intersect_curve) and curves cut to an interval (CURVE.make_bcurve, class bcurve: Data = source class,
// t0, t1, source data).
// Faces are faceted plainly: a planar face as a fan over its first loop (right for convex faces), a sphere, cylinder or
// cone face as a grid over its parameter range. Curves are sampled by the chord tolerance and angle the caller gives.
// Hidden lines (render_vis_t.hloh_c) are the edges whose faces all turn away from the viewer (right for convex bodies);
// silhouettes are drawn for sphere faces.
namespace PelvaNex.Selralia.PK_.Unsafe {
using System;
using System.Collections.Generic;
using System.Linq;
using code_t = ERROR.code_t;

/// <summary>A triangle of a face: three points and their unit normals.</summary>
internal struct Tri { public V P0, P1, P2, N0, N1, N2; }

/// <summary>Sampling of edges and faces into polylines and triangles, shared by drawing, boxes and picking.</summary>
internal static class Facets {
  /// <summary>Number of spans for an arc of the given angle and radius within the chord tolerance and angle (0 = not set).</summary>
  public static int Spans(double angle, double radius, double chordTol, double chordAng) {
    double step = chordAng > 0 ? chordAng : 0.3;
    if (chordTol > 0 && chordTol < radius) step = Math.Min(step, 2 * Math.Acos(1 - chordTol / radius));
    return Math.Max(1, Math.Min(256, (int)Math.Ceiling(Math.Abs(angle) / Math.Max(step, 1e-3))));
  }
  /// <summary>Points along an edge from its start to its end vertex.</summary>
  public static List<V> EdgePoints(Ent edge, double chordTol, double chordAng) {
    var pts = new List<V>();
    Ent curve = Model.Get(edge.Refs.Length > 0 ? edge.Refs[0] : 0);
    if (curve == null || edge.Data.Length < 2) return pts;
    double t0 = edge.Data[0], t1 = edge.Data[1];
    int n = curve.Class == CLASS_t.circle ? Spans(t1 - t0, curve.Data[9], chordTol, chordAng) : 1;
    for (int i = 0; i <= n; i++) {
      V p, d;
      if (Model.CurveEval(curve, t0 + (t1 - t0) * i / n, out p, out d)) pts.Add(p);
    }
    return pts;
  }
  /// <summary>Boundary of a face's first loop (or of the given loop), following its fins (without repeating the first point).</summary>
  public static List<V> LoopPoints(Ent face, double chordTol, double chordAng, int loop = 0) {
    var pts = new List<V>();
    List<int> loops = Model.Kids(face.Tag, CLASS_t.loop);
    if (loops.Count == 0) return pts;
    foreach (int fin in Model.Kids(loop != 0 ? loop : loops[0], CLASS_t.fin)) {
      Ent f = Model.Get(fin), edge = Model.Get(f.Refs[1]);
      List<V> e = EdgePoints(edge, chordTol, chordAng);
      if (f.Data.Length > 0 && f.Data[0] < 0) e.Reverse();
      for (int i = 0; i < e.Count - 1; i++) pts.Add(e[i]);
    }
    return pts;
  }
  /// <summary>Surface parameters (u, v) of a point on a cylinder, cone or sphere.</summary>
  static void Param(Ent s, V p, out double u, out double v) {
    double[] g = s.Data; V o = new V(g, 0), z = new V(g, 3), x = new V(g, 6), y = z.Cross(x), d = p - o;
    u = Math.Atan2(d.Dot(y), d.Dot(x));
    v = s.Class == CLASS_t.sphere ? Math.Asin(Math.Max(-1, Math.Min(1, d.Dot(z) / g[9]))) : d.Dot(z);
  }
  /// <summary>Triangles of a face, oriented by the face's normal.</summary>
  public static List<Tri> FaceTriangles(Ent face, double chordTol, double chordAng) {
    var tris = new List<Tri>();
    Ent surf = Model.Get(face.Refs.Length > 0 ? face.Refs[0] : 0);
    if (surf == null) return tris;
    double sense = face.Data.Length > 0 && face.Data[0] < 0 ? -1 : 1;
    if (surf.Class == CLASS_t.plane) {
      V n = sense * new V(surf.Data, 3).Unit;
      List<V> pts = LoopPoints(face, chordTol, chordAng);
      V area = new V(0, 0, 0);
      for (int i = 0; i < pts.Count; i++) area = area + pts[i].Cross(pts[(i + 1) % pts.Count]);
      if (area.Dot(n) < 0) pts.Reverse();
      for (int i = 1; i + 1 < pts.Count; i++) tris.Add(new Tri { P0 = pts[0], P1 = pts[i], P2 = pts[i + 1], N0 = n, N1 = n, N2 = n });
      return tris;
    }
    if (surf.Class != CLASS_t.sphere && surf.Class != CLASS_t.cyl && surf.Class != CLASS_t.cone) return tris;
    double u0 = 0, u1 = 2 * Math.PI, v0, v1;
    VRange(face, surf, chordTol, chordAng, out v0, out v1);
    double r = surf.Data[9];
    int nu = Math.Max(3, Spans(u1 - u0, r, chordTol, chordAng));
    int nv = surf.Class == CLASS_t.sphere ? Math.Max(2, Spans(v1 - v0, r, chordTol, chordAng)) : 1;
    var grid = new V[nu + 1, nv + 1]; var norm = new V[nu + 1, nv + 1];
    for (int i = 0; i <= nu; i++)
      for (int j = 0; j <= nv; j++) {
        V p, du, dv, n;
        Model.SurfEval(surf, u0 + (u1 - u0) * i / nu, v0 + (v1 - v0) * j / nv, out p, out du, out dv, out n);
        grid[i, j] = p; norm[i, j] = sense * n;
      }
    for (int i = 0; i < nu; i++)
      for (int j = 0; j < nv; j++) {
        AddTri(tris, grid, norm, i, j, i + 1, j, i + 1, j + 1, sense);
        AddTri(tris, grid, norm, i, j, i + 1, j + 1, i, j + 1, sense);
      }
    return tris;
  }
  /// <summary>Range of v (along the axis, or the latitude of a sphere) that a sphere, cylinder or cone face covers.</summary>
  static void VRange(Ent face, Ent surf, double chordTol, double chordAng, out double v0, out double v1) {
    v0 = -Math.PI / 2; v1 = Math.PI / 2;
    List<V> boundary = LoopPoints(face, chordTol, chordAng);
    if (boundary.Count > 0) {
      double u, v; var vs = new List<double>();
      foreach (V p in boundary) { Param(surf, p, out u, out v); vs.Add(v); }
      if (surf.Class != CLASS_t.sphere) { v0 = vs.Min(); v1 = vs.Max(); }
      else if (vs.Max() - vs.Min() > 1e-9) { if (vs.Average() > 0) v0 = vs.Min(); else v1 = vs.Max(); }
    }
  }
  /// <summary>Whether a point of a face's surface lies in the face: inside its loops (even-odd) for a plane, within its
  /// v range for a sphere, cylinder or cone.</summary>
  public static bool Inside(Ent face, V p) {
    Ent s = Model.Get(face.Refs[0]);
    if (s.Class != CLASS_t.plane) { double u, v, v0, v1; Param(s, p, out u, out v); VRange(face, s, 0, 0, out v0, out v1); return v >= v0 - 1e-9 && v <= v1 + 1e-9; }
    V o = new V(s.Data, 0), x = new V(s.Data, 6), y = new V(s.Data, 3).Cross(x), q = p - o;
    bool inside = false;
    foreach (int loop in Model.Kids(face.Tag, CLASS_t.loop)) {
      List<V> pts = LoopPoints(face, 0, 0, loop);
      for (int i = 0, j = pts.Count - 1; i < pts.Count; j = i++) {
        double xi = (pts[i] - o).Dot(x), yi = (pts[i] - o).Dot(y), xj = (pts[j] - o).Dot(x), yj = (pts[j] - o).Dot(y);
        if ((yi > q.Dot(y)) != (yj > q.Dot(y)) && q.Dot(x) < (xj - xi) * (q.Dot(y) - yi) / (yj - yi) + xi) inside = !inside;
      }
    }
    return inside;
  }
  /// <summary>The source curve of a curve cut to an interval (make_bcurve).</summary>
  public static Ent Basis(Ent bcurve) => new Ent { Tag = bcurve.Tag, Class = (CLASS_t)(int)bcurve.Data[0], Data = bcurve.Data.Skip(3).ToArray() };
  static void AddTri(List<Tri> tris, V[,] g, V[,] n, int a, int b, int c, int d, int e, int f, double sense) {
    Tri t = sense > 0 ? new Tri { P0 = g[a, b], P1 = g[c, d], P2 = g[e, f], N0 = n[a, b], N1 = n[c, d], N2 = n[e, f] }
                      : new Tri { P0 = g[a, b], P1 = g[e, f], P2 = g[c, d], N0 = n[a, b], N1 = n[e, f], N2 = n[c, d] };
    if ((t.P1 - t.P0).Cross(t.P2 - t.P0).Length > 1e-12) tris.Add(t);
  }
  /// <summary>Topology entities that can be drawn for a tag: the faces and edges of a body, or the face or edge itself.</summary>
  public static List<int> Owned(int tag, CLASS_t cls) {
    CLASS_t c = Model.ClassOf(tag);
    if (c == cls) return new List<int> { tag };
    return c == CLASS_t.body ? Model.Owned(tag, cls) : new List<int>();
  }
  /// <summary>Calls the registered GO segment callback; false when it reports a failure.</summary>
  public static unsafe bool Segment(int segtyp, int[] tags, double[] geom, int ngeom, int[] lntp) {
    if (Model.Frustrum.gosgmt == null) return false;
    int ntags = tags.Length, nlntp = lntp.Length, ifail = 0;
    fixed (int* t = tags) fixed (double* g = geom) fixed (int* l = lntp)
      Model.Frustrum.gosgmt(&segtyp, &ntags, t, &ngeom, g, &nlntp, l, &ifail);
    return ifail == 0;
  }
  /// <summary>Opens or closes the GO segment of a body (the project's GO ignores them).</summary>
  public static unsafe void Body(bool open, int body, int index) {
    int segtyp = 2001, ntags = 1, ngeom = 0, nlntp = 1, ifail = 0, lntp = index; double geom = 0;
    if (open && Model.Frustrum.goopsg != null) Model.Frustrum.goopsg(&segtyp, &ntags, &body, &ngeom, &geom, &nlntp, &lntp, &ifail);
    if (!open && Model.Frustrum.goclsg != null) Model.Frustrum.goclsg(&segtyp, &ntags, &body, &ngeom, &geom, &nlntp, &lntp, &ifail);
  }
  /// <summary>Matrix of the i-th transform of an optional array.</summary>
  public static unsafe double[] Matrix(TRANSF_t* transfs, int i) => transfs == null ? Model.Identity : Model.Matrix(transfs[i].Value);
  /// <summary>Viewing direction (towards the model) in model space of a view transform.</summary>
  public static V ViewDir(double[] view) => -new V(view[8], view[9], view[10]).Unit;
}

public static partial class TOPOL {
  /// <summary>Edges (and sphere silhouettes) of each body as GO line segments: two points for a straight edge, a polyline
  /// otherwise; tags[0] is the edge (or the face), lntp[0] the index of the body in the arrays.</summary>
  public static unsafe code_t render_line(int n, TOPOL_t* t, TRANSF_t* tr, TRANSF_t view, render_line_o_t* o) {
    if (Model.Frustrum.gosgmt == null) return code_t.PK_ERROR_not_running;
    double tol = o->is_curve_chord_tol ? o->curve_chord_tol : 0, ang = o->is_curve_chord_ang ? o->curve_chord_ang : 0;
    double[] vm = Model.Matrix(view.Value);
    for (int i = 0; i < n; i++) {
      if (Model.Get(t[i].Value) == null) return code_t.PK_ERROR_bad_tag;
      double[] m = Facets.Matrix(tr, i);
      V eye = Model.ApplyDir(Transpose(m), Facets.ViewDir(vm));
      Facets.Body(true, t[i].Value, i);
      if (o->edge == render_edge_t.yes_c || o->visibility == render_vis_t.hloh_c)
        foreach (int e in Facets.Owned(t[i].Value, CLASS_t.edge)) {
          Ent edge = Model.Get(e);
          List<V> pts = Facets.EdgePoints(edge, tol, ang);
          if (pts.Count < 2) continue;
          bool hidden = false;
          if (o->visibility == render_vis_t.hloh_c) {
            var faces = Model.Kids(e, CLASS_t.fin).Select(f => Model.Get(Model.Get(Model.Get(f).Refs[0]).Refs[0])).ToList();
            hidden = faces.Count > 0 && faces.All(f => FaceNormalAt(f, pts[pts.Count / 2]).Dot(eye) > 1e-9);
          }
          double[] geom = pts.SelectMany(p => Model.Apply(m, p).Arr).ToArray();
          bool straight = Model.ClassOf(edge.Refs[0]) == CLASS_t.line;
          Facets.Segment(2006, new[] { e }, geom, straight ? 2 : pts.Count, new[] { i, straight ? 3001 : 3006, 0, 1006, hidden ? 1014 : 1013 });
        }
      if (o->silhouette == render_silhouette_t.with_norm_c)
        foreach (int f in Facets.Owned(t[i].Value, CLASS_t.face)) {
          Ent surf = Model.Get(Model.Get(f).Refs[0]);
          if (surf == null || surf.Class != CLASS_t.sphere) continue;
          V c = Model.Apply(m, new V(surf.Data, 0)), d = Facets.ViewDir(vm), x = d.Perp, y = d.Cross(x);
          double r = surf.Data[9] * Model.ApplyDir(m, new V(surf.Data, 6)).Length;
          int spans = Facets.Spans(2 * Math.PI, r, tol, ang);
          var geom = new List<double>();
          for (int k = 0; k <= spans; k++) {
            double a = 2 * Math.PI * k / spans;
            geom.AddRange((c + (r * Math.Cos(a)) * x + (r * Math.Sin(a)) * y).Arr);
          }
          Facets.Segment(2006, new[] { f }, geom.ToArray(), spans + 1, new[] { i, 3006, 0, 1007, 1013 });
        }
      Facets.Body(false, t[i].Value, i);
    }
    return code_t.no_errors;
  }
  static double[] Transpose(double[] m) => new[] { m[0], m[4], m[8], 0, m[1], m[5], m[9], 0, m[2], m[6], m[10], 0, 0, 0, 0, 1.0 };
  /// <summary>Outward normal of a face near a point (planes: the plane normal; others: the surface normal there).</summary>
  static V FaceNormalAt(Ent face, V p) {
    Ent s = Model.Get(face.Refs[0]);
    double sense = face.Data.Length > 0 && face.Data[0] < 0 ? -1 : 1;
    if (s.Class == CLASS_t.plane) return sense * new V(s.Data, 3).Unit;
    if (s.Class == CLASS_t.sphere) return sense * (p - new V(s.Data, 0)).Unit;
    V z = new V(s.Data, 3).Unit, d = p - new V(s.Data, 0);
    return sense * (d - d.Dot(z) * z).Unit;
  }

  /// <summary>Facets of each body's faces as GO facet segments: three points and three normals, tags[0] the face.</summary>
  public static unsafe code_t render_facet(int n, TOPOL_t* t, TRANSF_t* tr, TRANSF_t view, render_facet_o_t* o) {
    if (Model.Frustrum.gosgmt == null) return code_t.PK_ERROR_not_running;
    double tol = o->control.is_curve_chord_tol ? o->control.curve_chord_tol : 0, ang = o->control.is_curve_chord_ang ? o->control.curve_chord_ang : 0;
    for (int i = 0; i < n; i++) {
      if (Model.Get(t[i].Value) == null) return code_t.PK_ERROR_bad_tag;
      double[] m = Facets.Matrix(tr, i);
      Facets.Body(true, t[i].Value, i);
      foreach (int f in Facets.Owned(t[i].Value, CLASS_t.face))
        foreach (Tri x in Facets.FaceTriangles(Model.Get(f), tol, ang)) {
          var g = new List<double>();
          foreach (V p in new[] { x.P0, x.P1, x.P2 }) g.AddRange(Model.Apply(m, p).Arr);
          foreach (V p in new[] { x.N0, x.N1, x.N2 }) g.AddRange(Model.ApplyDir(m, p).Unit.Arr);
          Facets.Segment(2016, new[] { f }, g.ToArray(), 6, new[] { i, 3008, 0, 0, 0 });
        }
      Facets.Body(false, t[i].Value, i);
    }
    return code_t.no_errors;
  }

  /// <summary>Facets of the bodies as tables: facet-fin rows (three per facet, in order), fin data, point and normal
  /// indices and vectors, the face of each facet and the edge of each fin (none: facet fins lie on no edge).</summary>
  public static unsafe code_t facet_2(int n, TOPOL_t* t, TRANSF_t* tr, facet_2_o_t* o, facet_2_r_t* r) {
    double tol = o->control.is_curve_chord_tol ? o->control.curve_chord_tol : 0, ang = o->control.is_curve_chord_ang ? o->control.curve_chord_ang : 0;
    var rows = new List<facet_fin_t>(); var faces = new List<int>(); var points = new List<VECTOR_t>(); var normals = new List<VECTOR_t>();
    for (int i = 0; i < n; i++) {
      if (Model.Get(t[i].Value) == null) { *r = new facet_2_r_t(); return code_t.PK_ERROR_bad_tag; }
      double[] m = Facets.Matrix(tr, i);
      foreach (int f in Facets.Owned(t[i].Value, CLASS_t.face))
        foreach (Tri x in Facets.FaceTriangles(Model.Get(f), tol, ang)) {
          int facet = faces.Count; faces.Add(f);
          foreach (var pn in new[] { Tuple.Create(x.P0, x.N0), Tuple.Create(x.P1, x.N1), Tuple.Create(x.P2, x.N2) }) {
            rows.Add(new facet_fin_t { facet = facet, fin = points.Count });
            points.Add(Model.Vec(Model.Apply(m, pn.Item1))); normals.Add(Model.Vec(Model.ApplyDir(m, pn.Item2).Unit));
          }
        }
    }
    int[] ids = Enumerable.Range(0, points.Count).ToArray();   // one data entry, point and normal per fin
    var tables = new List<facet_table_t>();
    if (o->choice.facet_fin) { var x = (fctab_facet_fin_t*)Model.Alloc(sizeof(fctab_facet_fin_t)); x->length = rows.Count; x->data = Model.AllocArray(rows); tables.Add(new facet_table_t { fctab = fctab_r_t.PK_FCTAB_facet_fin_c, table = new fctab_table_u { facet_fin = x } }); }
    if (o->choice.fin_data) { var x = (fctab_fin_data_t*)Model.Alloc(sizeof(fctab_fin_data_t)); x->data = Model.AllocArray(ids); tables.Add(new facet_table_t { fctab = fctab_r_t.PK_FCTAB_fin_data_c, table = new fctab_table_u { fin_data = x } }); }
    if (o->choice.data_point_idx) { var x = (fctab_data_point_t*)Model.Alloc(sizeof(fctab_data_point_t)); x->point = Model.AllocArray(ids); tables.Add(new facet_table_t { fctab = fctab_r_t.PK_FCTAB_data_point_c, table = new fctab_table_u { data_point_idx = x } }); }
    if (o->choice.data_normal_idx) { var x = (fctab_data_normal_t*)Model.Alloc(sizeof(fctab_data_normal_t)); x->normal = Model.AllocArray(ids); tables.Add(new facet_table_t { fctab = fctab_r_t.PK_FCTAB_data_normal_c, table = new fctab_table_u { data_normal_idx = x } }); }
    if (o->choice.point_vec) { var x = (fctab_point_vec_t*)Model.Alloc(sizeof(fctab_point_vec_t)); x->vec = Model.AllocArray(points); tables.Add(new facet_table_t { fctab = fctab_r_t.PK_FCTAB_point_vec_c, table = new fctab_table_u { point_vec = x } }); }
    if (o->choice.normal_vec) { var x = (fctab_normal_vec_t*)Model.Alloc(sizeof(fctab_normal_vec_t)); x->vec = Model.AllocArray(normals); tables.Add(new facet_table_t { fctab = fctab_r_t.PK_FCTAB_normal_vec_c, table = new fctab_table_u { normal_vec = x } }); }
    if (o->choice.facet_face) { var x = (fctab_facet_face_t*)Model.Alloc(sizeof(fctab_facet_face_t)); x->face = Model.AllocTags<FACE_t>(faces); tables.Add(new facet_table_t { fctab = fctab_r_t.PK_FCTAB_facet_face_c, table = new fctab_table_u { facet_face = x } }); }
    if (o->choice.fin_edge) { var x = (fctab_fin_edge_t*)Model.Alloc(sizeof(fctab_fin_edge_t)); tables.Add(new facet_table_t { fctab = fctab_r_t.PK_FCTAB_fin_edge_c, table = new fctab_table_u { fin_edge = x } }); }
    r->number_of_tables = tables.Count;
    r->tables = tables.Count == 0 ? null : Model.AllocArray(tables);
    return code_t.no_errors;
  }
  /// <summary>Frees the tables of facet_2.</summary>
  public static unsafe code_t facet_2_r_f(facet_2_r_t* r) {
    for (int i = 0; i < r->number_of_tables; i++) {
      fctab_table_u u = r->tables[i].table;
      switch (r->tables[i].fctab) {
        case fctab_r_t.PK_FCTAB_facet_fin_c: Model.Free(u.facet_fin->data); Model.Free(u.facet_fin); break;
        case fctab_r_t.PK_FCTAB_fin_data_c: Model.Free(u.fin_data->data); Model.Free(u.fin_data); break;
        case fctab_r_t.PK_FCTAB_data_point_c: Model.Free(u.data_point_idx->point); Model.Free(u.data_point_idx); break;
        case fctab_r_t.PK_FCTAB_data_normal_c: Model.Free(u.data_normal_idx->normal); Model.Free(u.data_normal_idx); break;
        case fctab_r_t.PK_FCTAB_point_vec_c: Model.Free(u.point_vec->vec); Model.Free(u.point_vec); break;
        case fctab_r_t.PK_FCTAB_normal_vec_c: Model.Free(u.normal_vec->vec); Model.Free(u.normal_vec); break;
        case fctab_r_t.PK_FCTAB_facet_face_c: Model.Free(u.facet_face->face); Model.Free(u.facet_face); break;
        case fctab_r_t.PK_FCTAB_fin_edge_c: Model.Free(u.fin_edge); break;
      }
    }
    Model.Free(r->tables);
    *r = new facet_2_r_t();
    return code_t.no_errors;
  }

  /// <summary>Axis-aligned box of a body, face, edge, fin, loop or vertex (spheres exactly, others through their facets and edges).</summary>
  public static unsafe code_t find_box(TOPOL_t t, BOX_t* b) {
    Ent e = Model.Get(t.Value);
    if (e == null) return code_t.PK_ERROR_bad_tag;
    var pts = new List<V>();
    int body = e.Class == CLASS_t.body ? e.Tag : 0;
    IEnumerable<int> faces = body != 0 ? (IEnumerable<int>)Model.Owned(body, CLASS_t.face) : e.Class == CLASS_t.face ? new[] { e.Tag } : new int[0];
    IEnumerable<int> edges = body != 0 ? (IEnumerable<int>)Model.Owned(body, CLASS_t.edge) : e.Class == CLASS_t.edge ? new[] { e.Tag }
      : e.Class == CLASS_t.fin ? new[] { e.Refs[1] } : e.Class == CLASS_t.loop ? Model.Kids(e.Tag, CLASS_t.fin).Select(f => Model.Get(f).Refs[1]) : new int[0];
    foreach (int f in faces) {
      Ent s = Model.Get(Model.Get(f).Refs[0]);
      if (s != null && s.Class == CLASS_t.sphere)
        foreach (int k in new[] { -1, 1 }) pts.Add(new V(s.Data, 0) + new V(k * s.Data[9], k * s.Data[9], k * s.Data[9]));
      else foreach (Tri x in Facets.FaceTriangles(Model.Get(f), 0, 0)) pts.AddRange(new[] { x.P0, x.P1, x.P2 });
    }
    foreach (int g in edges) pts.AddRange(Facets.EdgePoints(Model.Get(g), 0, 0));
    if (e.Class == CLASS_t.vertex || body != 0)
      foreach (int v in body != 0 ? Model.Owned(body, CLASS_t.vertex) : new List<int> { e.Tag }) pts.Add(new V(Model.Get(Model.Get(v).Refs[0]).Data, 0));
    if (pts.Count == 0) return code_t.PK_ERROR_bad_value;
    b->coord[0] = pts.Min(p => p.X); b->coord[1] = pts.Min(p => p.Y); b->coord[2] = pts.Min(p => p.Z);
    b->coord[3] = pts.Max(p => p.X); b->coord[4] = pts.Max(p => p.Y); b->coord[5] = pts.Max(p => p.Z);
    return code_t.no_errors;
  }
}

public static partial class BODY {
  /// <summary>Faces hit by the ray (nearest first, distance along the ray) and edges and vertices near it (distance from the
  /// ray), each at most max_* and within max_*_dist (0 = no limit); index = the part's place in the arrays, position = the
  /// point picked on the entity in the part's own coordinates (before its transform).</summary>
  public static unsafe code_t pick_topols(int n, PART_t* parts, TRANSF_t* transfs, AXIS1_sf_t* ray, pick_topols_o_t* o, pick_topols_r_t* r) {
    V origin = Model.Pt(ray->location), dir = Model.Dir(ray->axis).Unit;
    double tol = o->is_curve_chord_tol ? o->curve_chord_tol : 0, ang = o->is_curve_chord_ang ? o->curve_chord_ang : 0;
    var faces = new List<pick_topols_item_t>(); var edges = new List<pick_topols_item_t>(); var vertices = new List<pick_topols_item_t>();
    for (int i = 0; i < n; i++) {
      if (Model.ClassOf(parts[i].Value) != CLASS_t.body) { *r = new pick_topols_r_t(); return code_t.PK_ERROR_wrong_class; }
      double[] m = Facets.Matrix(transfs, i);
      foreach (int f in Model.Owned(parts[i].Value, CLASS_t.face)) {
        double best = double.MaxValue; V near = default(V);
        foreach (Tri x in Facets.FaceTriangles(Model.Get(f), tol, ang)) {
          double s, u, v;
          if (Hit(origin, dir, Model.Apply(m, x.P0), Model.Apply(m, x.P1), Model.Apply(m, x.P2), out s, out u, out v) && s < best) {
            best = s; near = x.P0 + u * (x.P1 - x.P0) + v * (x.P2 - x.P0);
          }
        }
        if (best < double.MaxValue) faces.Add(Item(f, i, best, near));
      }
      foreach (int e in Model.Owned(parts[i].Value, CLASS_t.edge)) {
        List<V> own = Facets.EdgePoints(Model.Get(e), tol, ang), pts = own.Select(p => Model.Apply(m, p)).ToList();
        double best = double.MaxValue; V near = default(V);
        for (int k = 0; k + 1 < pts.Count; k++) {
          double a = Nearest(origin, dir, pts[k], pts[k + 1]), d = Distance(origin, dir, pts[k] + a * (pts[k + 1] - pts[k]));
          if (d < best) { best = d; near = own[k] + a * (own[k + 1] - own[k]); }
        }
        if (best < double.MaxValue && (o->max_edge_dist <= 0 || best <= o->max_edge_dist)) edges.Add(Item(e, i, best, near));
      }
      foreach (int v in Model.Owned(parts[i].Value, CLASS_t.vertex)) {
        V p = new V(Model.Get(Model.Get(v).Refs[0]).Data, 0); double d = Distance(origin, dir, Model.Apply(m, p));
        if (o->max_vertex_dist <= 0 || d <= o->max_vertex_dist) vertices.Add(Item(v, i, d, p));
      }
    }
    List<pick_topols_item_t> fs = faces.OrderBy(x => x.distance).Take(Math.Max(o->max_faces, 0)).ToList();
    List<pick_topols_item_t> es = edges.OrderBy(x => x.distance).Take(Math.Max(o->max_edges, 0)).ToList();
    List<pick_topols_item_t> vs = vertices.OrderBy(x => x.distance).Take(Math.Max(o->max_vertices, 0)).ToList();
    r->n_faces = fs.Count; r->faces = fs.Count == 0 ? null : Model.AllocArray(fs);
    r->n_edges = es.Count; r->edges = es.Count == 0 ? null : Model.AllocArray(es);
    r->n_vertices = vs.Count; r->vertices = vs.Count == 0 ? null : Model.AllocArray(vs);
    return code_t.no_errors;
  }
  static pick_topols_item_t Item(int tag, int index, double distance, V p) =>
    new pick_topols_item_t { entity = new TOPOL_t(tag), index = index, distance = distance, position = Model.Vec(p) };
  /// <summary>Ray and triangle (both sides): parameter s along the ray of the hit, and its place u, v in the triangle.</summary>
  static bool Hit(V o, V d, V a, V b, V c, out double s, out double u, out double v) {
    s = u = v = 0; V e1 = b - a, e2 = c - a, p = d.Cross(e2); double det = e1.Dot(p);
    if (Math.Abs(det) < 1e-14) return false;
    V q = o - a; u = q.Dot(p) / det; if (u < -1e-9 || u > 1 + 1e-9) return false;
    V w = q.Cross(e1); v = d.Dot(w) / det; if (v < -1e-9 || u + v > 1 + 1e-9) return false;
    s = e2.Dot(w) / det; return true;
  }
  static double Distance(V o, V d, V p) { V q = p - o; return (q - q.Dot(d) * d).Length; }
  /// <summary>Place (0 to 1) of the point of the segment a-b nearest to the ray's line.</summary>
  static double Nearest(V o, V d, V a, V b) {
    V u = b - a, w = a - o; double uu = u.Dot(u), ud = u.Dot(d), denom = uu - ud * ud;
    double t = denom < 1e-14 ? 0 : (ud * w.Dot(d) - w.Dot(u)) / denom;
    return Math.Max(0, Math.Min(1, t));
  }

  /// <summary>Moves the body in place: every point, curve and surface it owns by the transform's matrix (lengths scale by
  /// its first column's length). ontol = 1: the result is within tolerance.</summary>
  public static unsafe code_t transform(BODY_t b, TRANSF_t t, double tol, int* ontol, void* p5, void* p6) {
    Ent body;
    if (!Model.Get(b.Value, out body, CLASS_t.body)) return code_t.PK_ERROR_wrong_class;
    if (Model.ClassOf(t.Value) != CLASS_t.transf) return code_t.PK_ERROR_bad_tag;
    double[] m = Model.Matrix(t.Value);
    double scale = Model.ApplyDir(m, new V(1, 0, 0)).Length;
    foreach (Ent g in Model.Closure(b.Value).Where(g => Model.IsGeom(g.Class))) {
      double[] d = g.Data;
      if (d.Length >= 3) Set(d, 0, Model.Apply(m, new V(d, 0)));
      if (g.Class == CLASS_t.point) continue;
      if (d.Length >= 6) Set(d, 3, Model.ApplyDir(m, new V(d, 3)).Unit);
      if (d.Length >= 9) Set(d, 6, Model.ApplyDir(m, new V(d, 6)).Unit);
      if (d.Length >= 10 && g.Class != CLASS_t.plane) d[9] *= scale;
    }
    foreach (Ent e in Model.Closure(b.Value).Where(e => e.Class == CLASS_t.edge && Model.ClassOf(e.Refs[0]) == CLASS_t.line))
      for (int k = 0; k < 2 && k < e.Data.Length; k++) e.Data[k] *= scale;
    if (ontol != null) *ontol = 1;
    return code_t.no_errors;
  }
  static void Set(double[] d, int i, V v) { d[i] = v.X; d[i + 1] = v.Y; d[i + 2] = v.Z; }
}

public static partial class TRANSF {
  /// <summary>The matrix of a transform.</summary>
  public static unsafe code_t ask(TRANSF_t t, TRANSF_sf_t* sf) {
    if (Model.ClassOf(t.Value) != CLASS_t.transf) return code_t.PK_ERROR_bad_tag;
    double[] m = Model.Matrix(t.Value);
    *sf = new TRANSF_sf_t(m[0], m[1], m[2], m[3], m[4], m[5], m[6], m[7], m[8], m[9], m[10], m[11], m[12], m[13], m[14], m[15]);
    return code_t.no_errors;
  }
  /// <summary>A new transform with the given matrix.</summary>
  public static unsafe code_t create(TRANSF_sf_t* sf, TRANSF_t* t) {
    TRANSF_sf_t s = *sf;
    *t = new TRANSF_t(Model.New(CLASS_t.transf, 0, null, new[] { s.matrixI0J0, s.matrixI0J1, s.matrixI0J2, s.matrixI0J3, s.matrixI1J0, s.matrixI1J1,
      s.matrixI1J2, s.matrixI1J3, s.matrixI2J0, s.matrixI2J1, s.matrixI2J2, s.matrixI2J3, s.matrixI3J0, s.matrixI3J1, s.matrixI3J2, s.matrixI3J3 }).Tag);
    return code_t.no_errors;
  }
  /// <summary>A new translation by v.</summary>
  public static unsafe code_t create_translation(VECTOR_t v, TRANSF_t* t) {
    double[] m = Model.Identity; m[3] = v.coord[0]; m[7] = v.coord[1]; m[11] = v.coord[2];
    *t = new TRANSF_t(Model.New(CLASS_t.transf, 0, null, m).Tag);
    return code_t.no_errors;
  }
  /// <summary>A new transform: first a, then b (null tags are the identity).</summary>
  public static unsafe code_t transform(TRANSF_t a, TRANSF_t b, TRANSF_t* r) {
    *r = new TRANSF_t(Model.New(CLASS_t.transf, 0, null, Model.Mul(Model.Matrix(b.Value), Model.Matrix(a.Value))).Tag);
    return code_t.no_errors;
  }
}

public static partial class POINT {
  /// <summary>A new point at the given position.</summary>
  public static unsafe code_t create(POINT_sf_t* sf, POINT_t* p) {
    *p = new POINT_t(Model.New(CLASS_t.point, 0, null, Model.Pt(sf->position).Arr).Tag);
    return code_t.no_errors;
  }
}

public static partial class ATTRIB {
  /// <summary>A new attribute of the definition on the entity, its fields empty.</summary>
  public static unsafe code_t create_empty(ENTITY_t e, ATTDEF_t d, ATTRIB_t* a) {
    Ent def;
    if (Model.Get(e.Value) == null || !Model.Get(d.Value, out def, CLASS_t.attdef)) return code_t.PK_ERROR_bad_tag;
    object[] fields = def.Data.Select(t => (ATTDEF.field_type_t)(int)t == ATTDEF.field_type_t.float_field ? (object)new double[0]
      : (ATTDEF.field_type_t)(int)t == ATTDEF.field_type_t.int_field ? (object)new int[0] : "").ToArray();
    *a = new ATTRIB_t(Model.AddAttrib(e.Value, d.Value, fields).Tag);
    return code_t.no_errors;
  }
  /// <summary>Sets a field of doubles of an attribute.</summary>
  public static unsafe code_t set_doubles(ATTRIB_t a, int field, int n, double* values) {
    Ent x;
    if (!Model.Get(a.Value, out x, CLASS_t.attrib)) return code_t.PK_ERROR_bad_tag;
    if (x.Fields == null || field < 0 || field >= x.Fields.Length || !(x.Fields[field] is double[])) return code_t.PK_ERROR_bad_value;
    var v = new double[n]; for (int i = 0; i < n; i++) v[i] = values[i];
    x.Fields[field] = v;
    return code_t.no_errors;
  }
}

public static partial class FACE {
  /// <summary>Where the curve enters and leaves the face over the interval, by parameter: each piece inside the face starts
  /// with a point of type surf_start and ends with one of type surf_end (a line is only followed across the face's box).</summary>
  public static unsafe code_t intersect_curve(FACE_t f, CURVE_t c, INTERVAL_t i, int* n, VECTOR_t** pts, UV_t** uvs, double** ts, TOPOL_t** topols, intersect_fc_t** types) {
    *n = 0; *pts = null; *uvs = null; *ts = null; *topols = null; *types = null;
    Ent face, curve;
    if (!Model.Get(f.Value, out face, CLASS_t.face) || !Model.Get(c.Value, out curve, CLASS_t.line, CLASS_t.circle, CLASS_t.bcurve)) return code_t.PK_ERROR_bad_tag;
    Ent basis = curve.Class == CLASS_t.bcurve ? Facets.Basis(curve) : curve;
    double t0 = i.value[0], t1 = i.value[1];
    if (basis.Class == CLASS_t.line) {
      BOX_t box; code_t e = TOPOL.find_box(new TOPOL_t(f.Value), &box); if (e != code_t.no_errors) return e;
      V o = new V(basis.Data, 0), d = new V(basis.Data, 3); var ps = new List<double>();
      for (int k = 0; k < 8; k++) ps.Add((new V(box.coord[(k & 1) * 3], box.coord[1 + (k >> 1 & 1) * 3], box.coord[2 + (k >> 2) * 3]) - o).Dot(d) / d.Dot(d));
      t0 = Math.Max(t0, ps.Min()); t1 = Math.Min(t1, ps.Max());
    }
    Func<double, bool> inside = t => { V p, d; return Model.CurveEval(basis, t, out p, out d) && Facets.Inside(face, p); };
    var cuts = new List<double>(); var kinds = new List<intersect_fc_t>();
    const int samples = 256;
    bool was = false;
    for (int k = 0; t1 > t0 && k <= samples; k++) {
      double t = t0 + (t1 - t0) * k / samples; bool now = inside(t);
      if (now != was) {
        double a = t - (t1 - t0) / samples, b = t;
        for (int it = 0; k > 0 && it < 40; it++) { double m = (a + b) / 2; if (inside(m) == now) b = m; else a = m; }
        cuts.Add(k == 0 ? t : b); kinds.Add(now ? intersect_fc_t.PK_INTERSECT_surf_start_c : intersect_fc_t.PK_INTERSECT_surf_end_c);
      }
      was = now;
    }
    if (was) { cuts.Add(t1); kinds.Add(intersect_fc_t.PK_INTERSECT_surf_end_c); }
    *n = cuts.Count;
    if (cuts.Count == 0) return code_t.no_errors;
    *pts = Model.AllocArray(cuts.Select(t => { V p, d; Model.CurveEval(basis, t, out p, out d); return Model.Vec(p); }).ToList());
    *uvs = Model.AllocArray(cuts.Select(t => new UV_t(0, 0)).ToList());
    *ts = Model.AllocArray(cuts); *topols = Model.AllocTags<TOPOL_t>(cuts.Select(t => f.Value).ToList()); *types = Model.AllocArray(kinds);
    return code_t.no_errors;
  }
}

public static partial class CURVE {
  /// <summary>The curve cut to the interval, as a new curve of class bcurve (exact).</summary>
  public static unsafe code_t make_bcurve(CURVE_t c, INTERVAL_t i, LOGICAL_t a, LOGICAL_t b, double tol, BCURVE_t* bc, LOGICAL_t* exact) {
    Ent x;
    if (!Model.Get(c.Value, out x, CLASS_t.line, CLASS_t.circle, CLASS_t.bcurve)) return code_t.PK_ERROR_bad_tag;
    if (!(i.value[1] > i.value[0])) return code_t.PK_ERROR_bad_value;
    Ent basis = x.Class == CLASS_t.bcurve ? Facets.Basis(x) : x;
    *bc = new BCURVE_t(Model.New(CLASS_t.bcurve, 0, null, new[] { (double)(int)basis.Class, i.value[0], i.value[1] }.Concat(basis.Data).ToArray()).Tag);
    *exact = true;
    return code_t.no_errors;
  }
}
}
