// Stand-in for the Selralia modelling kernel, which can't be had here: the types and functions that the project calls,
// working on an in-memory model (see README, "Stand-ins").
// Booleans. A boolean engine is beyond a stand-in: this one is exact for solid blocks whose axes align (the tools' edges
// parallel to the target's) where every piece of the result is a block; it combines the operands on the grid their faces
// make. Any other case (spheres, sheets, blocks at an angle, a result that is no block, disjoint pieces without
// allow_disjoint) answers the kernel's failure code and changes nothing, so the caller rolls back.
namespace PelvaNex.Selralia.PK_.Unsafe {
using System;
using System.Collections.Generic;
using System.Linq;
using code_t = ERROR.code_t;

public static partial class BODY {
  /// <summary>Unites, intersects (with every tool) or subtracts the tools from the target. The result bodies are new
  /// blocks; target and tools are consumed (deleted). No piece left: result done with no bodies.</summary>
  public static unsafe code_t boolean_2(BODY_t target, int n, BODY_t[] tools, boolean_o_t* o, TOPOL.track_r_t* t, boolean_r_t* r) {
    r->result = boolean_result_t.nothing; r->n_bodies = 0; r->bodies = null;
    if (!Model.Get(target, out Ent tb, CLASS_t.body) || tools == null || n < 1 || n > tools.Length) return code_t.PK_ERROR_bad_tag;
    for (int i = 0; i < n; i++) if (!Model.Get(tools[i], out Ent _, CLASS_t.body) || tools[i] == target) return code_t.PK_ERROR_bad_tag;

    // The target's axes are the frame; every operand becomes a box [lo, hi] along them.
    V[] axes; double[] lo, hi;
    if (!Block.Of(target, null, out axes, out lo, out hi)) return Model.NotDone;
    var boxes = new List<double[][]> { new[] { lo, hi } };
    for (int i = 0; i < n; i++) {
      if (!Block.Of(tools[i], axes, out V[] _, out lo, out hi)) return Model.NotDone;
      boxes.Add(new[] { lo, hi });
    }
    List<double[][]> pieces;
    if (!Block.Combine(boxes, o->function, out pieces)) return Model.NotDone;
    if (pieces.Count > 1 && !o->allow_disjoint) return Model.NotDone;

    var made = new List<int>();
    foreach (double[][] p in pieces) {
      BODY_t b;
      code_t err = Block.Make(axes, p[0], p[1], &b);
      if (err != code_t.no_errors) { foreach (int m in made) Model.Delete(m); return err; }
      made.Add(b);
    }
    Model.Delete(target);
    for (int i = 0; i < n; i++) Model.Delete(tools[i]);
    r->result = Block.Done; r->n_bodies = made.Count; r->bodies = made.Count == 0 ? null : Model.AllocTags<BODY_t>(made);
    return code_t.no_errors;
  }
}

public static partial class TOPOL {
  /// <summary>The stand-in's booleans track nothing: there is nothing to free.</summary>
  public static unsafe code_t track_r_f(track_r_t* r) => code_t.no_errors;
}

public static partial class UNCLASSED {
  /// <summary>Frees the result bodies array (the bodies stay).</summary>
  public static unsafe code_t boolean_r_f(boolean_r_t* r) {
    Model.Free(r->bodies); r->bodies = null; r->n_bodies = 0;
    return code_t.no_errors;
  }
}

/// <summary>Blocks of the boolean: recognising them, combining their boxes, building the result.</summary>
internal static unsafe class Block {
  /// <summary>Result of a boolean that was done (boolean_result_t names only "nothing").</summary>
  public const boolean_result_t Done = (boolean_result_t)1;
  const double Tol = 1e-8;

  /// <summary>True if body is a solid block: 6 plane faces, 8 vertices at the corners of a box. Its box [lo, hi] along
  /// the given axes (which its faces must be square to), or along its own face normals when axes is null.</summary>
  public static bool Of(int body, V[] given, out V[] axes, out double[] lo, out double[] hi) {
    axes = given; lo = hi = null;
    Ent b = Model.Get(body);
    if (b == null || b.Data.Length == 0 || (BODY.type_t)(int)b.Data[0] != BODY.type_t.solid) return false;
    List<int> faces = Model.Owned(body, CLASS_t.face), verts = Model.Owned(body, CLASS_t.vertex);
    if (faces.Count != 6 || verts.Count != 8) return false;
    var normals = new List<V>();
    foreach (int f in faces) {
      Ent s = Model.Get(Model.Get(f).Refs[0]);
      if (s == null || s.Class != CLASS_t.plane) return false;
      normals.Add(new V(s.Data, 3).Unit);
    }
    if (axes == null) {
      V x = normals[0], y = normals.FirstOrDefault(m => Math.Abs(m.Dot(x)) < Tol);
      if (y.Length == 0) return false;
      axes = new[] { x, y, x.Cross(y).Unit };
    }
    V[] a = axes;
    if (normals.Any(m => !a.Any(ax => Math.Abs(Math.Abs(m.Dot(ax)) - 1) < Tol))) return false;
    V[] pts = verts.Select(v => new V(Model.Get(Model.Get(v).Refs[0]).Data, 0)).ToArray();
    lo = new double[3]; hi = new double[3];
    for (int i = 0; i < 3; i++) { lo[i] = pts.Min(p => p.Dot(a[i])); hi[i] = pts.Max(p => p.Dot(a[i])); }
    double[] l = lo, h = hi;
    var corners = new HashSet<int>();
    foreach (V p in pts) {
      int c = 0;
      for (int i = 0; i < 3; i++) {
        double d = p.Dot(a[i]);
        if (Math.Abs(d - h[i]) < Tol) c |= 1 << i; else if (Math.Abs(d - l[i]) >= Tol) return false;
      }
      corners.Add(c);
    }
    return corners.Count == 8 && Enumerable.Range(0, 3).All(i => h[i] - l[i] > Tol);
  }

  /// <summary>Combines the boxes (the target first, then the tools) on the grid of their faces; the pieces of the result
  /// are its face-connected parts, each of which must be a box. False if one is not.</summary>
  public static bool Combine(List<double[][]> boxes, boolean_function_t f, out List<double[][]> pieces) {
    pieces = new List<double[][]>();
    var grid = new double[3][];
    for (int i = 0; i < 3; i++) {
      var cs = new List<double>();
      foreach (double c in boxes.SelectMany(bx => new[] { bx[0][i], bx[1][i] }).OrderBy(c => c))
        if (cs.Count == 0 || c - cs[cs.Count - 1] > Tol) cs.Add(c);
      grid[i] = cs.ToArray();
    }
    int nx = grid[0].Length - 1, ny = grid[1].Length - 1, nz = grid[2].Length - 1;
    var cell = new bool[nx, ny, nz];
    for (int x = 0; x < nx; x++) for (int y = 0; y < ny; y++) for (int z = 0; z < nz; z++) {
      double[] m = { (grid[0][x] + grid[0][x + 1]) / 2, (grid[1][y] + grid[1][y + 1]) / 2, (grid[2][z] + grid[2][z + 1]) / 2 };
      Func<double[][], bool> inside = bx => Enumerable.Range(0, 3).All(i => bx[0][i] < m[i] && m[i] < bx[1][i]);
      bool inTarget = inside(boxes[0]);
      IEnumerable<double[][]> tools = boxes.Skip(1);
      cell[x, y, z] = f == boolean_function_t.UNITE ? inTarget || tools.Any(inside)
        : f == boolean_function_t.INTERSECT ? inTarget && tools.All(inside) : inTarget && !tools.Any(inside);
    }
    var seen = new bool[nx, ny, nz];
    for (int x = 0; x < nx; x++) for (int y = 0; y < ny; y++) for (int z = 0; z < nz; z++) {
      if (!cell[x, y, z] || seen[x, y, z]) continue;
      // One face-connected part: it is a box when it fills the box of its cells.
      int[] min = { x, y, z }, max = { x, y, z }; int count = 0;
      var todo = new Stack<int[]>(); todo.Push(new[] { x, y, z }); seen[x, y, z] = true;
      while (todo.Count > 0) {
        int[] c = todo.Pop(); count++;
        for (int i = 0; i < 3; i++) { min[i] = Math.Min(min[i], c[i]); max[i] = Math.Max(max[i], c[i]); }
        for (int i = 0; i < 3; i++) for (int s = -1; s <= 1; s += 2) {
          int[] d = (int[])c.Clone(); d[i] += s;
          if (d[0] < 0 || d[1] < 0 || d[2] < 0 || d[0] >= nx || d[1] >= ny || d[2] >= nz || !cell[d[0], d[1], d[2]] || seen[d[0], d[1], d[2]]) continue;
          seen[d[0], d[1], d[2]] = true; todo.Push(d);
        }
      }
      if (count != (max[0] - min[0] + 1) * (max[1] - min[1] + 1) * (max[2] - min[2] + 1)) return false;
      pieces.Add(new[] { Enumerable.Range(0, 3).Select(i => grid[i][min[i]]).ToArray(), Enumerable.Range(0, 3).Select(i => grid[i][max[i] + 1]).ToArray() });
    }
    return true;
  }

  /// <summary>A new solid block filling the box [lo, hi] along the axes (made by BODY.create_solid_block).</summary>
  public static code_t Make(V[] axes, double[] lo, double[] hi, BODY_t* body) {
    V centre = 0.5 * (lo[0] + hi[0]) * axes[0] + 0.5 * (lo[1] + hi[1]) * axes[1] + lo[2] * axes[2];
    AXIS2_sf_t basis = new AXIS2_sf_t { location = Model.Vec(centre), axis = Model.Vec1(axes[2]), ref_direction = Model.Vec1(axes[0]) };
    return BODY.create_solid_block(hi[0] - lo[0], hi[1] - lo[1], hi[2] - lo[2], &basis, body);
  }
}
}
