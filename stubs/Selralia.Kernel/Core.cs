// Stand-in for the Selralia modelling kernel, which can't be had here: the types and functions that the project calls,
// working on an in-memory model (see README, "Stand-ins").
#pragma warning disable 0649
namespace PelvaNex.Selralia.PK_.Unsafe {
using System;
public struct LOGICAL_t {
  private byte v;
  public static readonly LOGICAL_t @true = new LOGICAL_t{v=1};
  public static readonly LOGICAL_t @false = new LOGICAL_t{v=0};
  public static implicit operator bool(LOGICAL_t l) => l.v != 0;
  public static implicit operator LOGICAL_t(bool b) => b ? @true : @false;
}
public struct UCHAR_t { public ushort Value; public UCHAR_t(byte b) { Value = b; } }
public unsafe struct VECTOR_t { public fixed double coord[3]; public VECTOR_t(double x,double y,double z){coord[0]=x;coord[1]=y;coord[2]=z;} public VECTOR_t(double[] a){coord[0]=a[0];coord[1]=a[1];coord[2]=a[2];} }
public unsafe struct VECTOR1_t { public fixed double coord[3]; public VECTOR1_t(double x,double y,double z){coord[0]=x;coord[1]=y;coord[2]=z;} public VECTOR1_t(double[] a){coord[0]=a[0];coord[1]=a[1];coord[2]=a[2];} }
public unsafe struct BOX_t { public fixed double coord[6]; }
public unsafe struct UVBOX_t { public fixed double param[4]; }
public unsafe struct INTERVAL_t { public fixed double value[2]; public INTERVAL_t(double a,double b){value[0]=a;value[1]=b;} }
public unsafe struct UV_t { public fixed double param[2]; /* fields not read by callers */ public UV_t(double u,double v){param[0]=u;param[1]=v;} }
public struct AXIS1_sf_t { public VECTOR_t location; public VECTOR1_t axis; public AXIS1_sf_t(VECTOR_t l, VECTOR1_t a){location=l;axis=a;} }
public struct AXIS2_sf_t { public VECTOR_t location; public VECTOR1_t axis; public VECTOR1_t ref_direction; }
public struct POINT_sf_t { public VECTOR_t position; }
public struct CIRCLE_sf_t { public AXIS2_sf_t basis_set; public double radius; }
public struct CYL_sf_t { public AXIS2_sf_t basis_set; public double radius; }
public struct CONE_sf_t { public AXIS2_sf_t basis_set; public double semi_angle; }
public struct INSTANCE_sf_t { public ASSEMBLY_t assembly; public PART_t part; public TRANSF_t transf; }
public struct TRANSF_sf_t {
  public double matrixI0J0, matrixI1J0, matrixI2J0, matrixI3J0, matrixI0J1, matrixI1J1, matrixI2J1, matrixI3J1, matrixI0J2, matrixI1J2, matrixI2J2, matrixI3J2, matrixI0J3, matrixI1J3, matrixI2J3, matrixI3J3;
  public TRANSF_sf_t(double a0,double a1,double a2,double a3,double a4,double a5,double a6,double a7,double a8,double a9,double a10,double a11,double a12,double a13,double a14,double a15)
  { matrixI0J0=a0;matrixI0J1=a1;matrixI0J2=a2;matrixI0J3=a3;matrixI1J0=a4;matrixI1J1=a5;matrixI1J2=a6;matrixI1J3=a7;matrixI2J0=a8;matrixI2J1=a9;matrixI2J2=a10;matrixI2J3=a11;matrixI3J0=a12;matrixI3J1=a13;matrixI3J2=a14;matrixI3J3=a15; } // row by row: arg[4*i+j] = matrixIiJj
}
public enum PARAM_periodic_r_t { PK_param_periodic_yes_c = 1, PK_param_periodic_unsigned_c = 2 }
public struct PARAM_sf_t { public INTERVAL_t range; public PARAM_periodic_r_t periodic; }
public enum intersect_fc_t { PK_INTERSECT_first_c, PK_INTERSECT_middle_c, PK_INTERSECT_last_c, PK_INTERSECT_within_c, PK_INTERSECT_surf_start_c, PK_INTERSECT_surf_end_c }
public enum CLASS_t { @null = 0, PK_CLASS_null = 0, PK_ENTITY_null = 0, ENTITY = 6001, LAST_CLASS = 6002, part = 6003, assembly = 6004, ASSEMBLY = 6004, PK_CLASS_assembly = 6004, PARTITION_CONTENTS_CLASS = 6004, body = 5008, BODY = 5008, PK_CLASS_body = 5008, PARTITION_CLASS = 5008, instance = 6005, INSTANCE = 6005, INSTANCE_CLASS = 6005, region = 5007, REGION = 5007, shell = 5006, face = 5004, FACE = 5004, face_c = 5004, PK_CLASS_face = 5004, loop = 6006, LOOP = 6006, PK_CLASS_loop = 6006, edge = 5002, EDGE = 5002, edge_c = 5002, PK_CLASS_edge = 5002, fin = 6007, FIN = 6007, PK_CLASS_fin = 6007, vertex = 6008, VERTEX = 6008, vertex_c = 6008, PK_CLASS_vertex = 6008, geom = 6009, surf = 6010, SURF = 6010, SURFACE = 6010, plane = 6011, PLANE = 6011, PK_CLASS_plane = 6011, cyl = 6012, CYLINDER = 6012, PK_CLASS_cyl = 6012, cone = 6013, CONE = 6013, PK_CLASS_cone = 6013, sphere = 6014, SPHERE = 6014, PK_CLASS_sphere = 6014, torus = 6015, TORUS = 6015, bsurf = 6016, B_SURFACE = 6016, offset = 6017, OFFSET = 6017, swept = 6018, SWEPT = 6018, spun = 6019, SPUN = 6019, blendsf = 6020, BLEND_SURFACE = 6020, fsurf = 6021, FOREIGN_SURFACE = 6021, curve = 6022, CURVE = 6022, line = 6023, STRAIGHT = 6023, PK_CLASS_line = 6023, circle = 6024, CIRCLE = 6024, PK_CLASS_circle = 6024, ellipse = 6025, ELLIPSE = 6025, bcurve = 6026, B_CURVE = 6026, icurve = 6027, INTERSECTION = 6027, fcurve = 6028, FOREIGN_CURVE = 6028, spcurve = 6029, SP_CURVE = 6029, trcurve = 6030, TRANS_CURVE = 6030, cpcurve = 6031, PCURVE = 6031, UVCURVE = 6032, point = 6033, POINT = 6033, PK_CLASS_point = 6033, transf = 6034, TRANSFORM = 6034, attrib = 6035, ATTRIB = 6035, attdef = 6036, ATTDEF = 6036, GROUP = 6037 }
public static partial class ERROR {
  public enum code_t { PK_ERROR_no_errors = 0, no_errors = 0, PK_no_errors = 0, OK = 0, ok = 0, pk_err_ok = 0, /* 1 = value of CommonLib ErrorCodes.PK_ERROR_already_stopped, returned by stop() */ PK_ERROR_bad_key = 2, PK_ERROR_delta_too_small = 3, PK_ERROR_internal = 4, PK_ERROR_out_of_mem = 5, THREAD_chain_active = 6,
    /* used by the stand-in for its own failures: */ PK_ERROR_not_implemented = 7, PK_ERROR_bad_tag = 8, PK_ERROR_wrong_class = 9, PK_ERROR_bad_value = 10, PK_ERROR_not_running = 11, PK_ERROR_file_error = 12 }
  public delegate void handler_f_t();
  public struct frustrum_t { public handler_f_t handler_fn; }
}
}
