// Stand-in for the Selralia modelling kernel, which can't be had here: the types and functions that the project calls,
// working on an in-memory model (see README, "Stand-ins").
// Functions the stand-in does not do yet: they answer Model.NotDone (PK_ERROR_not_implemented). Whoever implements one
// moves it from here into a file of their own (the API classes are partial).
namespace PelvaNex.Selralia.PK_.Unsafe {
using code_t = ERROR.code_t;
public static partial class BODY {
  public static unsafe code_t transform_2(BODY_t b, TRANSF_t t, double tol, transform_o_t* o, TOPOL.track_r_t* tr, TOPOL.local_r_t* l) => Model.NotDone;
}
public static partial class FACE {
  public static unsafe code_t intersect_curve(FACE_t f, CURVE_t c, INTERVAL_t i, int* n, VECTOR_t** pts, UV_t** uvs, double** ts, TOPOL_t** topols, intersect_fc_t** types) => Model.NotDone;
}
public static partial class CURVE {
  public static unsafe code_t make_bcurve(CURVE_t c, INTERVAL_t i, LOGICAL_t a, LOGICAL_t b, double tol, BCURVE_t* bc, LOGICAL_t* exact) => Model.NotDone;
}
}
namespace PelvaNex.Selralia.PK_DEBUG_.Unsafe {
  using PelvaNex.Selralia.PK_.Unsafe;
  public static partial class UNCLASSED {
    public static unsafe ERROR.code_t report_start(byte* file, report_start_o_t* o) => Model.NotDone;
    public static ERROR.code_t report_stop() => Model.NotDone;
  }
}
