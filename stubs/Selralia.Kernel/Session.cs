// Stand-in for the Selralia modelling kernel, which can't be had here: the types and functions that the project calls,
// working on an in-memory model (see README, "Stand-ins").
// Session, callbacks (frustrum, memory, delta, error), threads, rollback marks and part files.
namespace PelvaNex.Selralia.PK_.Unsafe {
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using code_t = ERROR.code_t;

public static partial class SESSION {
  /// <summary>Starts the modeller: calls the registered FSTART. The model is kept from an earlier start.</summary>
  public static unsafe code_t start(start_o_t* o) {
    int ifail = 0;
    if (Model.Frustrum.fstart != null) Model.Frustrum.fstart(&ifail);
    if (ifail != 0) return code_t.PK_ERROR_internal;
    Model.Started = true;
    return code_t.no_errors;
  }
  /// <summary>Stops the modeller (FSTOP); already stopped when not running. The model stays for the next start.</summary>
  public static unsafe code_t stop() {
    if (!Model.Started) return (code_t)CommonLib.ERROR.ErrorCodes.PK_ERROR_already_stopped;
    int ifail = 0;
    if (Model.Frustrum.fstop != null) Model.Frustrum.fstop(&ifail);
    Model.Started = false;
    return ifail == 0 ? code_t.no_errors : code_t.PK_ERROR_internal;
  }
  public static code_t set_unicode(LOGICAL_t l) { Model.Unicode = l; return code_t.no_errors; }
  public static code_t register_frustrum(frustrum_t f) { Model.Frustrum = f; return code_t.no_errors; }
  public static unsafe code_t set_smp(smp_o_t* o) => o->n_threads < 0 ? code_t.PK_ERROR_bad_value : code_t.no_errors;
  /// <summary>Version of the stand-in: its assembly version.</summary>
  public static unsafe code_t ask_kernel_version(kernel_version_t* v) {
    Version a = typeof(Model).Assembly.GetName().Version;
    *v = new kernel_version_t { major_version = a.Major, minor_version = a.Minor, build = a.Build };
    return code_t.no_errors;
  }
  public static unsafe code_t ask_curr_partition(PARTITION_t* p) { *p = new PARTITION_t(Model.Partition); return code_t.no_errors; }
  public static code_t set_general_topology(LOGICAL_t l) { Model.GeneralTopology = l; return code_t.no_errors; }
  public static code_t set_journalling(LOGICAL_t l) { Model.Journalling = l; return code_t.no_errors; }
}
public static partial class MEMORY {
  public static code_t register_callbacks(frustrum_t f) { Model.Memory = f; return code_t.no_errors; }
  /// <summary>Frees an array the stand-in handed out (through the registered free callback); null is ignored.</summary>
  public static unsafe code_t free(void* p) { Model.Free(p); return code_t.no_errors; }
}
public static partial class DELTA {
  public static code_t register_callbacks(frustrum_t f) { Model.Delta = f; return code_t.no_errors; }
}
public static partial class ERROR {
  public static code_t register_callbacks(frustrum_t f) { Model.ErrorHandler = f.handler_fn; return code_t.no_errors; }
}
public static partial class THREAD {
  public static unsafe code_t chain_start(chain_type_t t, chain_start_o_t* o) {
    if (Model.ChainActive) return code_t.THREAD_chain_active;
    Model.ChainActive = true; return code_t.no_errors;
  }
  public static unsafe code_t chain_stop(chain_stop_o_t* o) { Model.ChainActive = false; return code_t.no_errors; }
}

public static partial class PARTITION {
  /// <summary>Rollback mark: the whole model is written into a new delta through the registered delta callbacks.</summary>
  public static unsafe code_t make_pmark(PARTITION_t p, PMARK_t* m) {
    if (p.Value != Model.Partition) return code_t.PK_ERROR_bad_tag;
    if (Model.Delta.open_for_write_fn == null) return code_t.PK_ERROR_not_running;
    PMARK_t mark = new PMARK_t(Model.NextTag++);
    DELTA_t key;
    code_t e = Model.Delta.open_for_write_fn(mark, &key);
    if (e != code_t.no_errors) return e;
    byte[] data = Encoding.UTF8.GetBytes(Model.Snapshot());
    byte[] len = BitConverter.GetBytes(data.Length);
    fixed (byte* pl = len) e = Model.Delta.write_fn(key, (uint)len.Length, pl);
    if (e == code_t.no_errors) fixed (byte* pd = data) e = Model.Delta.write_fn(key, (uint)data.Length, pd);
    code_t c = Model.Delta.close_fn(key);
    if (e == code_t.no_errors) e = c;
    if (e != code_t.no_errors) { Model.Delta.delete_fn(key); return e; }
    Model.Pmarks[mark.Value] = key;
    *m = mark;
    return code_t.no_errors;
  }
  public static unsafe code_t make_pmark_2(PARTITION_t p, make_pmark_o_v* o, PMARK_t* m, int* n1, ENTITY_t** e1, int* n2, ENTITY_t** e2, int* n3, int** e3) {
    *n1 = *n2 = *n3 = 0; *e1 = null; *e2 = null; *e3 = null;
    return make_pmark(p, m);
  }
}
public static partial class PMARK {
  /// <summary>Rolls the model back to a mark by reading its delta back; later marks are deleted.</summary>
  public static unsafe code_t goto_2(PMARK_t m, goto_o_v* o, int* n1, ENTITY_t** e1, int* n2, ENTITY_t** e2, int* n3, int** e3) {
    *n1 = *n2 = *n3 = 0; *e1 = null; *e2 = null; *e3 = null;
    DELTA_t key;
    if (!Model.Pmarks.TryGetValue(m.Value, out key)) return code_t.PK_ERROR_bad_tag;
    code_t e = Model.Delta.open_for_read_fn(key);
    if (e != code_t.no_errors) return e;
    byte[] len = new byte[4];
    fixed (byte* pl = len) e = Model.Delta.read_fn(key, 4, pl);
    byte[] data = new byte[e == code_t.no_errors ? Math.Max(0, BitConverter.ToInt32(len, 0)) : 0];
    if (e == code_t.no_errors && data.Length > 0) fixed (byte* pd = data) e = Model.Delta.read_fn(key, (uint)data.Length, pd);
    code_t c = Model.Delta.close_fn(key);
    if (e == code_t.no_errors) e = c;
    if (e != code_t.no_errors) return e;
    if (!Model.Restore(Encoding.UTF8.GetString(data))) return code_t.PK_ERROR_internal;
    foreach (int later in Model.Pmarks.Keys.Where(k => k > m.Value).ToList()) { Model.Delta.delete_fn(Model.Pmarks[later]); Model.Pmarks.Remove(later); }
    return code_t.no_errors;
  }
  /// <summary>Deletes marks (and their deltas) that are no longer needed.</summary>
  public static unsafe code_t delete(int n, PMARK_t* marks) {
    for (int i = 0; i < n; i++) if (!Model.Pmarks.ContainsKey(marks[i].Value)) return code_t.PK_ERROR_bad_tag;
    for (int i = 0; i < n; i++) {
      code_t e = Model.Delta.delete_fn(Model.Pmarks[marks[i].Value]);
      if (e != code_t.no_errors) return e;
      Model.Pmarks.Remove(marks[i].Value);
    }
    return code_t.no_errors;
  }
}

public static partial class PART {
  const int GuiseTransmit = 4, FormatBinary = 1, FormatText = 2, EndOfFile = 4;
  /// <summary>Writes parts in the stand-in's text format through the registered file callbacks.</summary>
  public static unsafe code_t transmit(int n, PART_t* parts, byte* key, transmit_o_t* o) {
    var list = new List<int>();
    for (int i = 0; i < n; i++) { if (!Model.IsPart(parts[i].Value)) return code_t.PK_ERROR_bad_tag; list.Add(parts[i].Value); }
    string name = Model.Name(key);
    if (name.Length == 0) return code_t.PK_ERROR_bad_value;
    int guise = GuiseTransmit, format = o->transmit_format == transmit_format_t.PK_transmit_format_binary ? FormatBinary : FormatText;
    int strid = 0;
    int ifail = Model.OpenWrite(guise, format, name, &strid);
    if (ifail == -1) return code_t.PK_ERROR_not_running;
    if (ifail != 0) return code_t.PK_ERROR_file_error;
    ifail = Model.WriteText(guise, strid, Model.Transmit(list));
    int action = ifail == 0 ? 1 : 2, cfail = 0;
    Model.Frustrum.ffclos(&guise, &strid, &action, &cfail);
    return ifail == 0 && cfail == 0 ? code_t.no_errors : code_t.PK_ERROR_file_error;
  }
  /// <summary>Reads parts written by transmit through the registered file callbacks; they get new tags and keep their identifiers.</summary>
  public static unsafe code_t receive(byte* key, receive_o_t* o, int* n, PART_t** parts) {
    *n = 0; *parts = null;
    string name = Model.Name(key);
    if (name.Length == 0) return code_t.PK_ERROR_bad_value;
    int guise = GuiseTransmit, format = o->transmit_format == transmit_format_t.PK_transmit_format_binary ? FormatBinary : FormatText;
    int strid = 0, ifail = 0;
    if (Model.Unicode && Model.Frustrum.ucoprd != null) {
      UCHAR_t[] u = Model.UName(name);
      fixed (UCHAR_t* pu = u) ifail = Model.Frustrum.ucoprd(guise, format, pu, LOGICAL_t.@true, &strid);
    } else if (Model.Frustrum.ffoprd != null) {
      byte[] b = Encoding.ASCII.GetBytes(name + "\0"); int len = b.Length, skip = 1;
      fixed (byte* pb = b) Model.Frustrum.ffoprd(&guise, &format, pb, &len, &skip, &strid, &ifail);
    } else return code_t.PK_ERROR_not_running;
    if (ifail != 0) return code_t.PK_ERROR_file_error;
    var bytes = new List<byte>(); byte[] buf = new byte[4096]; int nmax = buf.Length, got = 0;
    while (ifail == 0) {
      fixed (byte* pb = buf) Model.Frustrum.ffread(&guise, &strid, &nmax, pb, &got, &ifail);
      if (ifail == 0) bytes.AddRange(buf.Take(got));
    }
    int action = 1, cfail = 0;
    Model.Frustrum.ffclos(&guise, &strid, &action, &cfail);
    if (ifail != EndOfFile || cfail != 0) return code_t.PK_ERROR_file_error;
    List<int> received = Model.Receive(Encoding.UTF8.GetString(bytes.ToArray()));
    if (received == null) return code_t.PK_ERROR_file_error;
    return Model.OutTags(received, n, parts);
  }
}

internal static unsafe partial class Model {
  public static ERROR.handler_f_t ErrorHandler;
  /// <summary>Stream of the open debug report (-1 when none).</summary>
  public static int ReportStream = -1;
  /// <summary>Opens a file for writing through the registered frustrum (Unicode open when set); returns ifail.</summary>
  public static int OpenWrite(int guise, int format, string name, int* strid) {
    int ifail = 0;
    byte[] hdr = Encoding.ASCII.GetBytes("SCH=SELRALIA_STANDIN_1;\0");
    fixed (byte* ph = hdr) {
      if (Unicode && Frustrum.ucopwr != null) {
        UCHAR_t[] u = UName(name);
        fixed (UCHAR_t* pu = u) ifail = Frustrum.ucopwr(guise, format, pu, ph, strid);
      } else if (Frustrum.ffopwr != null) {
        byte[] b = Encoding.ASCII.GetBytes(name + "\0"); int len = b.Length, hlen = hdr.Length - 1;
        fixed (byte* pb = b) Frustrum.ffopwr(&guise, &format, pb, &len, ph, &hlen, strid, &ifail);
      } else ifail = -1;
    }
    return ifail;
  }
  /// <summary>Writes text to an open stream through FFWRIT; returns ifail.</summary>
  public static int WriteText(int guise, int strid, string text) {
    byte[] data = Encoding.UTF8.GetBytes(text); int ifail = 0;
    for (int at = 0; at < data.Length && ifail == 0; at += 4096) {
      int count = Math.Min(4096, data.Length - at);
      fixed (byte* pd = &data[at]) Frustrum.ffwrit(&guise, &strid, &count, pd, &ifail);
    }
    return ifail;
  }
  /// <summary>Rollback marks: pmark tag -> key of the delta holding the model at the mark.</summary>
  public static Dictionary<int, DELTA_t> Pmarks = new Dictionary<int, DELTA_t>();
  public static UCHAR_t[] UName(string s) => (s + "\0").Select(ch => new UCHAR_t { Value = ch }).ToArray();
}
}
namespace PelvaNex.Selralia.PK_DEBUG_.Unsafe {
  using PelvaNex.Selralia.PK_.Unsafe;
  public static partial class UNCLASSED {
    const int GuiseDebugReport = 10, FormatText = 2;
    /// <summary>Starts a debug report: an XML file (name not NUL-terminated) opened through the registered frustrum.</summary>
    public static unsafe ERROR.code_t report_start(byte* file, report_start_o_t* o) {
      if (Model.ReportStream >= 0) return ERROR.code_t.PK_ERROR_bad_value;
      string name = Model.Name(file);
      if (name.Length == 0) return ERROR.code_t.PK_ERROR_bad_value;
      int strid = 0, ifail = Model.OpenWrite(GuiseDebugReport, FormatText, name, &strid);
      if (ifail == -1) return ERROR.code_t.PK_ERROR_not_running;
      if (ifail != 0 || Model.WriteText(GuiseDebugReport, strid, "<report>\n") != 0) return ERROR.code_t.PK_ERROR_file_error;
      Model.ReportStream = strid;
      return ERROR.code_t.no_errors;
    }
    /// <summary>Ends the debug report and closes its file.</summary>
    public static unsafe ERROR.code_t report_stop() {
      if (Model.ReportStream < 0) return ERROR.code_t.PK_ERROR_bad_value;
      int guise = GuiseDebugReport, strid = Model.ReportStream, action = 1, cfail = 0;
      int ifail = Model.WriteText(guise, strid, "</report>\n");
      Model.Frustrum.ffclos(&guise, &strid, &action, &cfail);
      Model.ReportStream = -1;
      return ifail == 0 && cfail == 0 ? ERROR.code_t.no_errors : ERROR.code_t.PK_ERROR_file_error;
    }
  }
}
