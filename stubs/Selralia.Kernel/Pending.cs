// Stand-in for the Selralia modelling kernel, which can't be had here: the types and functions that the project calls,
// working on an in-memory model (see README, "Stand-ins").
// Functions the stand-in does not do yet: they answer Model.NotDone (PK_ERROR_not_implemented). Whoever implements one
// moves it from here into a file of their own (the API classes are partial).
namespace PelvaNex.Selralia.PK_.Unsafe {
using code_t = ERROR.code_t;
public static partial class FACE {
  public static unsafe code_t intersect_curve(FACE_t f, CURVE_t c, INTERVAL_t i, int* n, VECTOR_t** pts, UV_t** uvs, double** ts, TOPOL_t** topols, intersect_fc_t** types) => Model.NotDone;
}
public static partial class CURVE {
  public static unsafe code_t make_bcurve(CURVE_t c, INTERVAL_t i, LOGICAL_t a, LOGICAL_t b, double tol, BCURVE_t* bc, LOGICAL_t* exact) => Model.NotDone;
}
}
