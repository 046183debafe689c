// Stand-in part shared by the translators' outside libraries (stubs/Translators; they can't be had here): the
// options a library is given, kept for its getters.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace PelvaNex.Selralia.Translators._Unsafe {
	/// <summary>
	/// Options of one translator library, process-wide as in the library: a set value is kept and its getter
	/// writes it back (an option never set reads as false / 0 / null). Every call returns the status given.
	/// </summary>
	internal sealed class OptionStore {
		private readonly int m_Status;
		private readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();

		public OptionStore(int status)
		{
			m_Status = status;
		}

		public int Set(string name, object val)
		{
			object old;
			if (m_Values.TryGetValue(name, out old) && old is IntPtr)
				Marshal.FreeHGlobal((IntPtr)old);
			m_Values[name] = val;
			return m_Status;
		}

		public unsafe int Get<T>(string name, T* val) where T : unmanaged
		{
			object stored;
			*val = m_Values.TryGetValue(name, out stored) ? (T)stored : default(T);
			return m_Status;
		}

		/// <summary>
		/// The library keeps its own copy of a string option; its getter hands out that copy, which stays
		/// owned by the library.
		/// </summary>
		public unsafe int SetString(string name, sbyte* val)
		{
			return Set(name, val == null ? IntPtr.Zero : Marshal.StringToHGlobalAnsi(new string(val)));
		}

		public unsafe int GetString(string name, sbyte** val)
		{
			IntPtr copy;
			int status = Get(name, &copy);
			*val = (sbyte*)copy;
			return status;
		}

		/// <summary>
		/// Back to the library's defaults.
		/// </summary>
		public int Reset()
		{
			foreach (object val in m_Values.Values)
				if (val is IntPtr)
					Marshal.FreeHGlobal((IntPtr)val);
			m_Values.Clear();
			return m_Status;
		}
	}
}
