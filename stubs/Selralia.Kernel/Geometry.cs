// Stand-in for the Selralia modelling kernel, which can't be had here: the types and functions that the project calls,
// working on an in-memory model (see README, "Stand-ins").
// Geometry (points, lines, circles, planes, cylinders, cones, spheres); transforms are in Rendering.cs.
namespace PelvaNex.Selralia.PK_.Unsafe {
using System;
using System.Collections.Generic;
using System.Linq;
using code_t = ERROR.code_t;

public static partial class POINT {
  public static unsafe code_t ask(POINT_t p, POINT_sf_t* sf) {
    Ent x; if (!Model.Get(p.Value, out x, CLASS_t.point)) return code_t.PK_ERROR_bad_tag;
    sf->position = Model.Vec(new V(x.Data, 0)); return code_t.no_errors;
  }
  public static unsafe code_t ask_part(POINT_t p, PART_t* part) => Model.PartOf(p.Value, c => c == CLASS_t.point, part);
}
public static partial class CURVE {
  /// <summary>Parameter range: a circle 0..2pi, a line "infinite" (+-Model.Infinite).</summary>
  public static unsafe code_t ask_interval(CURVE_t c, INTERVAL_t* i) {
    Ent x; if (!Model.Get(c.Value, out x, CLASS_t.line, CLASS_t.circle, CLASS_t.bcurve)) return code_t.PK_ERROR_bad_tag;
    if (x.Class == CLASS_t.bcurve) { i->value[0] = x.Data[1]; i->value[1] = x.Data[2]; return code_t.no_errors; }   // Rendering.cs, make_bcurve
    bool circle = x.Class == CLASS_t.circle;
    i->value[0] = circle ? 0 : -Model.Infinite; i->value[1] = circle ? 2 * Math.PI : Model.Infinite; return code_t.no_errors;
  }
  public static unsafe code_t ask_param(CURVE_t c, PARAM_sf_t* p) {
    Ent x; if (!Model.Get(c.Value, out x, CLASS_t.line, CLASS_t.circle, CLASS_t.bcurve)) return code_t.PK_ERROR_bad_tag;
    p->periodic = x.Class == CLASS_t.circle ? PARAM_periodic_r_t.PK_param_periodic_yes_c : 0;
    return ask_interval(c, &p->range);
  }
  public static unsafe code_t ask_part(CURVE_t c, PART_t* p) => Model.PartOf(c.Value, Model.IsCurve, p);
  /// <summary>Position and nd derivatives at t (p[0..nd]).</summary>
  public static unsafe code_t eval(CURVE_t c, double t, int nd, VECTOR_t* p) {
    Ent x; if (!Model.Get(c.Value, out x, CLASS_t.line, CLASS_t.circle, CLASS_t.bcurve) || nd < 0) return code_t.PK_ERROR_bad_tag;
    if (x.Class == CLASS_t.bcurve) x = Facets.Basis(x);
    double[] g = x.Data;
    for (int k = 0; k <= nd; k++) {
      V r;
      if (x.Class == CLASS_t.line) r = k == 0 ? new V(g, 0) + t * new V(g, 3) : k == 1 ? new V(g, 3) : new V();
      else {
        V ex = new V(g, 6), ey = new V(g, 3).Cross(ex); double a = t + k * Math.PI / 2;
        r = (g[9] * Math.Cos(a)) * ex + (g[9] * Math.Sin(a)) * ey; if (k == 0) r = new V(g, 0) + r;
      }
      p[k] = Model.Vec(r);
    }
    return code_t.no_errors;
  }
  public static unsafe code_t eval_with_tangent(CURVE_t c, double t, int nd, VECTOR_t* p, VECTOR_t* tan) {
    VECTOR_t* d = stackalloc VECTOR_t[Math.Max(nd, 1) + 1];
    code_t e = eval(c, t, Math.Max(nd, 1), d); if (e != code_t.no_errors) return e;
    for (int k = 0; k <= nd; k++) p[k] = d[k];
    *tan = Model.Vec(Model.Pt(d[1]).Unit); return code_t.no_errors;
  }
  /// <summary>Wire body of one edge on a copy of the curve over the interval (a closed edge without vertices for a full circle).</summary>
  public static unsafe code_t make_wire_body(CURVE_t c, INTERVAL_t i, BODY_t* b) {
    *b = BODY_t.@null;
    Ent x; if (!Model.Get(c.Value, out x, CLASS_t.line, CLASS_t.circle)) return code_t.PK_ERROR_bad_tag;
    double t0 = i.value[0], t1 = i.value[1]; if (!(t1 > t0)) return code_t.PK_ERROR_bad_value;
    Ent body = Model.NewBody(BODY.type_t.wire); Model.AddShell(body, Model.AddRegion(body, false));
    Ent curve = Model.AddGeom(body, x.Class, (double[])x.Data.Clone());
    bool closed = x.Class == CLASS_t.circle && t1 - t0 >= 2 * Math.PI - 1e-12;
    V p0, p1, d; Model.CurveEval(x, t0, out p0, out d); Model.CurveEval(x, t1, out p1, out d);
    Model.AddEdge(body, curve, closed ? null : Model.AddVertex(body, p0), closed ? null : Model.AddVertex(body, p1), t0, t1);
    *b = new BODY_t(body.Tag); return code_t.no_errors;
  }
  /// <summary>Parameter of a point on the curve (nearest point for a point off it).</summary>
  public static unsafe code_t parameterise_vector(CURVE_t c, VECTOR_t v, double* t) {
    Ent x; if (!Model.Get(c.Value, out x, CLASS_t.line, CLASS_t.circle)) return code_t.PK_ERROR_bad_tag;
    double[] g = x.Data; V q = Model.Pt(v) - new V(g, 0);
    if (x.Class == CLASS_t.line) *t = q.Dot(new V(g, 3));
    else { double a = Math.Atan2(q.Dot(new V(g, 3).Cross(new V(g, 6))), q.Dot(new V(g, 6))); *t = a < 0 ? a + 2 * Math.PI : a; }
    return code_t.no_errors;
  }
}
public static partial class SURF {
  public static unsafe code_t ask_faces(SURF_t s, int* n, FACE_t** f) {
    if (!Model.IsSurf(Model.ClassOf(s.Value))) return code_t.PK_ERROR_bad_tag;
    return Model.OutTags(Model.All.Values.Where(e => e.Class == CLASS_t.face && e.Refs[0] == s.Value).Select(e => e.Tag).OrderBy(t => t).ToList(), n, f);
  }
  public static unsafe code_t ask_part(SURF_t s, PART_t* p) => Model.PartOf(s.Value, Model.IsSurf, p);
  public static unsafe code_t ask_uvbox(SURF_t s, UVBOX_t* b) {
    Ent x; if (!Model.Surf(s.Value, out x)) return code_t.PK_ERROR_bad_tag;
    double[] box = Model.SurfBox(x); for (int i = 0; i < 4; i++) b->param[i] = box[i];
    return code_t.no_errors;
  }
  /// <summary>Position (and, as far as the stand-in has them, first derivatives: p[0] P, then dP/du for nu=1, then dP/dv).</summary>
  public static unsafe code_t eval(SURF_t s, UV_t uv, int nu, int nv, LOGICAL_t triang, VECTOR_t* p) {
    Ent x; V q, du, dv, n; if (!Model.Surf(s.Value, out x)) return code_t.PK_ERROR_bad_tag;
    if (nu > 1 || nv > 1) return Model.NotDone;
    Model.SurfEval(x, uv.param[0], uv.param[1], out q, out du, out dv, out n);
    int k = 0; p[k++] = Model.Vec(q); if (nu == 1) p[k++] = Model.Vec(du); if (nv == 1) p[k++] = Model.Vec(dv);
    if (nu == 1 && nv == 1) p[k] = new VECTOR_t(0, 0, 0);
    return code_t.no_errors;
  }
  public static unsafe code_t eval_with_normal(SURF_t s, UV_t uv, int nu, int nv, LOGICAL_t triang, VECTOR_t* p, VECTOR_t* n) {
    code_t e = eval(s, uv, nu, nv, triang, p); if (e != code_t.no_errors) return e;
    V q, du, dv, nn; Model.SurfEval(Model.All[s.Value], uv.param[0], uv.param[1], out q, out du, out dv, out nn);
    *n = Model.Vec(nn); return code_t.no_errors;
  }
  /// <summary>Curve u = const on the surface, parameterised by v.</summary>
  public static unsafe code_t make_curve_u_isoparam(SURF_t s, double u, CURVE_t* c) => Model.Iso(s.Value, u, true, c);
  /// <summary>Curve v = const on the surface, parameterised by u.</summary>
  public static unsafe code_t make_curve_v_isoparam(SURF_t s, double v, CURVE_t* c) => Model.Iso(s.Value, v, false, c);
  /// <summary>Sheet body of one face on a copy of the surface, bounded by the parameter box (plane, cylinder, cone).</summary>
  public static unsafe code_t make_sheet_body(SURF_t s, UVBOX_t b, BODY_t* body) {
    *body = BODY_t.@null;
    Ent x; if (!Model.Surf(s.Value, out x)) return code_t.PK_ERROR_bad_tag;
    double u0 = b.param[0], v0 = b.param[1], u1 = b.param[2], v1 = b.param[3];
    if (!(u1 > u0 && v1 > v0)) return code_t.PK_ERROR_bad_value;
    if (x.Class == CLASS_t.sphere) return Model.NotDone;
    if (x.Class == CLASS_t.plane) {
      var q = new V[4]; V n, d1, d2;
      Model.SurfEval(x, u0, v0, out q[0], out d1, out d2, out n); Model.SurfEval(x, u1, v0, out q[1], out d1, out d2, out n);
      Model.SurfEval(x, u1, v1, out q[2], out d1, out d2, out n); Model.SurfEval(x, u0, v1, out q[3], out d1, out d2, out n);
      *body = new BODY_t(Model.Polyhedron(BODY.type_t.sheet, q, new[] { new[] { 0, 1, 2, 3 } }).Tag); return code_t.no_errors;
    }
    // cylinder or cone: two circle arcs (v0, v1) and two lines (u0, u1), or two full circles for a full turn
    Ent bd = Model.NewBody(BODY.type_t.sheet); Ent shell = Model.AddShell(bd, Model.AddRegion(bd, false));
    Ent face = Model.AddFace(bd, shell, shell, Model.AddGeom(bd, x.Class, (double[])x.Data.Clone()), 1);
    bool full = u1 - u0 >= 2 * Math.PI - 1e-12;
    Func<double, double, Ent> vertex = (u, v) => { V p, a, c, n; Model.SurfEval(x, u, v, out p, out a, out c, out n); return Model.AddVertex(bd, p); };
    Ent c0 = Model.IsoGeom(x, v0, false, bd), c1 = Model.IsoGeom(x, v1, false, bd);
    if (full) {
      Model.AddFin(bd, Model.AddLoop(bd, face), Model.AddEdge(bd, c0, null, null, u0, u1), 1);
      Model.AddFin(bd, Model.AddLoop(bd, face), Model.AddEdge(bd, c1, null, null, u0, u1), -1);
    } else {
      Ent a = vertex(u0, v0), bb = vertex(u1, v0), cc = vertex(u1, v1), dd = vertex(u0, v1);
      Ent l0 = Model.IsoGeom(x, u0, true, bd), l1 = Model.IsoGeom(x, u1, true, bd);
      Ent loop = Model.AddLoop(bd, face); double k0 = Model.LineScale(x, u0), k1 = Model.LineScale(x, u1);
      Model.AddFin(bd, loop, Model.AddEdge(bd, c0, a, bb, u0, u1), 1);
      Model.AddFin(bd, loop, Model.AddEdge(bd, l1, bb, cc, v0 * k1, v1 * k1), 1);
      Model.AddFin(bd, loop, Model.AddEdge(bd, c1, dd, cc, u0, u1), -1);
      Model.AddFin(bd, loop, Model.AddEdge(bd, l0, a, dd, v0 * k0, v1 * k0), -1);
    }
    *body = new BODY_t(bd.Tag); return code_t.no_errors;
  }
}
public static partial class CIRCLE {
  public static unsafe code_t ask(CIRCLE_t c, CIRCLE_sf_t* sf) {
    Ent x; if (!Model.Get(c.Value, out x, CLASS_t.circle)) return code_t.PK_ERROR_bad_tag;
    Model.Axis2(x, &sf->basis_set); sf->radius = x.Data[9]; return code_t.no_errors;
  }
}
public static partial class CYL {
  public static unsafe code_t ask(CYL_t c, CYL_sf_t* sf) {
    Ent x; if (!Model.Get(c.Value, out x, CLASS_t.cyl)) return code_t.PK_ERROR_bad_tag;
    Model.Axis2(x, &sf->basis_set); sf->radius = x.Data[9]; return code_t.no_errors;
  }
}
public static partial class CONE {
  public static unsafe code_t ask(CONE_t c, CONE_sf_t* sf) {
    Ent x; if (!Model.Get(c.Value, out x, CLASS_t.cone)) return code_t.PK_ERROR_bad_tag;
    Model.Axis2(x, &sf->basis_set); sf->semi_angle = x.Data[10]; return code_t.no_errors;
  }
}
public static partial class VECTOR {
  public static unsafe code_t perpendicular(VECTOR1_t a, VECTOR_t b, VECTOR1_t* r) {
    V d = Model.Dir(a); if (d.Length == 0) return code_t.PK_ERROR_bad_value;
    *r = Model.Vec1(d.Perp); return code_t.no_errors;
  }
}
public static partial class GEOM {
  /// <summary>Deletes a piece of geometry that no topology uses.</summary>
  public static code_t delete_single(GEOM_t g) {
    Ent x = Model.Get(g.Value); if (x == null || !Model.IsGeom(x.Class)) return code_t.PK_ERROR_bad_tag;
    if (Model.All.Values.Any(e => Model.IsTopol(e.Class) && e.Refs.Contains(g.Value))) return code_t.PK_ERROR_wrong_class;
    Model.Delete(g.Value); return code_t.no_errors;
  }
  /// <summary>Transformed copy (free geometry) of a point, curve or surface.</summary>
  public static unsafe code_t transform(GEOM_t g, TRANSF_t t, double tol, GEOM_t* r, LOGICAL_t* ap203) {
    *r = GEOM_t.@null; *ap203 = false;
    Ent x = Model.Get(g.Value); if (x == null || !Model.IsGeom(x.Class) || (t.Value != 0 && Model.ClassOf(t.Value) != CLASS_t.transf)) return code_t.PK_ERROR_bad_tag;
    double[] m = Model.Matrix(t.Value), d = (double[])x.Data.Clone();
    if (x.Class != CLASS_t.point && x.Class != CLASS_t.line && x.Data.Length < 9) return Model.NotDone;
    Array.Copy(Model.Apply(m, new V(d, 0)).Arr, 0, d, 0, 3);
    if (x.Class != CLASS_t.point) Array.Copy(Model.ApplyDir(m, new V(d, 3)).Unit.Arr, 0, d, 3, 3);
    if (d.Length >= 9) {
      V rf = Model.ApplyDir(m, new V(d, 6)); Array.Copy(rf.Unit.Arr, 0, d, 6, 3);
      if (d.Length >= 10) d[9] *= rf.Length;
    }
    *r = new GEOM_t(Model.AddGeom(null, x.Class, d).Tag); return code_t.no_errors;
  }
}
internal static unsafe partial class Model {
  /// <summary>Parameter value standing for an infinite end.</summary>
  public const double Infinite = 1e4;
  public static bool Surf(int tag, out Ent x) => Get(tag, out x, CLASS_t.plane, CLASS_t.cyl, CLASS_t.cone, CLASS_t.sphere);
  public static code_t PartOf(int tag, Func<CLASS_t, bool> kind, PART_t* p) {
    Ent x = Get(tag); if (x == null || !kind(x.Class)) { *p = PART_t.@null; return code_t.PK_ERROR_bad_tag; }
    *p = new PART_t(BodyOf(tag)); return code_t.no_errors;
  }
  public static void Axis2(Ent x, AXIS2_sf_t* a) { a->location = Vec(new V(x.Data, 0)); a->axis = Vec1(new V(x.Data, 3)); a->ref_direction = Vec1(new V(x.Data, 6)); }
  /// <summary>Parameter box umin, vmin, umax, vmax of a surface (infinite directions +-Infinite).</summary>
  public static double[] SurfBox(Ent s) {
    switch (s.Class) {
      case CLASS_t.plane: return new[] { -Infinite, -Infinite, Infinite, Infinite };
      case CLASS_t.sphere: return new[] { 0, -Math.PI / 2, 2 * Math.PI, Math.PI / 2 };
      case CLASS_t.cone: return new[] { 0, Math.Tan(s.Data[10]) > 0 ? -s.Data[9] / Math.Tan(s.Data[10]) : -Infinite, 2 * Math.PI, Infinite };
      default: return new[] { 0, -Infinite, 2 * Math.PI, Infinite };
    }
  }
  /// <summary>(u, v) of a point on (or projected onto) a surface.</summary>
  public static double[] SurfParam(Ent s, V p) {
    double[] g = s.Data; V q = p - new V(g, 0), z = new V(g, 3), x = new V(g, 6), y = z.Cross(x);
    if (s.Class == CLASS_t.plane) return new[] { q.Dot(x), q.Dot(y) };
    double u = Math.Atan2(q.Dot(y), q.Dot(x)); if (u < 0) u += 2 * Math.PI;
    if (s.Class == CLASS_t.sphere) return new[] { u, Math.Asin(Math.Max(-1, Math.Min(1, q.Dot(z) / Math.Max(q.Length, 1e-300)))) };
    return new[] { u, q.Dot(z) };
  }
  /// <summary>Distance of a point from a surface.</summary>
  public static double SurfDistance(Ent s, V p) {
    double[] uv = SurfParam(s, p); V q, du, dv, n;
    if (!SurfEval(s, uv[0], uv[1], out q, out du, out dv, out n)) return 0;
    if (s.Class == CLASS_t.cone) return Math.Abs((p - q).Dot(n));
    return (p - q).Length;
  }
  /// <summary>Length of the direction of the u-iso line of a cone (line parameter = v times this).</summary>
  public static double LineScale(Ent s, double u) => s.Class == CLASS_t.cone ? Math.Sqrt(1 + Math.Pow(Math.Tan(s.Data[10]), 2)) : 1;
  /// <summary>Iso-parameter curve of a surface as new geometry (owned by owner, or free).</summary>
  public static Ent IsoGeom(Ent s, double w, bool uConst, Ent owner) {
    double[] g = s.Data; V o = new V(g, 0), z = new V(g, 3), x = new V(g, 6), y = z.Cross(x);
    V p, du, dv, n; SurfEval(s, uConst ? w : 0, uConst ? 0 : w, out p, out du, out dv, out n);
    switch (s.Class) {
      case CLASS_t.plane: return AddGeom(owner, CLASS_t.line, Sf(p, uConst ? y : x));
      case CLASS_t.sphere:
        if (uConst) { V radial = Math.Cos(w) * x + Math.Sin(w) * y; return AddGeom(owner, CLASS_t.circle, Sf(o, radial.Cross(z), radial, g[9])); }
        return AddGeom(owner, CLASS_t.circle, Sf(o + (g[9] * Math.Sin(w)) * z, z, x, g[9] * Math.Cos(w)));
      default:
        if (uConst) return AddGeom(owner, CLASS_t.line, Sf(p, dv.Unit));
        return AddGeom(owner, CLASS_t.circle, Sf(o + w * z, z, x, (p - (o + w * z)).Length));
    }
  }
  public static code_t Iso(int surf, double w, bool uConst, CURVE_t* c) {
    *c = CURVE_t.@null;
    Ent x; if (!Surf(surf, out x)) return code_t.PK_ERROR_bad_tag;
    Ent curve = IsoGeom(x, w, uConst, null);
    *c = new CURVE_t(curve.Tag); return code_t.no_errors;
  }
}
}
