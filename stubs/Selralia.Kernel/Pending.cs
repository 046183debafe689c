// Stand-in for the Selralia modelling kernel, which can't be had here: the types and functions that the project calls,
// working on an in-memory model (see README, "Stand-ins").
// Functions the stand-in does not do yet: they answer Model.NotDone (PK_ERROR_not_implemented). Whoever implements one
// moves it from here into a file of their own (the API classes are partial).
namespace PelvaNex.Selralia.PK_.Unsafe {
using code_t = ERROR.code_t;
public static partial class FACE {
}
public static partial class CURVE {
}
}
