// Stand-in for the Selralia modelling kernel, which can't be had here: the types and functions that the project calls,
// working on an in-memory model (see README, "Stand-ins").
//
// The stand-in's model (internal; for developers adding kernel functions in their own files of this assembly):
// * Every API class (ENTITY, BODY, TOPOL, ...) is `static partial`, its members spread over the files by area. What the
//   stand-in does not do answers Model.NotDone (PK_ERROR_not_implemented).
// * Model.All: the entity table, tag -> Ent. A handle's Value is the tag (0 = null). Model.Get(tag) (null if none),
//   Model.Get(tag, out e, classes...) (false unless it exists and has one of the classes), Model.ClassOf(tag).
// * Ent: Tag, Class (CLASS_t), Ident (stable identifier, kept by copies and by transmit/receive), Owner, Kids (ordered child
//   tags), Refs (referenced tags), Data (doubles), Text (attdef name), Fields (attribute values: double[] | int[] | string).
//   Owner: the body/assembly for its topology and geometry (all directly), the entity for an attribute, 0 for top-level
//   entities (parts, free geometry, transforms, attdefs).
//     body     Kids = regions (the void region first, then solid ones), then geometry and attributes;  Data[0] = (int)BODY.type_t
//     region   Kids = shells;  Data[0] = 1 solid, 0 void          shell  Kids = faces;  Refs = [region]
//     face     Kids = loops;  Refs = [surf, front shell, back shell];  Data[0] = +1 face normal = surface normal, -1 reversed
//     loop     Kids = fins;  Refs = [face]                        fin    Refs = [loop, edge];  Data[0] = +1 along the edge, -1 against
//     edge     Kids = fins;  Refs = [curve, start vertex, end vertex] (closed edge: both 0 or both the same);  Data = [t0, t1]
//     vertex   Refs = [point]                                      point  Data = x, y, z
//     line     Data = location(3), direction(3); t = distance      circle Data = centre(3), axis(3), ref_direction(3), radius
//     plane    Data = location(3), normal(3), ref_direction(3)     cyl / sphere  Data = location(3), axis(3), ref(3), radius
//     cone     Data = location(3), axis(3), ref(3), radius, semi_angle
//     transf   Data = 16 doubles, Data[4*i+j] = matrixIiJj (p' = M p, translation in column 3)
//     assembly Kids = instances                                    instance Refs = [assembly, part, transf]
//     attdef   Text = name; Data = field types ((int)ATTDEF.field_type_t)   attrib  Owner = entity; Refs = [attdef]; Fields
//   Any entity may have attributes: attrib tags stand in its Kids.
// * Create: Model.New(cls, owner) (fresh tag and identifier, added to the owner's Kids when owner != 0 and it is an attrib),
//   or the builders Model.NewBody / AddRegion / AddShell / AddFace / AddLoop / AddFin / AddEdge / AddVertex / AddGeom.
//   Query: Model.Kids(tag, classes...), Model.Owned(owner, classes...) (in creation order), Model.BodyOf(tag),
//   Model.Closure(tag) (an entity, everything it owns and their attributes), Model.Copy(tag) (deep copy, same identifiers),
//   Model.Delete(tag) (with all it owns), Model.Snapshot() / Restore(text) (whole model as text), Model.Write / Read
//   (the plain text format of PART.transmit), Model.AddAttrib(entity, attdef, fields...), Model.FindAttdef(name).
// * Arrays handed to callers: Model.OutTags(list, n, arr), Model.AllocDoubles, Model.AllocString ... allocate through the
//   registered MEMORY alloc callback (MEMORY.free hands them to the free callback).
// * Geometry helpers: V (3-vector with + - * Dot Cross Unit), Model.Pt/Dir (VECTOR_t -> V), Model.Vec (V -> VECTOR_t),
//   Model.Matrix(transf) / Apply / ApplyDir, Model.Eval* for curves and surfaces (SurfEval/CurveEval).
#pragma warning disable 0649
namespace PelvaNex.Selralia.PK_.Unsafe {
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using code_t = ERROR.code_t;

/// <summary>One entry of the stand-in's entity table.</summary>
internal sealed class Ent {
  public int Tag; public CLASS_t Class; public int Ident; public int Owner;
  public List<int> Kids = new List<int>();
  public int[] Refs = new int[0];
  public double[] Data = new double[0];
  public string Text;
  public object[] Fields;
  public Ent Clone() {
    Ent e = (Ent)MemberwiseClone();
    e.Kids = new List<int>(Kids); e.Refs = (int[])Refs.Clone(); e.Data = (double[])Data.Clone();
    if (Fields != null) e.Fields = Fields.Select(f => f is Array a ? a.Clone() : f).ToArray();
    return e;
  }
}

/// <summary>3-vector for the stand-in's geometry.</summary>
internal struct V {
  public double X, Y, Z;
  public V(double x, double y, double z) { X = x; Y = y; Z = z; }
  public V(double[] d, int i) { X = d[i]; Y = d[i + 1]; Z = d[i + 2]; }
  public static V operator +(V a, V b) => new V(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
  public static V operator -(V a, V b) => new V(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
  public static V operator -(V a) => new V(-a.X, -a.Y, -a.Z);
  public static V operator *(double s, V a) => new V(s * a.X, s * a.Y, s * a.Z);
  public double Dot(V b) => X * b.X + Y * b.Y + Z * b.Z;
  public V Cross(V b) => new V(Y * b.Z - Z * b.Y, Z * b.X - X * b.Z, X * b.Y - Y * b.X);
  public double Length => Math.Sqrt(Dot(this));
  public V Unit { get { double l = Length; return l == 0 ? this : (1 / l) * this; } }
  public double[] Arr => new[] { X, Y, Z };
  /// <summary>Some unit vector perpendicular to this one.</summary>
  public V Perp { get { V u = Unit; V o = Math.Abs(u.X) < 0.9 ? new V(1, 0, 0) : new V(0, 1, 0); return u.Cross(o).Unit; } }
}

/// <summary>The stand-in's in-memory model, session state and registered callbacks.</summary>
internal static unsafe partial class Model {
  /// <summary>Answer of kernel functions the stand-in does not do (yet).</summary>
  public const code_t NotDone = code_t.PK_ERROR_not_implemented;
  public const int Partition = 1;                 // the one partition
  public static Dictionary<int, Ent> All = new Dictionary<int, Ent>();
  public static int NextTag = 2, NextIdent = 1;   // never reused, also not by a rollback
  public static SESSION.frustrum_t Frustrum; public static MEMORY.frustrum_t Memory; public static DELTA.frustrum_t Delta;
  public static bool Started, Unicode, Journalling, GeneralTopology, ChainActive;

  static Model() {
    foreach (string n in new[] { "SDL/TYSA_COLOUR", "SDL/TYSA_COLOUR_2", "SDL/TYSA_DENSITY" })
      New(CLASS_t.attdef, 0, null, new double[] { (int)ATTDEF.field_type_t.float_field }).Text = n;
  }

  // ---- entity table ----
  public static Ent Get(int tag) { Ent e; return All.TryGetValue(tag, out e) ? e : null; }
  public static bool Get(int tag, out Ent e, params CLASS_t[] cls) { e = Get(tag); return e != null && (cls.Length == 0 || cls.Contains(e.Class)); }
  public static CLASS_t ClassOf(int tag) { Ent e = Get(tag); return e == null ? CLASS_t.@null : e.Class; }
  public static bool IsSurf(CLASS_t c) => c == CLASS_t.plane || c == CLASS_t.cyl || c == CLASS_t.cone || c == CLASS_t.sphere || c == CLASS_t.torus || c == CLASS_t.bsurf || c == CLASS_t.offset || c == CLASS_t.swept || c == CLASS_t.spun || c == CLASS_t.blendsf || c == CLASS_t.fsurf;
  public static bool IsCurve(CLASS_t c) => c == CLASS_t.line || c == CLASS_t.circle || c == CLASS_t.ellipse || c == CLASS_t.bcurve || c == CLASS_t.icurve || c == CLASS_t.fcurve || c == CLASS_t.spcurve || c == CLASS_t.trcurve || c == CLASS_t.cpcurve;
  public static bool IsGeom(CLASS_t c) => IsSurf(c) || IsCurve(c) || c == CLASS_t.point;
  public static bool IsTopol(CLASS_t c) => c == CLASS_t.body || c == CLASS_t.region || c == CLASS_t.shell || c == CLASS_t.face || c == CLASS_t.loop || c == CLASS_t.fin || c == CLASS_t.edge || c == CLASS_t.vertex;
  public static bool IsPart(int tag) { Ent e = Get(tag); return e != null && e.Owner == 0 && (e.Class == CLASS_t.body || e.Class == CLASS_t.assembly); }

  /// <summary>New entity with a fresh tag and identifier; attributes are also listed in their owner's Kids.</summary>
  public static Ent New(CLASS_t cls, int owner, int[] refs = null, double[] data = null) {
    Ent e = new Ent { Tag = NextTag++, Class = cls, Ident = NextIdent++, Owner = owner };
    if (refs != null) e.Refs = refs; if (data != null) e.Data = data;
    All.Add(e.Tag, e);
    if (cls == CLASS_t.attrib && Get(owner) != null) All[owner].Kids.Add(e.Tag);
    return e;
  }
  /// <summary>Children of tag (its Kids) with one of the classes (any class when none given).</summary>
  public static List<int> Kids(int tag, params CLASS_t[] cls) {
    Ent e = Get(tag); if (e == null) return new List<int>();
    return e.Kids.Where(k => cls.Length == 0 || cls.Contains(ClassOf(k))).ToList();
  }
  /// <summary>Entities owned directly by owner with one of the classes, in creation order.</summary>
  public static List<int> Owned(int owner, params CLASS_t[] cls) =>
    All.Values.Where(e => e.Owner == owner && (cls.Length == 0 || cls.Contains(e.Class))).Select(e => e.Tag).OrderBy(t => t).ToList();
  /// <summary>Body (or assembly) that owns a topology/geometry entity or attribute; the tag itself for a part; 0 if none.</summary>
  public static int BodyOf(int tag) {
    for (Ent e = Get(tag); e != null; e = Get(e.Owner))
      if (e.Owner == 0) return (e.Class == CLASS_t.body || e.Class == CLASS_t.assembly) ? e.Tag : 0;
    return 0;
  }
  /// <summary>The entity, everything it owns (transitively) and their attributes.</summary>
  public static List<Ent> Closure(int tag) {
    var set = new HashSet<int>(); var list = new List<Ent>();
    Ent root = Get(tag); if (root == null) return list;
    set.Add(tag); list.Add(root);
    var byOwner = All.Values.Where(e => e.Owner != 0).ToLookup(e => e.Owner);
    for (int i = 0; i < list.Count; i++)
      foreach (Ent k in byOwner[list[i].Tag].OrderBy(k => k.Tag)) if (set.Add(k.Tag)) list.Add(k);
    return list;
  }
  /// <summary>Deep copy of an entity and all it owns under new tags, keeping identifiers; returns the copy of tag.</summary>
  public static int Copy(int tag) {
    List<Ent> src = Closure(tag); if (src.Count == 0) return 0;
    var map = src.ToDictionary(e => e.Tag, e => NextTag++);
    foreach (Ent s in src) {
      Ent c = s.Clone(); c.Tag = map[s.Tag];
      if (map.ContainsKey(c.Owner)) c.Owner = map[c.Owner];
      Remap(c, map); All.Add(c.Tag, c);
    }
    return map[tag];
  }
  public static void Remap(Ent c, Dictionary<int, int> map) {
    for (int i = 0; i < c.Kids.Count; i++) if (map.ContainsKey(c.Kids[i])) c.Kids[i] = map[c.Kids[i]];
    for (int i = 0; i < c.Refs.Length; i++) if (map.ContainsKey(c.Refs[i])) c.Refs[i] = map[c.Refs[i]];
  }
  /// <summary>Deletes an entity with all it owns and removes it from its owner's children.</summary>
  public static void Delete(int tag) {
    Ent e = Get(tag); if (e == null) return;
    foreach (Ent x in Closure(tag)) All.Remove(x.Tag);
    Ent o = Get(e.Owner); if (o != null) o.Kids.Remove(tag);
  }

  // ---- attributes ----
  public static int FindAttdef(string name) => All.Values.Where(e => e.Class == CLASS_t.attdef && e.Text == name).Select(e => e.Tag).FirstOrDefault();
  public static Ent AddAttrib(int entity, int attdef, params object[] fields) { Ent a = New(CLASS_t.attrib, entity, new[] { attdef }); a.Fields = fields; return a; }
  public static List<int> Attribs(int entity, int attdef) =>
    Kids(entity, CLASS_t.attrib).Where(a => attdef == 0 || All[a].Refs[0] == attdef).ToList();

  // ---- builders for bodies ----
  public static Ent NewBody(BODY.type_t type) => New(CLASS_t.body, 0, null, new double[] { (int)type });
  public static Ent AddRegion(Ent body, bool solid) { Ent r = New(CLASS_t.region, body.Tag, null, new double[] { solid ? 1 : 0 }); body.Kids.Add(r.Tag); return r; }
  public static Ent AddShell(Ent body, Ent region) { Ent s = New(CLASS_t.shell, body.Tag, new[] { region.Tag }); region.Kids.Add(s.Tag); return s; }
  public static Ent AddGeom(Ent body, CLASS_t cls, params double[] data) { Ent g = New(cls, body == null ? 0 : body.Tag, null, data); if (body != null) body.Kids.Add(g.Tag); return g; }
  public static Ent AddFace(Ent body, Ent front, Ent back, Ent surf, int sense) {
    Ent f = New(CLASS_t.face, body.Tag, new[] { surf.Tag, front.Tag, back.Tag }, new double[] { sense });
    front.Kids.Add(f.Tag); if (back != front) back.Kids.Add(f.Tag);
    return f;
  }
  public static Ent AddLoop(Ent body, Ent face) { Ent l = New(CLASS_t.loop, body.Tag, new[] { face.Tag }); face.Kids.Add(l.Tag); return l; }
  public static Ent AddVertex(Ent body, V p) => New(CLASS_t.vertex, body.Tag, new[] { AddGeom(body, CLASS_t.point, p.Arr).Tag });
  public static Ent AddEdge(Ent body, Ent curve, Ent v0, Ent v1, double t0, double t1) =>
    New(CLASS_t.edge, body.Tag, new[] { curve.Tag, v0 == null ? 0 : v0.Tag, v1 == null ? 0 : v1.Tag }, new[] { t0, t1 });
  public static Ent AddFin(Ent body, Ent loop, Ent edge, int sense) {
    Ent f = New(CLASS_t.fin, body.Tag, new[] { loop.Tag, edge.Tag }, new double[] { sense });
    loop.Kids.Add(f.Tag); edge.Kids.Add(f.Tag); return f;
  }

  // ---- geometry ----
  public static V Pt(VECTOR_t v) => new V(v.coord[0], v.coord[1], v.coord[2]);
  public static V Dir(VECTOR1_t v) => new V(v.coord[0], v.coord[1], v.coord[2]);
  public static VECTOR_t Vec(V v) => new VECTOR_t(v.X, v.Y, v.Z);
  public static VECTOR1_t Vec1(V v) => new VECTOR1_t(v.X, v.Y, v.Z);
  public static double[] Identity => new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
  /// <summary>Matrix of a transform (identity for the null tag or a non-transform).</summary>
  public static double[] Matrix(int transf) { Ent t = Get(transf); return t != null && t.Class == CLASS_t.transf ? t.Data : Identity; }
  public static V Apply(double[] m, V p) => new V(m[0] * p.X + m[1] * p.Y + m[2] * p.Z + m[3], m[4] * p.X + m[5] * p.Y + m[6] * p.Z + m[7], m[8] * p.X + m[9] * p.Y + m[10] * p.Z + m[11]);
  public static V ApplyDir(double[] m, V d) => new V(m[0] * d.X + m[1] * d.Y + m[2] * d.Z, m[4] * d.X + m[5] * d.Y + m[6] * d.Z, m[8] * d.X + m[9] * d.Y + m[10] * d.Z);
  /// <summary>Product a*b of two 4x4 matrices (apply b, then a).</summary>
  public static double[] Mul(double[] a, double[] b) {
    var r = new double[16];
    for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) for (int k = 0; k < 4; k++) r[4 * i + j] += a[4 * i + k] * b[4 * k + j];
    return r;
  }
  /// <summary>Point and first derivative of a curve at t (line: location + t dir; circle: angle t from ref_direction).</summary>
  public static bool CurveEval(Ent c, double t, out V p, out V d) {
    double[] g = c.Data; p = d = default(V);
    if (c.Class == CLASS_t.line) { d = new V(g, 3); p = new V(g, 0) + t * d; return true; }
    if (c.Class == CLASS_t.circle) {
      V x = new V(g, 6), y = new V(g, 3).Cross(x); double r = g[9];
      p = new V(g, 0) + (r * Math.Cos(t)) * x + (r * Math.Sin(t)) * y; d = (-r * Math.Sin(t)) * x + (r * Math.Cos(t)) * y; return true;
    }
    return false;
  }
  /// <summary>Point, u/v derivatives and unit normal of a surface at (u,v). Plane: u,v along ref_direction and axis x ref;
  /// cylinder/cone: u angle, v along the axis; sphere: u longitude, v latitude (-pi/2..pi/2).</summary>
  public static bool SurfEval(Ent s, double u, double v, out V p, out V du, out V dv, out V n) {
    double[] g = s.Data; V o = new V(g, 0), z = new V(g, 3), x = new V(g, 6), y = z.Cross(x);
    p = du = dv = n = default(V);
    switch (s.Class) {
      case CLASS_t.plane: p = o + u * x + v * y; du = x; dv = y; n = z; return true;
      case CLASS_t.cyl: case CLASS_t.cone: {
        double r = g[9] + (s.Class == CLASS_t.cone ? v * Math.Tan(g[10]) : 0), dr = s.Class == CLASS_t.cone ? Math.Tan(g[10]) : 0;
        V radial = Math.Cos(u) * x + Math.Sin(u) * y, tang = -Math.Sin(u) * x + Math.Cos(u) * y;
        p = o + r * radial + v * z; du = r * tang; dv = dr * radial + z; n = (radial - dr * z).Unit; return true; }
      case CLASS_t.sphere: {
        double r = g[9]; V radial = Math.Cos(v) * (Math.Cos(u) * x + Math.Sin(u) * y) + Math.Sin(v) * z;
        p = o + r * radial; du = (r * Math.Cos(v)) * (-Math.Sin(u) * x + Math.Cos(u) * y);
        dv = r * (-Math.Sin(v) * (Math.Cos(u) * x + Math.Sin(u) * y) + Math.Cos(v) * z); n = radial; return true; }
    }
    return false;
  }

  // ---- arrays handed to callers (through the registered MEMORY callbacks) ----
  public static void* Alloc(int bytes) {
    if (Memory.alloc_fn != null) return Memory.alloc_fn((uint)bytes);
    return Marshal.AllocHGlobal(Math.Max(bytes, 1)).ToPointer();
  }
  public static void Free(void* p) { if (p == null) return; if (Memory.free_fn != null) Memory.free_fn(p); else Marshal.FreeHGlobal(new IntPtr(p)); }
  /// <summary>Writes the count and (unless arr is null) a new array of handles; null when empty.</summary>
  public static code_t OutTags<T>(IList<int> tags, int* n, T** arr) where T : unmanaged {
    *n = tags.Count;
    if (arr != null) *arr = tags.Count == 0 ? null : AllocTags<T>(tags);
    return code_t.no_errors;
  }
  public static T* AllocTags<T>(IList<int> tags) where T : unmanaged {
    T* p = (T*)Alloc(Math.Max(tags.Count, 1) * sizeof(T));
    for (int i = 0; i < tags.Count; i++) *(int*)(p + i) = tags[i];
    return p;
  }
  public static T* AllocArray<T>(IList<T> items) where T : unmanaged {
    T* p = (T*)Alloc(Math.Max(items.Count, 1) * sizeof(T));
    for (int i = 0; i < items.Count; i++) p[i] = items[i];
    return p;
  }
  public static byte* AllocString(string s) { byte[] b = Encoding.UTF8.GetBytes(s + "\0"); return AllocArray(b); }
  public static char* AllocUString(string s) => AllocArray((s + "\0").ToCharArray());
  /// <summary>String of a caller's 0-terminated byte name.</summary>
  public static string Name(byte* s) {
    var sb = new StringBuilder();
    if (s == null) return "";
    for (int i = 0; s[i] != 0; i++) sb.Append((char)s[i]);
    return sb.ToString();
  }

  // ---- text form of the model (snapshots for pmarks, PART.transmit / receive) ----
  const string Magic = "SELRALIA_STANDIN_MODEL 1";
  static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

  /// <summary>Text of the given entities; tops = the entities that callers get back from Read (parts).</summary>
  public static string Write(IEnumerable<Ent> ents, IEnumerable<int> tops) {
    var sb = new StringBuilder(Magic + "\n");
    sb.Append("TOPS ").Append(string.Join(",", tops)).Append('\n');
    foreach (Ent e in ents) {
      sb.Append(e.Tag).Append('\t').Append((int)e.Class).Append('\t').Append(e.Ident).Append('\t').Append(e.Owner).Append('\t')
        .Append(string.Join(",", e.Kids)).Append('\t').Append(string.Join(",", e.Refs)).Append('\t')
        .Append(string.Join(",", e.Data.Select(d => d.ToString("R", Inv)))).Append('\t')
        .Append(e.Text == null ? "" : "=" + Uri.EscapeDataString(e.Text)).Append('\t');
      if (e.Fields != null) sb.Append("=").Append(string.Join(";", e.Fields.Select(FieldText)));
      sb.Append('\n');
    }
    return sb.Append("END\n").ToString();
  }
  static string FieldText(object f) {
    if (f is double[] d) return "d" + string.Join(",", d.Select(x => x.ToString("R", Inv)));
    if (f is int[] i) return "i" + string.Join(",", i);
    return "s" + Uri.EscapeDataString((string)f ?? "");
  }
  static object FieldValue(string s) {
    string b = s.Substring(1);
    if (s[0] == 'd') return b.Length == 0 ? new double[0] : b.Split(',').Select(x => double.Parse(x, Inv)).ToArray();
    if (s[0] == 'i') return b.Length == 0 ? new int[0] : b.Split(',').Select(int.Parse).ToArray();
    return Uri.UnescapeDataString(b);
  }
  static int[] Ints(string s) => s.Length == 0 ? new int[0] : s.Split(',').Select(int.Parse).ToArray();

  /// <summary>Entities of a text made by Write (tags as written), and its top entities; false if it is not such a text.</summary>
  public static bool Read(string text, out List<Ent> ents, out int[] tops) {
    ents = new List<Ent>(); tops = new int[0];
    try {
      string[] lines = text.Replace("\r", "").Split('\n');
      int i = 0; while (i < lines.Length && lines[i].Trim() == "") i++;
      if (i + 1 >= lines.Length || lines[i] != Magic || !lines[i + 1].StartsWith("TOPS ")) return false;
      tops = Ints(lines[i + 1].Substring(5));
      for (i += 2; i < lines.Length && lines[i] != "END"; i++) {
        string[] c = lines[i].Split('\t');
        var e = new Ent { Tag = int.Parse(c[0]), Class = (CLASS_t)int.Parse(c[1]), Ident = int.Parse(c[2]), Owner = int.Parse(c[3]),
          Kids = Ints(c[4]).ToList(), Refs = Ints(c[5]), Data = c[6].Length == 0 ? new double[0] : c[6].Split(',').Select(x => double.Parse(x, Inv)).ToArray() };
        if (c[7].Length > 0) e.Text = Uri.UnescapeDataString(c[7].Substring(1));
        if (c[8].Length > 0) e.Fields = c[8].Substring(1).Split(';').Where(f => f.Length > 0).Select(FieldValue).ToArray();
        ents.Add(e);
      }
      return i < lines.Length;
    } catch (Exception) { return false; }
  }

  /// <summary>The whole model as text (for a pmark).</summary>
  public static string Snapshot() => Write(All.Values.OrderBy(e => e.Tag), new int[0]);
  /// <summary>Replaces the whole model by a snapshot (tags as they were); false if the text is not a snapshot.</summary>
  public static bool Restore(string text) {
    List<Ent> ents; int[] tops;
    if (!Read(text, out ents, out tops)) return false;
    All = ents.ToDictionary(e => e.Tag);
    return true;
  }
  /// <summary>Adds the entities of a transmitted text under new tags (identifiers kept, attdefs matched by name);
  /// returns the new tags of its parts, or null if the text is not a transmitted model.</summary>
  public static List<int> Receive(string text) {
    List<Ent> ents; int[] tops;
    if (!Read(text, out ents, out tops)) return null;
    var map = new Dictionary<int, int>();
    foreach (Ent e in ents) {
      int existing = e.Class == CLASS_t.attdef ? FindAttdef(e.Text) : 0;
      map[e.Tag] = existing != 0 ? existing : NextTag++;
    }
    foreach (Ent e in ents) {
      if (e.Class == CLASS_t.attdef && All.ContainsKey(map[e.Tag])) continue;
      e.Tag = map[e.Tag]; e.Owner = map.ContainsKey(e.Owner) ? map[e.Owner] : 0;
      Remap(e, map); All.Add(e.Tag, e);
      NextIdent = Math.Max(NextIdent, e.Ident + 1);
    }
    return tops.Where(map.ContainsKey).Select(t => map[t]).ToList();
  }
  /// <summary>Text of parts for PART.transmit: each part with all it owns, the parts and transforms its instances use,
  /// and the attdefs of their attributes.</summary>
  public static string Transmit(IList<int> parts) {
    var done = new HashSet<int>(); var list = new List<Ent>(); var todo = new Queue<int>(parts);
    while (todo.Count > 0) {
      int t = todo.Dequeue(); if (done.Contains(t) || Get(t) == null) continue;
      foreach (Ent e in Closure(t)) {
        if (!done.Add(e.Tag)) continue;
        list.Add(e);
        if (e.Class == CLASS_t.instance) { todo.Enqueue(e.Refs[1]); todo.Enqueue(e.Refs[2]); }
        if (e.Class == CLASS_t.attrib) todo.Enqueue(e.Refs[0]);
      }
    }
    return Write(list.OrderBy(e => e.Tag), parts);
  }
}
}
