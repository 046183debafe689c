// Stand-in for the Selralia modelling kernel, which can't be had here: the types and functions that the project calls,
// working on an in-memory model (see README, "Stand-ins").
// Analysis: mass properties, entity descriptions and the debug body compare (the body check is in Topology.cs).
namespace PelvaNex.Selralia.PK_.Unsafe {
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using code_t = ERROR.code_t;

/// <summary>Integrals of the stand-in's analysis: amount, first moments and second moments (integral of x x^T).</summary>
internal sealed class Moments {
  public double Amount; public V First; public double[] Second = new double[9];
  public void Add(double amount, V first, double[] second, double sign = 1) {
    Amount += sign * amount; First = First + (sign * first);
    for (int i = 0; i < 9; i++) Second[i] += sign * second[i];
  }
  /// <summary>Integral of x x^T over a simplex of the given size (volume or area) and vertices, with the origin as a further
  /// vertex for tetrahedra: size / (n (n + 1)) * (sum v v^T + s s^T), s the sum of the vertices; n = 20 or 12.</summary>
  public void AddSimplex(double size, double divisor, params V[] vs) {
    V s = default(V); foreach (V v in vs) s = s + v;
    var m = new double[9];
    foreach (V v in vs.Concat(new[] { s })) { double[] a = v.Arr; for (int i = 0; i < 3; i++) for (int j = 0; j < 3; j++) m[3 * i + j] += a[i] * a[j]; }
    for (int i = 0; i < 9; i++) m[i] *= size / divisor;
    Add(size, (size / (divisor == 20 ? 4 : 3)) * s, m);
  }
}

internal static unsafe partial class Model {
  public const double Tolerance = 1e-5;         // linear precision of the stand-in

  /// <summary>Points of a vertex (null tag: none).</summary>
  public static bool VertexPoint(int vertex, out V p) {
    Ent v, pt; p = default(V);
    if (!Get(vertex, out v, CLASS_t.vertex) || !Get(v.Refs[0], out pt, CLASS_t.point)) return false;
    p = new V(pt.Data, 0); return true;
  }
  /// <summary>Start vertex of a fin as the loop runs.</summary>
  public static int FinStart(Ent fin) { Ent e = All[fin.Refs[1]]; return fin.Data[0] >= 0 ? e.Refs[1] : e.Refs[2]; }
  public static int FinEnd(Ent fin) { Ent e = All[fin.Refs[1]]; return fin.Data[0] >= 0 ? e.Refs[2] : e.Refs[1]; }
  /// <summary>Vertex points of a loop in loop order.</summary>
  public static List<V> LoopPoints(int loop) {
    var pts = new List<V>();
    foreach (int f in Kids(loop, CLASS_t.fin)) { V p; if (VertexPoint(FinStart(All[f]), out p)) pts.Add(p); }
    return pts;
  }
  /// <summary>Area vector (Newell) of a closed polygon: its length is the area, its direction the normal of the turning sense.</summary>
  public static V AreaVector(List<V> pts) {
    V a = default(V);
    for (int i = 0; i < pts.Count; i++) a = a + pts[i].Cross(pts[(i + 1) % pts.Count]);
    return 0.5 * a;
  }
  /// <summary>Unit normal of a face pointing out of the material (surface normal times the face sense) at a point of the face.</summary>
  public static V FaceNormal(Ent face, V at) {
    Ent s = Get(face.Refs[0]); V p, du, dv, n;
    if (s == null) return default(V);
    if (s.Class == CLASS_t.plane) n = new V(s.Data, 3);
    else if (s.Class == CLASS_t.sphere) n = (at - new V(s.Data, 0)).Unit;
    else if (SurfEval(s, 0, 0, out p, out du, out dv, out n)) { } else return default(V);
    return face.Data[0] >= 0 ? n : -n;
  }
  /// <summary>Length, first and second moments of an edge along its curve (exact for lines, 256 steps otherwise).</summary>
  public static Moments EdgeMoments(Ent edge) {
    var m = new Moments(); Ent c = Get(edge.Refs[0]); if (c == null) return m;
    double t0 = edge.Data.Length > 1 ? edge.Data[0] : 0, t1 = edge.Data.Length > 1 ? edge.Data[1] : 0;
    V p0, p1, d;
    if (c.Class == CLASS_t.line && CurveEval(c, t0, out p0, out d) && CurveEval(c, t1, out p1, out d)) {
      double l = (p1 - p0).Length; double[] a = p0.Arr, b = p1.Arr; var s = new double[9];
      for (int i = 0; i < 3; i++) for (int j = 0; j < 3; j++) s[3 * i + j] = l * ((a[i] * a[j] + b[i] * b[j]) / 3 + (a[i] * b[j] + b[i] * a[j]) / 6);
      m.Add(l, (l / 2) * (p0 + p1), s); return m;
    }
    const int n = 256; double h = (t1 - t0) / n;
    for (int k = 0; k < n; k++) {
      V p; if (!CurveEval(c, t0 + (k + 0.5) * h, out p, out d)) break;
      double l = Math.Abs(h) * d.Length; double[] a = p.Arr; var s = new double[9];
      for (int i = 0; i < 3; i++) for (int j = 0; j < 3; j++) s[3 * i + j] = l * a[i] * a[j];
      m.Add(l, l * p, s);
    }
    return m;
  }
  /// <summary>Area and moments of a face: planar faces from their loops (outer loop positive, the others holes), full
  /// spheres exactly; false for other faces.</summary>
  public static bool FaceArea(Ent face, Moments m) {
    Ent s = Get(face.Refs[0]); if (s == null) return false;
    List<int> loops = Kids(face.Tag, CLASS_t.loop);
    if (s.Class == CLASS_t.sphere && loops.Count == 0) {
      V c = new V(s.Data, 0); double r = s.Data[9], a = 4 * Math.PI * r * r;
      m.Add(a, a * c, Outer(c, c, a, a * r * r / 3)); return true;
    }
    if (s.Class != CLASS_t.plane) return false;
    var polys = loops.Select(LoopPoints).Where(p => p.Count >= 3).OrderByDescending(p => AreaVector(p).Length).ToList();
    for (int i = 0; i < polys.Count; i++)
      for (int k = 1; k + 1 < polys[i].Count; k++) {
        V a = polys[i][0], b = polys[i][k], c = polys[i][k + 1];
        double area = 0.5 * (b - a).Cross(c - a).Length;
        var t = new Moments(); t.AddSimplex(area, 12, a, b, c); m.Add(t.Amount, t.First, t.Second, i == 0 ? 1 : -1);
      }
    return true;
  }
  /// <summary>Volume and moments enclosed by the faces (divergence over each face: tetrahedra from the origin for planar
  /// loops, whole balls for full sphere faces); false if a face is neither.</summary>
  public static bool EnclosedVolume(IEnumerable<int> faces, Moments m) {
    foreach (int f in faces) {
      Ent face = All[f], s = Get(face.Refs[0]); if (s == null) return false;
      List<int> loops = Kids(f, CLASS_t.loop);
      if (s.Class == CLASS_t.sphere && loops.Count == 0) {
        V c = new V(s.Data, 0); double r = s.Data[9], v = 4.0 / 3 * Math.PI * r * r * r;
        m.Add(v, v * c, Outer(c, c, v, v * r * r / 5), face.Data[0] >= 0 ? 1 : -1); continue;
      }
      if (s.Class != CLASS_t.plane) return false;
      var polys = loops.Select(LoopPoints).Where(p => p.Count >= 3).OrderByDescending(p => AreaVector(p).Length).ToList();
      for (int i = 0; i < polys.Count; i++) {
        List<V> p = polys[i];
        // Outer loops turn with the outward normal, holes against it:
        if ((AreaVector(p).Dot(FaceNormal(face, p[0])) > 0) != (i == 0)) { p = new List<V>(p); p.Reverse(); }
        for (int k = 1; k + 1 < p.Count; k++) {
          double vol = p[0].Dot(p[k].Cross(p[k + 1])) / 6;
          var t = new Moments(); t.AddSimplex(Math.Abs(vol), 20, p[0], p[k], p[k + 1]); m.Add(t.Amount, t.First, t.Second, Math.Sign(vol));
        }
      }
    }
    return true;
  }
  /// <summary>amount * a b^T + diagonal d.</summary>
  static double[] Outer(V a, V b, double amount, double d) {
    double[] x = a.Arr, y = b.Arr; var r = new double[9];
    for (int i = 0; i < 3; i++) for (int j = 0; j < 3; j++) r[3 * i + j] = amount * x[i] * y[j] + (i == j ? d : 0);
    return r;
  }
  /// <summary>Faces of a body, or of the shells of a region.</summary>
  public static List<int> FacesOf(Ent e) =>
    e.Class == CLASS_t.region ? e.Kids.SelectMany(s => Kids(s, CLASS_t.face)).Distinct().ToList() : Owned(e.Tag, CLASS_t.face);
  /// <summary>Edges with only one fin: the boundary of a sheet.</summary>
  public static double BoundaryLength(IEnumerable<int> edges) =>
    edges.Where(e => Kids(e, CLASS_t.fin).Count == 1).Sum(e => EdgeMoments(All[e]).Amount);
  /// <summary>Density of an entity: its own SDL/TYSA_DENSITY attribute, else its body's, else 1.</summary>
  public static double Density(int tag) {
    int def = FindAttdef("SDL/TYSA_DENSITY");
    foreach (int t in new[] { tag, BodyOf(tag) }) {
      int a = def == 0 ? 0 : Attribs(t, def).FirstOrDefault();
      double[] d = a == 0 ? null : All[a].Fields?.FirstOrDefault() as double[];
      if (d != null && d.Length > 0) return d[0];
    }
    return 1;
  }
  /// <summary>Moments of a topological entity (amount: volume of a solid, area of a sheet or face, length of an edge or wire)
  /// and its periphery; false if the stand-in cannot evaluate it.</summary>
  public static bool MassMoments(int tag, Moments m, out double periphery) {
    Ent e = Get(tag); periphery = 0;
    if (e == null) return false;
    switch (e.Class) {
      case CLASS_t.edge: { Moments em = EdgeMoments(e); m.Add(em.Amount, em.First, em.Second); return true; }
      case CLASS_t.loop: {
        List<V> p = LoopPoints(tag); var t = new Moments();
        for (int k = 1; k + 1 < p.Count; k++) t.AddSimplex(0.5 * (p[k] - p[0]).Cross(p[k + 1] - p[0]).Length, 12, p[0], p[k], p[k + 1]);
        m.Add(t.Amount, t.First, t.Second);
        periphery = Kids(tag, CLASS_t.fin).Sum(f => EdgeMoments(All[All[f].Refs[1]]).Amount); return true; }
      case CLASS_t.face:
        periphery = Kids(tag, CLASS_t.loop).SelectMany(l => Kids(l, CLASS_t.fin)).Sum(f => EdgeMoments(All[All[f].Refs[1]]).Amount);
        return FaceArea(e, m);
      case CLASS_t.region: {
        List<int> faces = FacesOf(e); var a = new Moments();
        foreach (int f in faces) if (!FaceArea(All[f], a)) return false;
        periphery = a.Amount; return EnclosedVolume(faces, m); }
      case CLASS_t.body: {
        List<int> faces = FacesOf(e), edges = Owned(tag, CLASS_t.edge);
        var type = (BODY.type_t)(int)e.Data[0];
        bool solid = type == BODY.type_t.solid || (type == BODY.type_t.general && Kids(tag, CLASS_t.region).Any(r => All[r].Data[0] == 1));
        if (solid) {
          var a = new Moments(); foreach (int f in faces) if (!FaceArea(All[f], a)) return false;
          periphery = a.Amount; return EnclosedVolume(faces, m);
        }
        if (faces.Count > 0) {
          foreach (int f in faces) if (!FaceArea(All[f], m)) return false;
          periphery = BoundaryLength(edges); return true;
        }
        foreach (int x in edges) { Moments em = EdgeMoments(All[x]); m.Add(em.Amount, em.First, em.Second); }
        return true; }
    }
    return false;
  }

  // ---- descriptions ----
  /// <summary>Name of a class: its shortest lower-case member name where it has one (face, not face_c).</summary>
  public static string ClassName(CLASS_t c) =>
    Enum.GetNames(typeof(CLASS_t)).Where(n => (CLASS_t)Enum.Parse(typeof(CLASS_t), n) == c && n == n.ToLowerInvariant()).OrderBy(n => n.Length).FirstOrDefault() ?? c.ToString();
  static string Tags(IEnumerable<int> tags) => string.Join(", ", tags.Where(t => t != 0).Select(t => "#" + t));
  /// <summary>Multi-line description: class, identifier, owner, children, references (#tag), numbers, name and fields.</summary>
  public static string Describe(Ent e) {
    var inv = CultureInfo.InvariantCulture; var sb = new StringBuilder();
    sb.Append(ClassName(e.Class)).Append(" #").Append(e.Tag).Append('\n');
    sb.Append("node_id: ").Append(e.Ident).Append('\n');
    if (e.Owner != 0) sb.Append("owner: #").Append(e.Owner).Append(" (").Append(ClassName(ClassOf(e.Owner))).Append(")\n");
    if (e.Class == CLASS_t.body) sb.Append("type: ").Append(((BODY.type_t)(int)e.Data[0]).ToString().ToLowerInvariant()).Append('\n');
    if (e.Kids.Count > 0) sb.Append("children: ").Append(Tags(e.Kids)).Append('\n');
    if (e.Refs.Any(r => r != 0)) sb.Append("refers to: ").Append(Tags(e.Refs)).Append('\n');
    if (e.Class != CLASS_t.body && e.Data.Length > 0) sb.Append("data: ").Append(string.Join(", ", e.Data.Select(d => d.ToString("G10", inv)))).Append('\n');
    if (e.Text != null) sb.Append("name: ").Append(e.Text).Append('\n');
    if (e.Fields != null)
      for (int i = 0; i < e.Fields.Length; i++)
        sb.Append("field ").Append(i).Append(": ").Append(e.Fields[i] is Array a ? string.Join(", ", a.Cast<object>().Select(x => Convert.ToString(x, inv))) : e.Fields[i]).Append('\n');
    return sb.ToString();
  }
}

public static partial class ENTITY {
  /// <summary>Text describing an entity (see Model.Describe); freed by the caller with MEMORY.free.</summary>
  public static unsafe code_t ask_description(ENTITY_t e, ask_description_o_t* o, byte** s) {
    Ent x = Model.Get(e.Value);
    if (x == null) { *s = null; return code_t.PK_ERROR_bad_tag; }
    *s = Model.AllocString(Model.Describe(x));
    return code_t.no_errors;
  }
}
public static partial class TOPOL {
  /// <summary>Mass properties of n entities (bodies, regions, faces, loops, edges), exact for polyhedra, planar sheets and
  /// spheres: amount, mass (amount times density), centre of gravity, inertia about it (row by row) and periphery, with
  /// zero modulus / equal interval ends as the results are exact.</summary>
  public static unsafe code_t eval_mass_props(int n, TOPOL_t* t, double acc, eval_mass_props_o_t* o, double* amount, double* mass, double* cog, double* moi, double* periphery) {
    var m = new Moments(); double per = 0, massSum = 0, p; var inertiaFirst = default(V); var inertiaSecond = new double[9];
    for (int i = 0; i < n; i++) {
      var mi = new Moments();
      if (!Model.MassMoments(t[i].Value, mi, out p)) return Model.Get(t[i].Value) == null ? code_t.PK_ERROR_bad_tag : code_t.PK_ERROR_wrong_class;
      double rho = Model.Density(t[i].Value);
      m.Add(mi.Amount, mi.First, mi.Second); per += p; massSum += rho * mi.Amount;
      inertiaFirst = inertiaFirst + (rho * mi.First); for (int k = 0; k < 9; k++) inertiaSecond[k] += rho * mi.Second[k];
    }
    V c = massSum == 0 ? default(V) : (1 / massSum) * inertiaFirst; double[] ca = c.Arr;
    // Second moments about the centre of gravity, then the inertia tensor trace(C) E - C:
    var cc = new double[9]; for (int i = 0; i < 3; i++) for (int j = 0; j < 3; j++) cc[3 * i + j] = inertiaSecond[3 * i + j] - massSum * ca[i] * ca[j];
    double tr = cc[0] + cc[4] + cc[8]; var inertia = new double[9];
    for (int i = 0; i < 9; i++) inertia[i] = (i % 4 == 0 ? tr : 0) - cc[i];
    if (o->periphery != mass_periphery_t.PERIPHERY) per = 0;
    Out(o->bound, amount, new[] { m.Amount }); Out(o->bound, mass, new[] { massSum }); Out(o->bound, cog, ca); Out(o->bound, moi, inertia); Out(o->bound, periphery, new[] { per });
    return code_t.no_errors;
  }
  /// <summary>Values, then a zero modulus (MODULUS) or the values again as low and high ends (INTERVAL).</summary>
  static unsafe void Out(mass_bound_t bound, double* to, double[] v) {
    int k = 0; foreach (double x in v) to[k++] = x;
    if (bound == mass_bound_t.MODULUS) to[k] = 0;
    else if (bound == mass_bound_t.INTERVAL) for (int r = 0; r < 2; r++) foreach (double x in v) to[k++] = x;
  }
}
}
namespace PelvaNex.Selralia.PK_DEBUG_.Unsafe {
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using PelvaNex.Selralia.PK_.Unsafe;
  using code_t = PelvaNex.Selralia.PK_.Unsafe.ERROR.code_t;

  public static partial class BODY {
    public enum compare_diff_type_t { numeric_c, missing_c, class_c, non_match_c, acc_dev_c, sense_c }
    /// <summary>One difference: the class of the entities compared, the entities of the master and the similar body (either
    /// may be null), whether it is significant, and its size (count difference or deviation).</summary>
    public struct compare_diff_t { public compare_diff_type_t type; public CLASS_t entity_class; public ENTITY_t entity_1, entity_2; public LOGICAL_t significant; public double value; }

    /// <summary>Compares two bodies: counts of faces, edges and vertices (num_tests); pairs each entity with the nearest one of
    /// the other body and reports entities left without a partner (missing_tests), pairs of different geometry class
    /// (class_tests), pairs further apart than the tolerance (non_match_tests, significant), pairs apart within it
    /// (acc_dev_tests) and faces of opposite sense (sense_tests). The stand-in has no tolerant entities, so
    /// tol_tests and tol_dev_tests find nothing. all_tests runs every test; max_diffs > 0 limits the list.</summary>
    public static unsafe code_t compare(BODY_t master, BODY_t similar, compare_o_t* o, int* n, compare_diff_t** diffs) {
      Ent b1, b2; *n = 0; *diffs = null;
      if (!Model.Get(master.Value, out b1, CLASS_t.body) || !Model.Get(similar.Value, out b2, CLASS_t.body)) return code_t.PK_ERROR_bad_tag;
      bool all = o->all_tests;
      var list = new List<compare_diff_t>();
      foreach (CLASS_t cls in new[] { CLASS_t.face, CLASS_t.edge, CLASS_t.vertex }) {
        Action<compare_diff_type_t, int, int, bool, double> add = (ty, e1, e2, sig, v) =>
          list.Add(new compare_diff_t { type = ty, entity_class = cls, entity_1 = new ENTITY_t(e1), entity_2 = new ENTITY_t(e2), significant = sig, value = v });
        List<int> l1 = Model.Owned(b1.Tag, cls), l2 = Model.Owned(b2.Tag, cls);
        if ((all || o->num_tests) && l1.Count != l2.Count) add(compare_diff_type_t.numeric_c, b1.Tag, b2.Tag, true, l2.Count - l1.Count);
        var free = new List<int>(l2);
        foreach (int e1 in l1) {
          V k1 = Key(e1);
          int e2 = free.OrderBy(x => (Key(x) - k1).Length).FirstOrDefault();
          if (e2 == 0) { if (all || o->missing_tests) add(compare_diff_type_t.missing_c, e1, 0, true, 0); continue; }
          free.Remove(e2);
          double dev = Math.Max((Key(e2) - k1).Length, Math.Abs(Size(e2) - Size(e1)));
          if ((all || o->class_tests) && Model.ClassOf(Geom(e1)) != Model.ClassOf(Geom(e2))) add(compare_diff_type_t.class_c, e1, e2, true, 0);
          if (dev > Model.Tolerance) { if (all || o->non_match_tests) add(compare_diff_type_t.non_match_c, e1, e2, true, dev); }
          else if (dev > 0 && (all || o->acc_dev_tests)) add(compare_diff_type_t.acc_dev_c, e1, e2, false, dev);
          if ((all || o->sense_tests) && cls == CLASS_t.face && All(e1).Data[0] != All(e2).Data[0]) add(compare_diff_type_t.sense_c, e1, e2, true, 0);
        }
        if (all || o->missing_tests) foreach (int e2 in free) add(compare_diff_type_t.missing_c, 0, e2, true, 0);
      }
      if (o->max_diffs > 0 && list.Count > o->max_diffs) list.RemoveRange(o->max_diffs, list.Count - o->max_diffs);
      *n = list.Count; if (list.Count > 0) *diffs = Model.AllocArray(list);
      return code_t.no_errors;
    }
    /// <summary>Geometry of a face (surface) or edge (curve); 0 for a vertex.</summary>
    static int Geom(int tag) { Ent e = Model.Get(tag); return e.Class == CLASS_t.vertex ? 0 : e.Refs[0]; }
    static Ent All(int tag) => Model.Get(tag);
    /// <summary>Where an entity is: a vertex's point, the middle of an edge, the centre of a face.</summary>
    static V Key(int tag) {
      Ent e = Model.Get(tag); V p; var m = new Moments(); double per;
      if (e.Class == CLASS_t.vertex) { Model.VertexPoint(tag, out p); return p; }
      if (Model.MassMoments(tag, m, out per) && m.Amount != 0) return (1 / m.Amount) * m.First;
      return default(V);
    }
    /// <summary>Length of an edge, area of a face.</summary>
    static double Size(int tag) { var m = new Moments(); double per; return Model.MassMoments(tag, m, out per) ? m.Amount : 0; }
  }
}
