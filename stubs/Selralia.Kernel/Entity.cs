// Stand-in for the Selralia modelling kernel, which can't be had here: the types and functions that the project calls,
// working on an in-memory model (see README, "Stand-ins").
// Entity table queries, copy/delete, attribute definitions and attributes.
namespace PelvaNex.Selralia.PK_.Unsafe {
using System;
using System.Collections.Generic;
using System.Linq;
using code_t = ERROR.code_t;

public static partial class ENTITY {
  public static unsafe code_t ask_class(ENTITY_t e, CLASS_t* c) {
    Ent x = Model.Get(e.Value); if (x == null) return code_t.PK_ERROR_bad_tag;
    *c = x.Class; return code_t.no_errors;
  }
  public static unsafe code_t ask_identifier(ENTITY_t e, int* id) {
    Ent x = Model.Get(e.Value); if (x == null) return code_t.PK_ERROR_bad_tag;
    *id = x.Ident; return code_t.no_errors;
  }
  /// <summary>Attributes of an entity with a definition (all attributes for the null definition).</summary>
  public static unsafe code_t ask_attribs(ENTITY_t e, ATTDEF_t d, int* n, ATTRIB_t** a) {
    if (Model.Get(e.Value) == null || (d.Value != 0 && Model.ClassOf(d.Value) != CLASS_t.attdef)) return code_t.PK_ERROR_bad_tag;
    return Model.OutTags(Model.Attribs(e.Value, d.Value), n, a);
  }
  public static unsafe code_t ask_first_attrib(ENTITY_t e, ATTDEF_t d, ATTRIB_t* a) {
    if (Model.Get(e.Value) == null || (d.Value != 0 && Model.ClassOf(d.Value) != CLASS_t.attdef)) return code_t.PK_ERROR_bad_tag;
    *a = new ATTRIB_t(Model.Attribs(e.Value, d.Value).FirstOrDefault()); return code_t.no_errors;
  }
  /// <summary>The stand-in has no groups: every entity belongs to none.</summary>
  public static unsafe code_t ask_owning_groups(ENTITY_t e, int* n, GROUP_t** g) {
    if (Model.Get(e.Value) == null) return code_t.PK_ERROR_bad_tag;
    return Model.OutTags(new int[0], n, g);
  }
  public static unsafe code_t @is(ENTITY_t e, LOGICAL_t* r) { *r = Model.Get(e.Value) != null; return code_t.no_errors; }
  public static unsafe code_t is_part(ENTITY_t e, LOGICAL_t* r) { *r = Model.IsPart(e.Value); return code_t.no_errors; }
  /// <summary>Deep copy of a part (same identifiers), or a copy of free geometry or a transform.</summary>
  public static unsafe code_t copy(ENTITY_t e, ENTITY_t* c) {
    Ent x = Model.Get(e.Value); *c = ENTITY_t.@null;
    if (x == null) return code_t.PK_ERROR_bad_tag;
    bool geom = Model.IsGeom(x.Class) || x.Class == CLASS_t.transf;
    if (!Model.IsPart(x.Tag) && !geom) return code_t.PK_ERROR_wrong_class;
    int copy = Model.Copy(x.Tag);
    Model.All[copy].Owner = 0;
    *c = new ENTITY_t(copy); return code_t.no_errors;
  }
  /// <summary>Deletes parts, free geometry, transforms and attributes (with all they own).</summary>
  public static unsafe code_t delete(int n, ENTITY_t* e) {
    for (int i = 0; i < n; i++) {
      Ent x = Model.Get(e[i].Value);
      if (x == null) return code_t.PK_ERROR_bad_tag;
      if (Model.IsTopol(x.Class) && !Model.IsPart(x.Tag)) return code_t.PK_ERROR_wrong_class;
    }
    for (int i = 0; i < n; i++) Model.Delete(e[i].Value);
    return code_t.no_errors;
  }
}

public static partial class ATTDEF {
  /// <summary>Attribute definition by name (name not NUL-terminated); the null tag when there is none.</summary>
  public static unsafe code_t find(byte* name, ATTDEF_t* a) { *a = new ATTDEF_t(Model.FindAttdef(Model.Name(name))); return code_t.no_errors; }
  /// <summary>Name, class and field types of a definition; the arrays belong to the stand-in (callers do not free them).</summary>
  public static unsafe code_t ask_2(ATTDEF_t a, sf_2_t* sf) {
    Ent d; if (!Model.Get(a.Value, out d, CLASS_t.attdef)) return code_t.PK_ERROR_bad_tag;
    IntPtr[] kept;
    if (!Model.AttdefText.TryGetValue(d.Tag, out kept)) {
      byte[] name = System.Text.Encoding.UTF8.GetBytes(d.Text + "\0");
      kept = new[] { System.Runtime.InteropServices.Marshal.AllocHGlobal(name.Length), System.Runtime.InteropServices.Marshal.AllocHGlobal(4 * Math.Max(1, d.Data.Length)) };
      System.Runtime.InteropServices.Marshal.Copy(name, 0, kept[0], name.Length);
      for (int i = 0; i < d.Data.Length; i++) ((field_type_t*)kept[1])[i] = (field_type_t)(int)d.Data[i];
      Model.AttdefText[d.Tag] = kept;
    }
    sf->name = (byte*)kept[0]; sf->attdef_class = class_t.ps_public_class; sf->n_fields = d.Data.Length; sf->field_types = (field_type_t*)kept[1];
    return code_t.no_errors;
  }
}
public static partial class ATTRIB {
  public static unsafe code_t ask_attdef(ATTRIB_t a, ATTDEF_t* d) {
    Ent x; if (!Model.Get(a.Value, out x, CLASS_t.attrib)) return code_t.PK_ERROR_bad_tag;
    *d = new ATTDEF_t(x.Refs[0]); return code_t.no_errors;
  }
  public static unsafe code_t ask_doubles(ATTRIB_t a, int field, int* n, double** v) {
    *n = 0; *v = null;
    double[] f = Model.Field(a.Value, field) as double[]; if (f == null) return code_t.PK_ERROR_bad_value;
    *n = f.Length; *v = f.Length == 0 ? null : Model.AllocArray(f); return code_t.no_errors;
  }
  public static unsafe code_t ask_ints(ATTRIB_t a, int field, int* n, int** v) {
    *n = 0; *v = null;
    int[] f = Model.Field(a.Value, field) as int[]; if (f == null) return code_t.PK_ERROR_bad_value;
    *n = f.Length; *v = f.Length == 0 ? null : Model.AllocArray(f); return code_t.no_errors;
  }
  public static unsafe code_t ask_string(ATTRIB_t a, int field, byte** s) {
    *s = null;
    string f = Model.Field(a.Value, field) as string; if (f == null) return code_t.PK_ERROR_bad_value;
    *s = Model.AllocString(f); return code_t.no_errors;
  }
  public static unsafe code_t _ask_ustring(ATTRIB_t a, int field, char** s) {
    *s = null;
    string f = Model.Field(a.Value, field) as string; if (f == null) return code_t.PK_ERROR_bad_value;
    *s = Model.AllocUString(f); return code_t.no_errors;
  }
}

internal static partial class Model {
  /// <summary>Name and field types of attdefs as handed out by ATTDEF.ask_2 (kept for the session).</summary>
  public static Dictionary<int, IntPtr[]> AttdefText = new Dictionary<int, IntPtr[]>();
  /// <summary>Value of a field of an attribute, or null.</summary>
  public static object Field(int attrib, int field) {
    Ent x; if (!Get(attrib, out x, CLASS_t.attrib) || x.Fields == null || field < 0 || field >= x.Fields.Length) return null;
    return x.Fields[field];
  }
}
}
