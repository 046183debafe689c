/*
 * Keeps growable in-memory byte buffers ("deltas") in one static list shared by all callers, and
 * hands out a 1-based index into that list as each delta's key. A caller creates a delta with
 * OpenDeltaForWrite, appends bytes with WriteDelta, and closes it with CloseDelta. It then reopens
 * the delta with OpenDeltaForRead, consumes it sequentially with ReadDelta, closes it again and
 * finally removes it with DeleteDelta. Every method reads the struct out of its slot, changes the
 * copy and stores it back, so a change only takes effect once written back. Failures come back as
 * error codes rather than exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PelvaNex.Selralia.PK_.Unsafe;

namespace PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession.DefaultFrustrum
{
  public class DeltaFrustrum
  {
    /// <summary>
    /// Sums the allocated buffer lengths of all live deltas, which can exceed the bytes actually
    /// written.
    /// </summary>
    public static int CurrentDeltaUsage
    {
      get { return GetCurrentDeltaUsage(); }
    }

    /// <summary>
    /// When true, WriteDelta grows buffers in fixed 1024-byte steps and forces a collection,
    /// instead of doubling them.
    /// </summary>
    public static bool MinimiseMemoryUsage
    {
      get
      {
        return m_MinimiseMemoryUsage;
      }
      set
      {
        m_MinimiseMemoryUsage = value;
      }
    }

    /// <summary>
    /// Only a delta not already open for reading is accepted; opening it this way also blocks
    /// further WriteDelta calls.
    /// </summary>
    public static ERROR.code_t OpenDeltaForRead(DELTA_t key)
    {
      try
      {
        int iAddress = (int)key.Value - 1;
        if ((iAddress >= m_DeltaList.Count) || (iAddress < 0))
          return ERROR.code_t.PK_ERROR_bad_key;

        if (!m_DeltaList[iAddress].HasValue)
          return ERROR.code_t.PK_ERROR_bad_key;

        Delta rDelta = m_DeltaList[iAddress].Value;
        if (rDelta.OpenForRead)
          return ERROR.code_t.PK_ERROR_bad_key;

        rDelta.Open = true;
        rDelta.OpenForRead = true;
        // Rewinds so reading always starts from the first written byte.
        rDelta.Offset = 0;
        // Delta is a struct, so the edits above are lost unless stored back into the slot.
        m_DeltaList[iAddress] = rDelta;
        return ERROR.code_t.PK_ERROR_no_errors;
      }
      catch
      {
        return ERROR.code_t.PK_ERROR_internal;
      }
    }

    public unsafe static ERROR.code_t OpenDeltaForWrite(PMARK_t pmark, DELTA_t* key)
    {
      try
      {
        Delta rNewDelta = new Delta(pmark, 0, null, 0, true, false);

        // The key is the new list count, i.e. the slot index plus one, so the first delta after an
        // empty list gets key 1.
        m_DeltaList.Add(rNewDelta);
        *key = (DELTA_t)(uint)m_DeltaList.Count;

        return ERROR.code_t.PK_ERROR_no_errors;
      }
      catch
      {
        return ERROR.code_t.PK_ERROR_out_of_mem;
      }
    }

    /// <summary>
    /// Appends nBytes from the pointer to the end of a delta that is open for writing.
    /// </summary>
    public unsafe static ERROR.code_t WriteDelta(DELTA_t key, uint nBytes, byte* bytes)
    {
      try
      {
        int iAddress = (int)key.Value - 1;
        if ((iAddress >= m_DeltaList.Count) || (iAddress < 0))
          return ERROR.code_t.PK_ERROR_bad_key;

        if (!m_DeltaList[iAddress].HasValue)
          return ERROR.code_t.PK_ERROR_bad_key;

        Delta rDelta = m_DeltaList[iAddress].Value;

        if (!rDelta.Open)
          return ERROR.code_t.PK_ERROR_bad_key;

        if (rDelta.OpenForRead)
          return ERROR.code_t.PK_ERROR_bad_key;

        try // Memory allocation exception shouldn't leave things in screwed up state
        {
          // Ensure we have enough space to write in to
          if (rDelta.Data == null)
            rDelta.Data = new byte[InitialDeltaAllocation];
          // Example: a 1024-byte buffer holding 1000 bytes, asked for 100 more, doubles once to
          // 2048 because 100 exceeds the 24 bytes free.
          if (nBytes > (rDelta.Data.Length - rDelta.NBytes))
          {
            byte[] oldData = rDelta.Data;
            while (nBytes > (rDelta.Data.Length - rDelta.NBytes))
            {
              if (m_MinimiseMemoryUsage)
              {
                // Each pass adds 1024 bytes, so a large write may loop, allocating and collecting
                // several times.
                rDelta.Data = new byte[rDelta.Data.Length + DeltaAllocationStride];
                GC.Collect();
              }
              else
              {
                rDelta.Data = new byte[rDelta.Data.Length * 2];
              }
            }
            // The old contents are copied only if something was written; otherwise the new buffer
            // starts empty.
            if (rDelta.NBytes > 0)
              for (int i = 0; i < oldData.Length; i++)
                rDelta.Data[i] = oldData[i];
            oldData = null;
          }

          // Write the data into our list
          for (int i = 0; i < nBytes; i++)
            rDelta.Data[rDelta.NBytes + i] = bytes[i];
          // Nothing changes in the list until the next line, so an allocation failure above leaves
          // the stored delta untouched.
          rDelta.NBytes += (int)nBytes;

          m_DeltaList[iAddress] = rDelta;
          return ERROR.code_t.PK_ERROR_no_errors;
        }
        catch // We'll assume any error (in this particular "try") is not ours... and that it is a bad mem alloc/realloc (*likely*)
        {
          return ERROR.code_t.PK_ERROR_out_of_mem;
        }
      }
      catch
      {
        return ERROR.code_t.PK_ERROR_internal;
      }
    }

    /// <summary>
    /// Copies the next nBytes from the current read offset and advances the offset.
    /// </summary>
    public unsafe static ERROR.code_t ReadDelta(DELTA_t key, uint nBytes, byte* bytes)
    {
      try
      {
        int iAddress = (int)key.Value - 1;
        if ((iAddress >= m_DeltaList.Count) || (iAddress < 0))
          return ERROR.code_t.PK_ERROR_bad_key;

        if (!m_DeltaList[iAddress].HasValue)
          return ERROR.code_t.PK_ERROR_bad_key;

        Delta rDelta = m_DeltaList[iAddress].Value;

        if (!rDelta.Open || !rDelta.OpenForRead)
          return ERROR.code_t.PK_ERROR_bad_key;

        // Example: with 10 bytes written and offset 8, asking for 3 fails because 11 exceeds 10.
        if ((nBytes + rDelta.Offset) > rDelta.NBytes)
          return ERROR.code_t.PK_ERROR_delta_too_small;

        // A null destination still advances the offset, skipping those bytes.
        if (bytes != null)
          for (int i = 0; i < nBytes; i++)
            bytes[i] = rDelta.Data[rDelta.Offset + i];
        rDelta.Offset += (int)nBytes;

        m_DeltaList[iAddress] = rDelta;
        return ERROR.code_t.PK_ERROR_no_errors;
      }
      catch
      {
        return ERROR.code_t.PK_ERROR_internal;
      }
    }

    /// <summary>
    /// Only a closed delta can be deleted; its slot becomes null so other keys keep their indices.
    /// </summary>
    public static ERROR.code_t DeleteDelta(DELTA_t key)
    {
      try
      {
        int iAddress = (int)key.Value - 1;
        if ((iAddress >= m_DeltaList.Count) || (iAddress < 0))
          return ERROR.code_t.PK_ERROR_bad_key;

        if (!m_DeltaList[iAddress].HasValue)
          return ERROR.code_t.PK_ERROR_bad_key;

        Delta rDelta = m_DeltaList[iAddress].Value;

        if (rDelta.Open)
          return ERROR.code_t.PK_ERROR_bad_key;

        // It's much more efficient to require that only one delta is open at a time
        // Check to see if all current deltas are closed, and if so, we can clear our list completely
        m_DeltaList[iAddress] = null;
        // Once no slot holds a delta, the list is emptied and keys start again from 1.
        if (GetOpenDeltaCount() == 0)
          m_DeltaList.Clear();

        return ERROR.code_t.PK_ERROR_no_errors;
      }
      catch
      {
        return ERROR.code_t.PK_ERROR_internal;
      }
    }

    /// <summary>
    /// No state check is made, so closing an already closed delta succeeds.
    /// </summary>
    public static ERROR.code_t CloseDelta(DELTA_t key)
    {
      try
      {
        int iAddress = (int)key.Value - 1;
        if ((iAddress >= m_DeltaList.Count) || (iAddress < 0))
          return ERROR.code_t.PK_ERROR_bad_key;

        if (!m_DeltaList[iAddress].HasValue)
          return ERROR.code_t.PK_ERROR_bad_key;

        Delta rDelta = m_DeltaList[iAddress].Value;

        rDelta.Open = false;
        rDelta.OpenForRead = false;

        m_DeltaList[iAddress] = rDelta;
        return ERROR.code_t.PK_ERROR_no_errors;
      }
      catch
      {
        return ERROR.code_t.PK_ERROR_internal;
      }
    }

    /// <summary>
    /// Counts slots that still hold a delta, whether open or closed.
    /// </summary>
    private static int GetOpenDeltaCount()
    {
      try
      {
        int iCount = 0;
        for (int i = 0; i < m_DeltaList.Count; i++)
          if (m_DeltaList[i].HasValue)
            iCount++;
        return iCount;
      }
      catch
      {
        return 0;
      }
    }

    private static int GetCurrentDeltaUsage()
    {
      try
      {
        int iCount = 0;
        for (int i = 0; i < m_DeltaList.Count; i++)
          if (m_DeltaList[i].HasValue && m_DeltaList[i].Value.Data != null)
            iCount += m_DeltaList[i].Value.Data.Length;
        return iCount;
      }
      catch
      {
        return 0;
      }
    }

    const int InitialDeltaAllocation = 1024;
    const int DeltaAllocationStride = 1024;

    /* Some simple state which makes more sense being with the a Delta */
    struct Delta
    {
      /// <summary>
      /// Captures a delta's mark, write length, buffer, read position and open flags in one value.
      /// </summary>
      public Delta(PMARK_t deltaPmark,
                    int deltaNBytes,
                    byte[] deltaData,
                    int deltaOffset,
                    bool deltaOpen,
                    bool deltaOpenForRead)
      {
        Pmark = deltaPmark;
        NBytes = deltaNBytes;
        Data = deltaData;
        Offset = deltaOffset;
        Open = deltaOpen;
        OpenForRead = deltaOpenForRead;
      }
      public PMARK_t Pmark;
      public byte[] Data;
      /// <summary>
      /// Bytes actually written, which is at most Data.Length.
      /// </summary>
      public int NBytes;
      /// <summary>
      /// Read position used by ReadDelta; reset by OpenDeltaForRead.
      /// </summary>
      public int Offset;
      public bool Open;
      public bool OpenForRead;
    };

    /// <summary>
    /// A slot set to null marks a deleted delta; keys index this list.
    /// </summary>
    static List<Delta?> m_DeltaList = new List<Delta?>();
    static bool m_MinimiseMemoryUsage = false;
  }
} // End namespace
