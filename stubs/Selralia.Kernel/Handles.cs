// Stand-in for the Selralia modelling kernel, which can't be had here: the types and functions that the project calls,
// working on an in-memory model (see README, "Stand-ins").
// Compile-verified handle skeleton (generated). Each handle = 32-bit tag; 0 = null.
namespace PelvaNex.Selralia.PK_.Unsafe {
public struct ENTITY_t : System.IEquatable<ENTITY_t> {
  public int Value; public ENTITY_t(int tag) { Value = tag; }
  public static readonly ENTITY_t @null = new ENTITY_t(0);
  public static implicit operator int(ENTITY_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static implicit operator ENTITY_t(int tag) => new ENTITY_t(tag);
  public bool Equals(ENTITY_t o) => o.Value == Value; public override bool Equals(object o) => o is ENTITY_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct TOPOL_t : System.IEquatable<TOPOL_t> {
  public int Value; public TOPOL_t(int tag) { Value = tag; }
  public static readonly TOPOL_t @null = new TOPOL_t(0);
  public static implicit operator int(TOPOL_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator TOPOL_t(int tag) => new TOPOL_t(tag);
  public static implicit operator ENTITY_t(TOPOL_t h) => new ENTITY_t(h.Value);
  public static implicit operator TOPOL_t(ENTITY_t e) => new TOPOL_t(e.Value);
  public static implicit operator TOPOL_t(BODY_t x) => new TOPOL_t(x.Value);
  public bool Equals(TOPOL_t o) => o.Value == Value; public override bool Equals(object o) => o is TOPOL_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct PART_t : System.IEquatable<PART_t> {
  public int Value; public PART_t(int tag) { Value = tag; }
  public static readonly PART_t @null = new PART_t(0);
  public static implicit operator int(PART_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator PART_t(int tag) => new PART_t(tag);
  public static implicit operator ENTITY_t(PART_t h) => new ENTITY_t(h.Value);
  public static implicit operator PART_t(ENTITY_t e) => new PART_t(e.Value);
  public static implicit operator PART_t(BODY_t x) => new PART_t(x.Value);
  public static implicit operator PART_t(ASSEMBLY_t x) => new PART_t(x.Value);
  public bool Equals(PART_t o) => o.Value == Value; public override bool Equals(object o) => o is PART_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct BODY_t : System.IEquatable<BODY_t> {
  public int Value; public BODY_t(int tag) { Value = tag; }
  public static readonly BODY_t @null = new BODY_t(0);
  public static implicit operator int(BODY_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator BODY_t(int tag) => new BODY_t(tag);
  public static implicit operator ENTITY_t(BODY_t h) => new ENTITY_t(h.Value);
  public static implicit operator BODY_t(ENTITY_t e) => new BODY_t(e.Value);
  public static implicit operator BODY_t(PART_t x) => new BODY_t(x.Value);
  public bool Equals(BODY_t o) => o.Value == Value; public override bool Equals(object o) => o is BODY_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct ASSEMBLY_t : System.IEquatable<ASSEMBLY_t> {
  public int Value; public ASSEMBLY_t(int tag) { Value = tag; }
  public static readonly ASSEMBLY_t @null = new ASSEMBLY_t(0);
  public static implicit operator int(ASSEMBLY_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator ASSEMBLY_t(int tag) => new ASSEMBLY_t(tag);
  public static implicit operator ENTITY_t(ASSEMBLY_t h) => new ENTITY_t(h.Value);
  public static implicit operator ASSEMBLY_t(ENTITY_t e) => new ASSEMBLY_t(e.Value);
  public static implicit operator ASSEMBLY_t(PART_t x) => new ASSEMBLY_t(x.Value);
  public bool Equals(ASSEMBLY_t o) => o.Value == Value; public override bool Equals(object o) => o is ASSEMBLY_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct INSTANCE_t : System.IEquatable<INSTANCE_t> {
  public int Value; public INSTANCE_t(int tag) { Value = tag; }
  public static readonly INSTANCE_t @null = new INSTANCE_t(0);
  public static implicit operator int(INSTANCE_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator INSTANCE_t(int tag) => new INSTANCE_t(tag);
  public static implicit operator ENTITY_t(INSTANCE_t h) => new ENTITY_t(h.Value);
  public static implicit operator INSTANCE_t(ENTITY_t e) => new INSTANCE_t(e.Value);
  public bool Equals(INSTANCE_t o) => o.Value == Value; public override bool Equals(object o) => o is INSTANCE_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct REGION_t : System.IEquatable<REGION_t> {
  public int Value; public REGION_t(int tag) { Value = tag; }
  public static readonly REGION_t @null = new REGION_t(0);
  public static implicit operator int(REGION_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator REGION_t(int tag) => new REGION_t(tag);
  public static implicit operator ENTITY_t(REGION_t h) => new ENTITY_t(h.Value);
  public static implicit operator REGION_t(ENTITY_t e) => new REGION_t(e.Value);
  public bool Equals(REGION_t o) => o.Value == Value; public override bool Equals(object o) => o is REGION_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct SHELL_t : System.IEquatable<SHELL_t> {
  public int Value; public SHELL_t(int tag) { Value = tag; }
  public static readonly SHELL_t @null = new SHELL_t(0);
  public static implicit operator int(SHELL_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator SHELL_t(int tag) => new SHELL_t(tag);
  public static implicit operator ENTITY_t(SHELL_t h) => new ENTITY_t(h.Value);
  public static implicit operator SHELL_t(ENTITY_t e) => new SHELL_t(e.Value);
  public bool Equals(SHELL_t o) => o.Value == Value; public override bool Equals(object o) => o is SHELL_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct FACE_t : System.IEquatable<FACE_t> {
  public int Value; public FACE_t(int tag) { Value = tag; }
  public static readonly FACE_t @null = new FACE_t(0);
  public static implicit operator int(FACE_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator FACE_t(int tag) => new FACE_t(tag);
  public static implicit operator ENTITY_t(FACE_t h) => new ENTITY_t(h.Value);
  public static implicit operator FACE_t(ENTITY_t e) => new FACE_t(e.Value);
  public bool Equals(FACE_t o) => o.Value == Value; public override bool Equals(object o) => o is FACE_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct LOOP_t : System.IEquatable<LOOP_t> {
  public int Value; public LOOP_t(int tag) { Value = tag; }
  public static readonly LOOP_t @null = new LOOP_t(0);
  public static implicit operator int(LOOP_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator LOOP_t(int tag) => new LOOP_t(tag);
  public static implicit operator ENTITY_t(LOOP_t h) => new ENTITY_t(h.Value);
  public static implicit operator LOOP_t(ENTITY_t e) => new LOOP_t(e.Value);
  public bool Equals(LOOP_t o) => o.Value == Value; public override bool Equals(object o) => o is LOOP_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct FIN_t : System.IEquatable<FIN_t> {
  public int Value; public FIN_t(int tag) { Value = tag; }
  public static readonly FIN_t @null = new FIN_t(0);
  public static implicit operator int(FIN_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator FIN_t(int tag) => new FIN_t(tag);
  public static implicit operator ENTITY_t(FIN_t h) => new ENTITY_t(h.Value);
  public static implicit operator FIN_t(ENTITY_t e) => new FIN_t(e.Value);
  public bool Equals(FIN_t o) => o.Value == Value; public override bool Equals(object o) => o is FIN_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct EDGE_t : System.IEquatable<EDGE_t> {
  public int Value; public EDGE_t(int tag) { Value = tag; }
  public static readonly EDGE_t @null = new EDGE_t(0);
  public static implicit operator int(EDGE_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator EDGE_t(int tag) => new EDGE_t(tag);
  public static implicit operator ENTITY_t(EDGE_t h) => new ENTITY_t(h.Value);
  public static implicit operator EDGE_t(ENTITY_t e) => new EDGE_t(e.Value);
  public bool Equals(EDGE_t o) => o.Value == Value; public override bool Equals(object o) => o is EDGE_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct VERTEX_t : System.IEquatable<VERTEX_t> {
  public int Value; public VERTEX_t(int tag) { Value = tag; }
  public static readonly VERTEX_t @null = new VERTEX_t(0);
  public static implicit operator int(VERTEX_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator VERTEX_t(int tag) => new VERTEX_t(tag);
  public static implicit operator ENTITY_t(VERTEX_t h) => new ENTITY_t(h.Value);
  public static implicit operator VERTEX_t(ENTITY_t e) => new VERTEX_t(e.Value);
  public bool Equals(VERTEX_t o) => o.Value == Value; public override bool Equals(object o) => o is VERTEX_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct GEOM_t : System.IEquatable<GEOM_t> {
  public int Value; public GEOM_t(int tag) { Value = tag; }
  public static readonly GEOM_t @null = new GEOM_t(0);
  public static implicit operator int(GEOM_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator GEOM_t(int tag) => new GEOM_t(tag);
  public static implicit operator ENTITY_t(GEOM_t h) => new ENTITY_t(h.Value);
  public static implicit operator GEOM_t(ENTITY_t e) => new GEOM_t(e.Value);
  public static implicit operator GEOM_t(CURVE_t x) => new GEOM_t(x.Value);
  public bool Equals(GEOM_t o) => o.Value == Value; public override bool Equals(object o) => o is GEOM_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct SURF_t : System.IEquatable<SURF_t> {
  public int Value; public SURF_t(int tag) { Value = tag; }
  public static readonly SURF_t @null = new SURF_t(0);
  public static implicit operator int(SURF_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator SURF_t(int tag) => new SURF_t(tag);
  public static implicit operator ENTITY_t(SURF_t h) => new ENTITY_t(h.Value);
  public static implicit operator SURF_t(ENTITY_t e) => new SURF_t(e.Value);
  public static implicit operator SURF_t(CONE_t x) => new SURF_t(x.Value);
  public static implicit operator SURF_t(CYL_t x) => new SURF_t(x.Value);
  public static implicit operator SURF_t(PLANE_t x) => new SURF_t(x.Value);
  public static implicit operator SURF_t(SPHERE_t x) => new SURF_t(x.Value);
  public static implicit operator SURF_t(GEOM_t x) => new SURF_t(x.Value);
  public bool Equals(SURF_t o) => o.Value == Value; public override bool Equals(object o) => o is SURF_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct PLANE_t : System.IEquatable<PLANE_t> {
  public int Value; public PLANE_t(int tag) { Value = tag; }
  public static readonly PLANE_t @null = new PLANE_t(0);
  public static implicit operator int(PLANE_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator PLANE_t(int tag) => new PLANE_t(tag);
  public static implicit operator ENTITY_t(PLANE_t h) => new ENTITY_t(h.Value);
  public static implicit operator PLANE_t(ENTITY_t e) => new PLANE_t(e.Value);
  public static implicit operator PLANE_t(SURF_t x) => new PLANE_t(x.Value);
  public bool Equals(PLANE_t o) => o.Value == Value; public override bool Equals(object o) => o is PLANE_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct CYL_t : System.IEquatable<CYL_t> {
  public int Value; public CYL_t(int tag) { Value = tag; }
  public static readonly CYL_t @null = new CYL_t(0);
  public static implicit operator int(CYL_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator CYL_t(int tag) => new CYL_t(tag);
  public static implicit operator ENTITY_t(CYL_t h) => new ENTITY_t(h.Value);
  public static implicit operator CYL_t(ENTITY_t e) => new CYL_t(e.Value);
  public static implicit operator CYL_t(SURF_t x) => new CYL_t(x.Value);
  public bool Equals(CYL_t o) => o.Value == Value; public override bool Equals(object o) => o is CYL_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct CONE_t : System.IEquatable<CONE_t> {
  public int Value; public CONE_t(int tag) { Value = tag; }
  public static readonly CONE_t @null = new CONE_t(0);
  public static implicit operator int(CONE_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator CONE_t(int tag) => new CONE_t(tag);
  public static implicit operator ENTITY_t(CONE_t h) => new ENTITY_t(h.Value);
  public static implicit operator CONE_t(ENTITY_t e) => new CONE_t(e.Value);
  public static implicit operator CONE_t(SURF_t x) => new CONE_t(x.Value);
  public bool Equals(CONE_t o) => o.Value == Value; public override bool Equals(object o) => o is CONE_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct SPHERE_t : System.IEquatable<SPHERE_t> {
  public int Value; public SPHERE_t(int tag) { Value = tag; }
  public static readonly SPHERE_t @null = new SPHERE_t(0);
  public static implicit operator int(SPHERE_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator SPHERE_t(int tag) => new SPHERE_t(tag);
  public static implicit operator ENTITY_t(SPHERE_t h) => new ENTITY_t(h.Value);
  public static implicit operator SPHERE_t(ENTITY_t e) => new SPHERE_t(e.Value);
  public static implicit operator SPHERE_t(SURF_t x) => new SPHERE_t(x.Value);
  public bool Equals(SPHERE_t o) => o.Value == Value; public override bool Equals(object o) => o is SPHERE_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct CURVE_t : System.IEquatable<CURVE_t> {
  public int Value; public CURVE_t(int tag) { Value = tag; }
  public static readonly CURVE_t @null = new CURVE_t(0);
  public static implicit operator int(CURVE_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator CURVE_t(int tag) => new CURVE_t(tag);
  public static implicit operator ENTITY_t(CURVE_t h) => new ENTITY_t(h.Value);
  public static implicit operator CURVE_t(ENTITY_t e) => new CURVE_t(e.Value);
  public static implicit operator CURVE_t(BCURVE_t x) => new CURVE_t(x.Value);
  public static implicit operator CURVE_t(CIRCLE_t x) => new CURVE_t(x.Value);
  public static implicit operator CURVE_t(LINE_t x) => new CURVE_t(x.Value);
  public static implicit operator CURVE_t(GEOM_t x) => new CURVE_t(x.Value);
  public bool Equals(CURVE_t o) => o.Value == Value; public override bool Equals(object o) => o is CURVE_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct LINE_t : System.IEquatable<LINE_t> {
  public int Value; public LINE_t(int tag) { Value = tag; }
  public static readonly LINE_t @null = new LINE_t(0);
  public static implicit operator int(LINE_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator LINE_t(int tag) => new LINE_t(tag);
  public static implicit operator ENTITY_t(LINE_t h) => new ENTITY_t(h.Value);
  public static implicit operator LINE_t(ENTITY_t e) => new LINE_t(e.Value);
  public static implicit operator LINE_t(CURVE_t x) => new LINE_t(x.Value);
  public bool Equals(LINE_t o) => o.Value == Value; public override bool Equals(object o) => o is LINE_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct CIRCLE_t : System.IEquatable<CIRCLE_t> {
  public int Value; public CIRCLE_t(int tag) { Value = tag; }
  public static readonly CIRCLE_t @null = new CIRCLE_t(0);
  public static implicit operator int(CIRCLE_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator CIRCLE_t(int tag) => new CIRCLE_t(tag);
  public static implicit operator ENTITY_t(CIRCLE_t h) => new ENTITY_t(h.Value);
  public static implicit operator CIRCLE_t(ENTITY_t e) => new CIRCLE_t(e.Value);
  public static implicit operator CIRCLE_t(CURVE_t x) => new CIRCLE_t(x.Value);
  public bool Equals(CIRCLE_t o) => o.Value == Value; public override bool Equals(object o) => o is CIRCLE_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct BCURVE_t : System.IEquatable<BCURVE_t> {
  public int Value; public BCURVE_t(int tag) { Value = tag; }
  public static readonly BCURVE_t @null = new BCURVE_t(0);
  public static implicit operator int(BCURVE_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator BCURVE_t(int tag) => new BCURVE_t(tag);
  public static implicit operator ENTITY_t(BCURVE_t h) => new ENTITY_t(h.Value);
  public static implicit operator BCURVE_t(ENTITY_t e) => new BCURVE_t(e.Value);
  public bool Equals(BCURVE_t o) => o.Value == Value; public override bool Equals(object o) => o is BCURVE_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct POINT_t : System.IEquatable<POINT_t> {
  public int Value; public POINT_t(int tag) { Value = tag; }
  public static readonly POINT_t @null = new POINT_t(0);
  public static implicit operator int(POINT_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator POINT_t(int tag) => new POINT_t(tag);
  public static implicit operator ENTITY_t(POINT_t h) => new ENTITY_t(h.Value);
  public static implicit operator POINT_t(ENTITY_t e) => new POINT_t(e.Value);
  public static implicit operator POINT_t(GEOM_t x) => new POINT_t(x.Value);
  public bool Equals(POINT_t o) => o.Value == Value; public override bool Equals(object o) => o is POINT_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct TRANSF_t : System.IEquatable<TRANSF_t> {
  public int Value; public TRANSF_t(int tag) { Value = tag; }
  public static readonly TRANSF_t @null = new TRANSF_t(0);
  public static implicit operator int(TRANSF_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator TRANSF_t(int tag) => new TRANSF_t(tag);
  public static implicit operator ENTITY_t(TRANSF_t h) => new ENTITY_t(h.Value);
  public static implicit operator TRANSF_t(ENTITY_t e) => new TRANSF_t(e.Value);
  public bool Equals(TRANSF_t o) => o.Value == Value; public override bool Equals(object o) => o is TRANSF_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct ATTDEF_t : System.IEquatable<ATTDEF_t> {
  public int Value; public ATTDEF_t(int tag) { Value = tag; }
  public static readonly ATTDEF_t @null = new ATTDEF_t(0);
  public static implicit operator int(ATTDEF_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator ATTDEF_t(int tag) => new ATTDEF_t(tag);
  public static implicit operator ENTITY_t(ATTDEF_t h) => new ENTITY_t(h.Value);
  public static implicit operator ATTDEF_t(ENTITY_t e) => new ATTDEF_t(e.Value);
  public bool Equals(ATTDEF_t o) => o.Value == Value; public override bool Equals(object o) => o is ATTDEF_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct ATTRIB_t : System.IEquatable<ATTRIB_t> {
  public int Value; public ATTRIB_t(int tag) { Value = tag; }
  public static readonly ATTRIB_t @null = new ATTRIB_t(0);
  public static implicit operator int(ATTRIB_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator ATTRIB_t(int tag) => new ATTRIB_t(tag);
  public static implicit operator ENTITY_t(ATTRIB_t h) => new ENTITY_t(h.Value);
  public static implicit operator ATTRIB_t(ENTITY_t e) => new ATTRIB_t(e.Value);
  public bool Equals(ATTRIB_t o) => o.Value == Value; public override bool Equals(object o) => o is ATTRIB_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct GROUP_t : System.IEquatable<GROUP_t> {
  public int Value; public GROUP_t(int tag) { Value = tag; }
  public static readonly GROUP_t @null = new GROUP_t(0);
  public static implicit operator int(GROUP_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator GROUP_t(int tag) => new GROUP_t(tag);
  public static implicit operator ENTITY_t(GROUP_t h) => new ENTITY_t(h.Value);
  public static implicit operator GROUP_t(ENTITY_t e) => new GROUP_t(e.Value);
  public bool Equals(GROUP_t o) => o.Value == Value; public override bool Equals(object o) => o is GROUP_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct PARTITION_t : System.IEquatable<PARTITION_t> {
  public int Value; public PARTITION_t(int tag) { Value = tag; }
  public static readonly PARTITION_t @null = new PARTITION_t(0);
  public static implicit operator int(PARTITION_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator PARTITION_t(int tag) => new PARTITION_t(tag);
  public static implicit operator ENTITY_t(PARTITION_t h) => new ENTITY_t(h.Value);
  public static implicit operator PARTITION_t(ENTITY_t e) => new PARTITION_t(e.Value);
  public bool Equals(PARTITION_t o) => o.Value == Value; public override bool Equals(object o) => o is PARTITION_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
public struct PMARK_t : System.IEquatable<PMARK_t> {
  public int Value; public PMARK_t(int tag) { Value = tag; }
  public static readonly PMARK_t @null = new PMARK_t(0);
  public static implicit operator int(PMARK_t h) => h.Value;   // (int)h casts; also makes ==/!= between any handles compile (int ==)
  public static explicit operator PMARK_t(int tag) => new PMARK_t(tag);
  public static implicit operator ENTITY_t(PMARK_t h) => new ENTITY_t(h.Value);
  public static implicit operator PMARK_t(ENTITY_t e) => new PMARK_t(e.Value);
  public bool Equals(PMARK_t o) => o.Value == Value; public override bool Equals(object o) => o is PMARK_t x && x.Value == Value; public override int GetHashCode() => Value; public override string ToString() => Value.ToString();
}
}
