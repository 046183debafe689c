/*
 * Provides a static file and unmanaged-memory service that callers drive through pointer
 * arguments. Most entry points write a numeric result into an ifail slot, where 0 means success,
 * instead of letting exceptions escape. The open methods create or open a FileStream, store it in
 * a shared static list and return its index as the stream id. ReadFile, WriteFile and CloseFile
 * look the stream up by that id, and StopFrustrum and AbortFrustrum close every stream still open.
 * File names are completed with a lowercase extension derived from guise and format, and new files
 * begin with a generated header that the read path can skip. Two allocator pairs hand out
 * Marshal.AllocHGlobal blocks and keep current and peak byte counters; the PK pair also records
 * each block's size so the block can be freed from its pointer alone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using PelvaNex.Selralia.PK_.Unsafe;
using PelvaNex.Selralia.Framework.CommonLibraries.GlobalSettings;
using PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession.Properties;

namespace PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession.DefaultFrustrum
{
    /// <summary>
    /// This class implements a defualt frustum, to be used by visualisation engines and the example editor etc.
    /// </summary>
    public class Frustrum
    {
        /// <summary>
        /// Pairs an open FileStream with its flags. Entries are stored as nullable values in
        /// m_FileStreams, so closing a stream sets its slot to null instead of removing it, and the
        /// ids of other open streams keep pointing at the right entries.
        /// </summary>
        protected struct FrustrumFileStream
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="ffsFStream"></param>
            /// <param name="ffsIsBinary"></param>
            /// <param name="ffsIsRead"></param>
            public FrustrumFileStream(FileStream ffsFStream, bool ffsIsBinary, bool ffsIsRead)
            {
                FStream = ffsFStream;
                IsBinary = ffsIsBinary;
                IsRead = ffsIsRead;
            }

            /// <summary>
            /// Whether it is a binary file
            /// </summary>
            public bool IsBinary;
            /// <summary>
            /// Whether the file is read accessible
            /// </summary>
            public bool IsRead;
            /// <summary>
            /// The file stream
            /// </summary>
            public FileStream FStream;
        }

        #region Constants

        /// <summary>
        /// Format codes choose the extension suffix and the FORMAT= header value. Any other value
        /// adds no suffix and leaves the header value empty.
        /// </summary>
        private const int FORMAT_BINARY = 1;
        private const int FORMAT_TEXT = 2;

        /// <summary>
        /// Guise codes choose the extension in ConstructExtension and the GUISE= header text. Guise
        /// 6 (schema) also lowercases the name and prefixes it with the schema directory in both
        /// open paths.
        /// </summary>
        private const int GUISE_ROLLBACK = 1;
        private const int GUISE_SNAPSHOT = 2;
        private const int GUISE_JOURNAL = 3;
        private const int GUISE_TRANSMIT = 4;
        private const int GUISE_ROMULUS_TRANSMIT = 5;
        private const int GUISE_SCHEMA = 6;
        private const int GUISE_LICENCE = 7;
        private const int GUISE_TRANSMIT_PARTITION = 8;
        private const int GUISE_TRANSMIT_DELTAS = 9;
        private const int GUISE_DEBUG_REPORT = 10;

        /// <summary>
        /// CloseFile deletes the file after closing it only when the action equals this value; any
        /// other action just closes it.
        /// </summary>
        private const int ACTION_DELETE = 2;

        /// <summary>
        /// Codes written to ifail or returned by the open methods. GetMemory also uses 15 for a
        /// null allocation, and the catch-all paths of the start, stop and memory methods use 99,
        /// neither of which is named here.
        /// </summary>
        private const int ERROR_BAD_NAME = 1;
        private const int ERROR_NOT_FOUND = 2;
        private const int ERROR_ALREADY_EXISTS = 3;
        private const int ERROR_END_OF_FILE = 4;
        private const int ERROR_OPEN_FAIL = 10;
        private const int ERROR_WRITE_FAIL = 12;
        private const int ERROR_READ_FAIL = 13;
        private const int ERROR_CLOSE_FAIL = 14;

        #endregion

        #region Private Fields

        /// <summary>
        /// Shared by every caller; a stream id is simply an index into this list. The list is
        /// cleared only when every slot is null. Example: A opens as id 0 and B as id 1; closing A
        /// gives [null, B], and a new open C gets id 2. Once B and C are also closed, the list
        /// empties and the next open gets id 0 again.
        /// </summary>
        private static List<FrustrumFileStream?> m_FileStreams = new List<FrustrumFileStream?>();
        /// <summary>
        /// Byte counters for GetMemory and ReturnMemory. The current value rises and falls; the
        /// maximum records the peak since the last ClearMemoryCounters.
        /// </summary>
        private static int m_CurrentAllocatedMemory = 0;
        private static int m_MaximumAllocatedMemory = 0;

        /// <summary>
        /// Maps each PK block's address to its requested size, so ReturnPKInterfaceMemory can
        /// subtract the right amount and remove the matching GC pressure when it is given only the
        /// pointer.
        /// </summary>
        private static Dictionary<IntPtr, int> m_AllocatedPKMemorySizes = new Dictionary<IntPtr, int>();
        private static int m_CurrentAllocatedPKMemory = 0;
        private static int m_MaximumAllocatedPKMemory = 0;

        #endregion


        /// <summary>
        /// Needs no setup, so it only reports success.
        /// </summary>
        unsafe public static void StartFrustrum(int* ifail)
        {
            *ifail = 0;
        }

        /// <summary>
        /// Closes every open stream and leaves every file on disk. A FileCloseException raised
        /// while closing becomes ifail 99.
        /// </summary>
        unsafe public static void StopFrustrum(int* ifail)
        {
            try
            {
                    CloseAllOpenFiles(false);


                *ifail = 0;
            }
            catch
            {
                *ifail = 99;
            }
        }

        /// <summary>
        /// Closes every open stream and deletes the files of streams that can write, which are
        /// those opened through the write path. Files opened for reading stay on disk. Any failure
        /// becomes ifail 99.
        /// </summary>
        unsafe public static void AbortFrustrum(int* ifail)
        {
            try
            {

                    CloseAllOpenFiles(true);


                *ifail = 0;
            }
            catch
            {
                *ifail = 99;
            }
        }

        /// <summary>
        /// Allocates *nBytes of unmanaged memory and writes its address into *memory. Example: with
        /// current 100 and peak 150, a request for 80 gives current 180 and peak 180. The caller
        /// must later pass the same byte count to ReturnMemory, because this pair keeps no record
        /// of block sizes.
        /// </summary>
        unsafe public static void GetMemory(int* nBytes, byte** memory, int* ifail)
        {
            try
            {
                IntPtr memoryStore = new IntPtr();

                    memoryStore = Marshal.AllocHGlobal(*nBytes);
                    *memory = (byte*)memoryStore.ToPointer();

                    // AllocHGlobal throws OutOfMemoryException when it cannot allocate, and the
                    // catch turns that into 99. This check covers a zero address and reports 15.
                    if ((IntPtr)(*memory) != IntPtr.Zero)
                    {
                        // Tells the GC how many unmanaged bytes the process now holds so that it
                        // can schedule collections. ReturnMemory removes the same amount.
                        System.GC.AddMemoryPressure(*nBytes);
                        m_CurrentAllocatedMemory += (*nBytes);
                        if (m_CurrentAllocatedMemory > m_MaximumAllocatedMemory)
                            m_MaximumAllocatedMemory = m_CurrentAllocatedMemory;

                        *ifail = 0;
                    }
                    else
                        *ifail = 15;

                
            }
            catch
            {
                *ifail = 99;
            }
        }

        /// <summary>
        /// Frees the block and subtracts the caller-supplied *nBytes from the current counter; the
        /// peak is left as it is. Both the GC pressure and the counter stay balanced only if
        /// *nBytes matches the size that was requested in GetMemory.
        /// </summary>
        unsafe public static void ReturnMemory(int* nBytes, byte** memory, int* ifail)
        {
            try
            {
                IntPtr memoryStore = new IntPtr((void*)(*memory));

                Marshal.FreeHGlobal(memoryStore);

                System.GC.RemoveMemoryPressure(*nBytes);
                m_CurrentAllocatedMemory -= (*nBytes);
                *ifail = 0;
            }
            catch
            {
                *ifail = 99;
            }
        }


        /// <summary>
        /// Allocates nBytes and returns the address, or returns null on any exception instead of
        /// reporting an error code. The size is recorded under the block's address for the matching
        /// return call.
        /// </summary>
        unsafe public static void* GetPKInterfaceMemory(UInt32 nBytes)
        {
            try
            {
                IntPtr memoryStore = new IntPtr();
                    memoryStore = Marshal.AllocHGlobal((int)nBytes);
                    void* out_memory = memoryStore.ToPointer();
                    // AddMemoryPressure rejects a zero amount, so a zero-byte request skips it.
                    // The zero size is still recorded, and the block can still be returned.
                    if (nBytes > 0)
                    {
                        System.GC.AddMemoryPressure((long)nBytes);
                    }
                    m_AllocatedPKMemorySizes.Add(memoryStore, (int)nBytes);
                    m_CurrentAllocatedPKMemory += (int)nBytes;
                    if (m_CurrentAllocatedPKMemory > m_MaximumAllocatedPKMemory)
                        m_MaximumAllocatedPKMemory = m_CurrentAllocatedPKMemory;

                    return out_memory;
               
            }
            catch
            {
                // Any failure, including an allocation failure, is reported only through the null
                // return value.
                return (void *)null;
            }
        }

        /// <summary>
        /// Looks up the block's size by address and then removes the entry, lowers the counter,
        /// frees the memory and removes the GC pressure. For a pointer that is not in the map, the
        /// lookup throws before anything changes, and the empty catch swallows it, so nothing is
        /// freed and the counters stay the same.
        /// </summary>
        unsafe public static void ReturnPKInterfaceMemory(void* memory)
        {
            try
            {
                IntPtr tempMemory = new IntPtr(memory);

                    int memorySize = m_AllocatedPKMemorySizes[tempMemory];
                    // The map entry and the counter are updated before the memory is freed, so the
                    // bookkeeping no longer refers to a block once it is gone.
                    m_AllocatedPKMemorySizes.Remove(tempMemory);
                    m_CurrentAllocatedPKMemory -= memorySize;
                    Marshal.FreeHGlobal(tempMemory);
                    System.GC.RemoveMemoryPressure((long)(memorySize));

            }
            catch
            {

            }
        }

        /// <summary>
        /// Clears the memory counters.
        /// </summary>
        public static void ClearMemoryCounters()
        {
            // Only the counters are reset; outstanding blocks stay allocated and the PK size map
            // keeps its entries. Returning those blocks afterwards still subtracts their sizes
            // from the now-zeroed current counters.
            m_CurrentAllocatedMemory = 0;
            m_CurrentAllocatedPKMemory = 0;
            m_MaximumAllocatedMemory = 0;
            m_MaximumAllocatedPKMemory = 0;
        }

        /// <summary>
        /// Adapts a byte-name call to OpenReadUnicodeFile. It widens the name, turns the
        /// skip-header flag into a LOGICAL_t and pins the name array for the call. An exception
        /// here, for example from a negative name length, becomes ERROR_OPEN_FAIL.
        /// </summary>
        unsafe public static void OpenReadFile(int* guise, int* format, byte* name, int* namlen, int* skiphd, int* strid, int* ifail)
        {
            try
            {
                // Each name byte is widened to one UCHAR_t and exactly namlen are copied, followed
                // by a terminating zero, because the callee reads until a zero value.
                UCHAR_t[] unicodeName = new UCHAR_t[*namlen + 1];

                for (int c = 0; c < *namlen; c++)
                {
                    unicodeName[c] = new UCHAR_t(name[c]);

                }

                bool bSkipHeader = false;
                // Only exactly 1 enables header skipping; 0, 2 or any other value leave the stream
                // at the start of the file.
                if (*skiphd == 1)
                {
                    bSkipHeader = true;
                }

                // The fixed statement pins the managed array, so the pointer stays valid while the
                // callee walks the name.
                fixed (UCHAR_t* unicodeNamePtr = unicodeName)
                {
                    *ifail = (int)OpenReadUnicodeFile(*guise, *format, unicodeNamePtr, (LOGICAL_t)bSkipHeader, strid);
                }
                
            }
            catch
            {
                *ifail = ERROR_OPEN_FAIL;
            }
            
        }


       /// <summary>
       /// Opens an existing file read-only and returns 0 or an error code. The exceptions map as
       /// follows: a missing file gives ERROR_NOT_FOUND, a bad name gives ERROR_BAD_NAME, and any
       /// other failure gives ERROR_OPEN_FAIL. On success the new stream's id goes to *strid.
       /// </summary>
       unsafe public static int OpenReadUnicodeFile(int guise, int format, UCHAR_t *name,  LOGICAL_t skiphd, int* strid)
        {
            int out_ifail = 0;
            try
            {
                string filename = "";
            
                // No length is passed, so the name must end with a zero value. Each value is cast
                // to one char.
                for (int c = 0; name[c].Value != 0; c++)
                {
                    filename += (char)name[c].Value;

                }

                // Schema names are lowercased and joined to the configured directory by plain
                // concatenation. The directory setting therefore needs its own trailing separator
                // for the result to be a path inside it.
                if (guise == 6)
                {
                    filename = filename.ToLower();
                    filename = GetSchemaDirectory() + filename;
                }

                // Example: guise 2 and format 1 with the name "part" match neither ".snp_bin" nor
                // ".n_b", so the name becomes "part.snp_bin". A name ending in ".N_B" matches
                // case-insensitively and is left unchanged.
                if (!HasExtension(filename, guise, format))
                {
                    filename += ConstructExtension(guise, format, true);
                }

                // A missing file raises FileDoesNotExistException, which the outer catch turns
                // into ERROR_NOT_FOUND before any stream is created.
                if (System.IO.File.Exists(filename))
                {
                    FileStream fs = null;
                    // Argument and path errors become FileBadNameException, and anything else,
                    // such as denied access, becomes FileOpenFailException. ArgumentNullException
                    // derives from ArgumentException, so it has to be caught first.
                    try
                    {
                        fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
                    }
                    catch (ArgumentNullException)
                    {
                        throw new FileBadNameException();
                    }
                    catch (DirectoryNotFoundException)
                    {
                        throw new FileBadNameException();
                    }
                    catch (System.IO.PathTooLongException)
                    {
                        throw new FileBadNameException();
                    }
                    catch (ArgumentException)
                    {
                        throw new FileBadNameException();
                    }
                    catch
                    {
                        throw new FileOpenFailException();
                    }

                    // Skips the header written by CreateXTHeader. It reads lines until one is not
                    // blank. If that line contains the opening marker, it keeps reading lines
                    // until one contains the end marker, which leaves the stream just after the
                    // header. Otherwise the file has no header and the stream is rewound.
                    if ((bool)skiphd)
                    {
                        string resultString = "";
                        const string B = "**ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz**************************";
                        const string E = "**END_OF_HEADER*****************************************************************";

                        // Repeats while the line read so far is blank, so leading empty lines
                        // before the first marker are passed over.
                        while (resultString.Trim() == "")
                        {
                            resultString = "";
                            char c;
                            //read in the whole string until we encounter a line feed
                            while ((c = (char)fs.ReadByte()) != '\n' && resultString.Length <= fs.Length)
                            {
                                resultString += c;
                            }

                            resultString = resultString.Replace("\r", "");
                            //Remove any carriage return for NT files
                        }

                        // B is the first marker line of CreateXTHeader without its trailing
                        // newline.
                        if (resultString.IndexOf(B,0) != -1)
                        {
                            // Also stops at the end of the stream, so a header without an end
                            // marker leaves the position at the end of the file.
                            while (resultString.IndexOf(E,0) == -1 && fs.Position < fs.Length)
                            {
                                resultString = "";
                                char c2;
                                //read in the whole string until we encounter a line feed
                                while ((c2 = (char)fs.ReadByte()) != '\n' && resultString.Length <= fs.Length)
                                {
                                    resultString += c2;
                                }

                                resultString = resultString.Replace("\r", "");
                                //Remove any carriage return for NT files
                            }
                        }
                        else
                        {
                            // The first non-blank line is data rather than a header, so reading
                            // restarts from byte 0.
                            fs.Position = 0;
                        }
                    }

                    bool bBinary = false;
                    // Only format 1 sets the binary flag. The FileStream itself is opened the same
                    // way for both formats.
                    if (format == FORMAT_BINARY)
                    {
                        bBinary = true;
                    }
                    FrustrumFileStream ffStream = new FrustrumFileStream(fs, bBinary, false);
                    // The id is the index of the new entry. It stays valid until CloseFile nulls
                    // that slot, and it can be reused after the whole list has been cleared.
                    m_FileStreams.Add(ffStream);
                    *strid = m_FileStreams.Count - 1;
                }
                else
                {
                    throw new FileDoesNotExistException();
                }
            }
            catch (FileDoesNotExistException)
            {
                out_ifail = ERROR_NOT_FOUND;
            }
            catch (FileBadNameException)
            {
                out_ifail = ERROR_BAD_NAME;
            }
            catch (FileOpenFailException)
            {
                out_ifail = ERROR_OPEN_FAIL;
            }
            catch
            {
                out_ifail = ERROR_OPEN_FAIL;
            }
            return out_ifail;
        }

       /// <summary>
       /// Copies up to *nmax bytes from the current position into the caller's buffer and sets
       /// *nactual. At the end of the stream it reports ERROR_END_OF_FILE and leaves *nactual
       /// unchanged. A null slot or an out-of-range id gives ERROR_READ_FAIL. The guise argument is
       /// not consulted.
       /// </summary>
       unsafe public static void ReadFile(int* guise, int* strid, int* nmax, byte* buffer, int* nactual, int* ifail)
        {
            try
            {
                FrustrumFileStream ffStream;
                if (m_FileStreams[*strid] != null)
                {
                    ffStream = (FrustrumFileStream)m_FileStreams[*strid];
                    int byteCount = 0;

                    if (ffStream.FStream.Length == ffStream.FStream.Position)
                    {
                        throw new FileEndOfFileException();
                    }

                    // Example: with length 1000, position 900 and nmax 256, only 100 bytes remain,
                    // so byteCount is 100; the next call then reports end of file.
                    if ((ffStream.FStream.Length - ffStream.FStream.Position) < *nmax)
                    {
                        byteCount = (int)ffStream.FStream.Length - (int)ffStream.FStream.Position;
                    }
                    else
                    {
                        byteCount = *nmax;
                    }
                    // The data goes through a managed array, and only as many bytes as Read
                    // actually returned are copied into the unmanaged buffer.
                    byte[] readBytes = new byte[byteCount];

                    *nactual = ffStream.FStream.Read(readBytes, 0, byteCount) ;
                    for (int c = 0; c < *nactual; c++)
                    {
                        buffer[c] = readBytes[c];
                    }
                    *ifail = 0;
                
                }
                else
                {
                    *ifail = ERROR_READ_FAIL;
                }
            }
            catch (FileEndOfFileException)
            {
                *ifail = ERROR_END_OF_FILE;
            }
            catch 
            {
                *ifail = ERROR_READ_FAIL;
            }
        }

       /// <summary>
       /// Mirrors OpenReadFile for writing. It widens the name, copies the part-2 header bytes,
       /// pins both arrays and calls OpenWriteUnicodeFile. An exception here becomes
       /// ERROR_WRITE_FAIL.
       /// </summary>
       unsafe public static void OpenWriteFile(int* guise, int* format, byte* name, int* namlen, byte* pd2hdr, int* pd2len, int* strid, int* ifail)
        {
            try
            {
                UCHAR_t[] unicodeName = new UCHAR_t[*namlen + 1];

                for (int c = 0; c < *namlen; c++)
                {
                    unicodeName[c] = new UCHAR_t(name[c]);

                }

                // The array is one element longer than pd2len and new arrays are zero-filled, so
                // the callee, which reads until a zero byte, stops after pd2len bytes. A zero
                // inside those bytes ends the text earlier.
                byte[] part2Header = new byte[*pd2len + 1];
                for (int c = 0; c < *pd2len; c++)
                {
                    part2Header[c] = pd2hdr[c];
                }

                fixed (UCHAR_t* unicodeNamePtr = unicodeName)
                fixed (byte* part2HeaderPtr = part2Header)
                {
                    *ifail = (int)OpenWriteUnicodeFile(*guise, *format, unicodeNamePtr, part2HeaderPtr, strid);
                }
              
            }
            catch
            {
                *ifail = ERROR_WRITE_FAIL;
            }
        }

       /// <summary>
       /// Creates a new file, writes its header and registers the stream, returning 0 or an error
       /// code. An existing file gives ERROR_ALREADY_EXISTS, a bad name gives ERROR_BAD_NAME, and
       /// any other failure gives ERROR_WRITE_FAIL. Name normalisation matches the read path, so a
       /// name written here opens again with the same guise and format.
       /// </summary>
       unsafe public static int OpenWriteUnicodeFile(int guise, int format, UCHAR_t *name, byte* pd2hdr, int* strid)
        {
            int out_ifail = 0;
            try
            {
                //'name' is now in Unicode format

                string filename = "";
            
                for (int c = 0; name[c].Value != 0; c++)
                {
                    filename += (char)name[c].Value;
                }


                string part2text = "";
                // The part-2 text is zero-terminated and converted one char per byte.
                for (int c = 0; pd2hdr[c] != 0; c++)
                {
                    part2text += (char)pd2hdr[c];
                }

                if (guise == 6)
                {
                    filename = filename.ToLower();
                    filename = GetSchemaDirectory() + filename;
                }

                if (!HasExtension(filename, guise, format))
                {

                    filename += ConstructExtension(guise, format, true);
                }

                // Existing files are refused rather than overwritten. CreateNew also throws if the
                // file appears between this check and the open, and the generic catch turns that
                // into a write failure.
                if (System.IO.File.Exists(filename))
                {
                    throw new FileAlreadyExistsException();
                }
                else
                {
                  
                    FileStream fs = null;
                    try
                    {
                        // The FileStream(string, FileMode) constructor opens with read/write
                        // access, so these streams report CanWrite, and AbortFrustrum relies on
                        // that to delete them.
                        fs = new FileStream(filename, FileMode.CreateNew);
                    }
                    catch (ArgumentNullException)
                    {
                        throw new FileBadNameException();
                    }
                    catch (DirectoryNotFoundException)
                    {
                        throw new FileBadNameException();
                    }
                    catch (System.IO.PathTooLongException)
                    {
                        throw new FileBadNameException();
                    }
                    catch (ArgumentException)
                    {
                        throw new FileBadNameException();
                    }
                    catch
                    {
                        throw new FileWriteFailException();
                    }
                    string xtHeader = "";
                    // Debug reports begin with only an XML declaration; every other guise gets the
                    // text header with its format, guise, file name and part-2 text.
                    if (guise == GUISE_DEBUG_REPORT)
                    {
                        xtHeader = CreateXMLHeader();
                    }
                    else
                    {
                        xtHeader = CreateXTHeader(filename, format, guise, part2text);
                    }
                    // A StreamWriter built on a stream writes UTF-8 without a byte order mark. The
                    // flush pushes the header into fs, so the caller's writes land after it. The
                    // writer is not disposed because disposing it would also close fs.
                    System.IO.StreamWriter streamwriter = new StreamWriter(fs);
                    
                    streamwriter.Write(xtHeader);
                    streamwriter.Flush();
                    bool bBinary = false;
                    if (format == FORMAT_BINARY)
                    {
                        bBinary = true;
                    }
                    // Registered exactly like read streams, so ReadFile, WriteFile and CloseFile
                    // accept either kind of id.
                    FrustrumFileStream ffStream = new FrustrumFileStream(fs, bBinary, false);
                    m_FileStreams.Add(ffStream);
                    *strid = m_FileStreams.Count - 1;
                }
            }
            catch (FileAlreadyExistsException)
            {
                out_ifail = ERROR_ALREADY_EXISTS;
            }
            catch (FileBadNameException)
            {
                out_ifail = ERROR_BAD_NAME;
            }
            catch (FileWriteFailException)
            {
                out_ifail = ERROR_WRITE_FAIL;
            }
            catch
            {
                out_ifail = ERROR_WRITE_FAIL;
            }
            return out_ifail;
        }

       /// <summary>
       /// Copies *nchars bytes from the caller's buffer and writes them at the stream's current
       /// position, which for a new file is just after the header. A null slot, an out-of-range id
       /// or a stream opened read-only all end as ERROR_WRITE_FAIL. A count of 0 writes nothing and
       /// succeeds.
       /// </summary>
       unsafe public static void WriteFile(int* guise, int* strid, int* nchars, byte* buffer, int* ifail)
        {
            try
            {
                FrustrumFileStream ffStream;
                if (m_FileStreams[*strid] != null)
                {
                    ffStream = (FrustrumFileStream)m_FileStreams[*strid];

                    byte[] writeBytes = new byte[*nchars];
                    for (int c = 0; c < *nchars; c++)
                    {
                        writeBytes[c] = buffer[c];
                    }
                    
                    ffStream.FStream.Write(writeBytes, 0, writeBytes.Length);

                    *ifail = 0;
                
                }
                else
                {
                    *ifail = ERROR_WRITE_FAIL;
                }

            }
            catch 
            {
                
                *ifail = ERROR_WRITE_FAIL;
            }
        }

       /// <summary>
       /// Chooses between closing and closing with deletion. A FileCloseException from the private
       /// overload becomes ERROR_CLOSE_FAIL.
       /// </summary>
       unsafe public static void CloseFile(int* guise, int* strid, int* action, int* ifail)
        {
            try
            {
                if (*action == ACTION_DELETE)
                {
                    CloseFile(*strid, true);

                }
                else
                {
                    CloseFile(*strid, false);

                }

                *ifail = 0;
            }
            catch
            {
                *ifail = ERROR_CLOSE_FAIL;
            }

        }

        /// <summary>
        /// Flushes and closes the stream, deletes the file if asked to, and nulls the slot. When no
        /// open streams remain it clears the list, so ids start at 0 again. A slot that is already
        /// null is left alone. An out-of-range id throws, and the exception is wrapped in
        /// FileCloseException.
        /// </summary>
        private static void CloseFile(int fileID, bool deleteFile)
        {
            try
            {
                FrustrumFileStream ffStream;
                if (m_FileStreams[fileID] != null)
                {
                 
                    ffStream = ((FrustrumFileStream)m_FileStreams[fileID]);
                    ffStream.FStream.Flush();
                    ffStream.FStream.Close();

                    if (deleteFile)
                    {
                        // Name stays readable after Close. Deleting only after the stream is
                        // closed means the file handle has already been released.
                        System.IO.File.Delete(ffStream.FStream.Name);
                    }
                    m_FileStreams[fileID] = null;
                    // Example: for [null, B], closing B leaves no open entries, so the list is
                    // emptied and the next open returns id 0.
                    if (OpenFileStreamCount() == 0)
                    {
                        m_FileStreams.Clear();
                    }
                }
                
            }
            catch (Exception ex)
            {
                throw new FileCloseException(Resource.CouldNotCloseFile, Resource.CouldNotCloseFileDebug, ex);
            }
        }

        /// <summary>
        /// Closes every slot in turn and deletes a file only when deletion was requested and the
        /// stream can write. CanWrite is evaluated before CloseFile runs, because a closed stream
        /// reports false.
        /// </summary>
        private static void CloseAllOpenFiles(bool deleteFiles)
        {
            try
            {
                // Count is read again on each pass. When a close leaves no open streams, CloseFile
                // clears the list and the loop ends there.
                for (int c = 0; c < m_FileStreams.Count; c++)
                {
                   //Will not close any that are already closed
                    CloseFile(c, deleteFiles && m_FileStreams[c] != null && ((FrustrumFileStream)m_FileStreams[c]).FStream.CanWrite);
                }
            }
            catch (Exception ex)
            {
                throw new FileCloseException(Resource.CouldNotCloseFile, Resource.CouldNotCloseFileDebug, ex);
            }
        }

        /// <summary>
        /// Builds the newline-separated text header. It has two marker lines, then a PART1 block of
        /// key=value entries that are fixed except for FORMAT, GUISE, KEY and FILE. Then come a
        /// PART2 block holding the caller's text, an empty PART3 and an end marker. Example: with
        /// "a.snp_txt", format 2 and guise 2, the header includes "FORMAT=text;", "GUISE=snapshot;"
        /// and "KEY=a.snp_txt;".
        /// </summary>
        private static string CreateXTHeader(string filename, int format, int guise, string part2text)
        {
            try
            {

                string headerString = "";
                const string B = "**ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz**************************\n";
                const string E = "**SELRALIA !\"#$%&'()*+,-./:;<=>?@[\\]^_`{|}~0123456789**************************\n";
                headerString += B;
                headerString += E;
                headerString += "**PART1;\n";
                headerString += "MC=unknown;\n";
                headerString += "MC_MODEL=unknown;\n";
                headerString += "MC_ID=unknown;\n";
                headerString += "OS=unknown;\n";
                headerString += "OS_RELEASE=unknown;\n";
                headerString += "FRU=sdl_selralia_customer_support;\n";
                headerString += "APPL=.Net Example Application;\n";
                headerString += "SITE=unknown;\n";
                headerString += "USER=unknown;\n";
                headerString += "FORMAT=" + FormatToString(format) + ";\n";
                headerString += "GUISE=" + GuiseToString(guise) + ";\n";
                headerString += "KEY=" + filename + ";\n";
                headerString += "FILE=" + filename + ";\n";
                headerString += "DATE=unknown;\n";
                headerString += "**PART2;\n";
                // The caller's text is written unchanged followed by a newline, so empty text
                // gives an empty line.
                headerString += part2text + "\n";
                headerString += "**PART3;\n";
                // OpenReadUnicodeFile searches for this line to find where the data starts, so the
                // two have to stay identical.
                headerString += "**END_OF_HEADER*****************************************************************\n";
                return headerString;
            }
            catch (Exception ex)
            {
                throw new FrustrumException(Resource.CouldNotBuildHeaderString, Resource.CouldNotBuildHeaderStringDebug, ex);
            }
        }

        /// <summary>
        /// Returns just the XML declaration with no trailing newline, so data written afterwards
        /// follows it directly.
        /// </summary>
        private static string CreateXMLHeader()
        {
            try
            {
                string headerString = "";
                headerString += "<?xml version=\"1.0\" ?>";
                return headerString;
            }
            catch (Exception ex)
            {
                throw new FrustrumException(Resource.CouldNotBuildHeaderString, Resource.CouldNotBuildHeaderStringDebug, ex);
            }
        }

        /// <summary>
        /// An unrecognised format gives an empty string, which produces "FORMAT=;" in the header.
        /// </summary>
        private static string FormatToString(int format)
        {
            try
            {
                string result = "";
                switch (format)
                {
                    case FORMAT_BINARY:
                        result = "binary";
                        break;
                    case FORMAT_TEXT:
                        result = "text";
                        break;
            
                }

                return result;
            }
            catch (Exception ex)
            {
                throw new FrustrumException(Resource.CouldNotConvertFormatToString, Resource.CouldNotConvertFormatToStringDebug, ex);
            }
        }

        /// <summary>
        /// Gets the guise.
        /// </summary>
        /// <param name="guise">The guise.</param>
        /// <returns></returns>
        /// <exception cref="PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession.Exceptions.FrustrumException"></exception>
        private static string GuiseToString(int guise)
        {
            try
            {
                string result = "";
                // An unrecognised guise gives an empty string. The value for guise 5 contains a
                // space, unlike the others.
                switch (guise)
                {
                    case GUISE_ROLLBACK:
                        result = "rollback";
                        break;
                    case GUISE_SNAPSHOT:
                        result = "snapshot";
                        break;
                    case GUISE_JOURNAL:
                        result = "journal";
                        break;
                    case GUISE_TRANSMIT:
                        result = "transmit";
                        break;
                    case GUISE_SCHEMA:
                        result = "schema";
                        break;

                    case GUISE_LICENCE:
                        result = "licence";
                        break;

                    case GUISE_TRANSMIT_PARTITION:
                        result = "transmit_partition";
                        break;

                    case GUISE_TRANSMIT_DELTAS:
                        result = "transmit_deltas";
                        break;
                    case GUISE_DEBUG_REPORT:
                        result = "debug_report";
                        break;
                    case GUISE_ROMULUS_TRANSMIT:
                        result = "romulus transmit";
                        break;
                
                }

                return result;
            }
            catch (Exception ex)
            {
                throw new FrustrumException(Resource.CouldNotConvertGuiseToString, Resource.CouldNotConvertGuiseToStringDebug, ex);
            }
        }

        /// <summary>
        /// Determines whether the specified file has the correct extension.
        /// </summary>
        /// <param name="filename">Name of the file.</param>
        /// <param name="guise">The guise.</param>
        /// <param name="format">The format.</param>
        /// <returns>
        ///   <c>true</c> if the specified file has extension; otherwise, <c>false</c>.
        /// </returns>
        private static bool HasExtension(string filename, int guise, int format)
        {
            try
            {
                // The name is lowercased and checked against both the long and the short form, and
                // either one counts. Example: guise 3 and format 2 give ".jnl_txt" and ".j_t", so
                // "x.J_T" counts as having its extension.
                bool result = false;
                filename = filename.ToLower();
                string longExtension = ConstructExtension(guise, format, true);
                string shortExtension = ConstructExtension(guise, format, false);

                // The last occurrence must sit at the very end of the name. For "a.snp_bin.bak"
                // the extension is found earlier in the name, so it does not count.
                int extensionIndex = filename.LastIndexOf(longExtension, filename.Length);
                if (extensionIndex != -1)
                {
                    if (extensionIndex == (filename.Length - longExtension.Length))
                    {
                        result = true;
                    }
                }

                extensionIndex = filename.LastIndexOf(shortExtension, filename.Length);
                if (extensionIndex != -1)
                {
                    if (extensionIndex == (filename.Length - shortExtension.Length))
                    {
                        result = true;
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                throw new FrustrumException(Resource.CouldNotDetermineExtension, Resource.CouldNotDetermineExtensionDebug, ex);
            }
        }

        private static string ConstructExtension(int guise, int format, bool useLongExtension)
        {
            try
            {
                // The first switch chooses the guise part and the second adds the format suffix.
                // Example: guise 4 and format 1 give ".xmt_bin" in long form and ".x_b" in short
                // form. Licence uses ".L" for both lengths, rollback has no guise part and gets
                // only "_bin" or "_txt", and an unknown format adds nothing.
                string result = "";
                switch (guise)
                {
                    case GUISE_SNAPSHOT:

                        if (useLongExtension)
                        {
                            result += ".SNP";
                        }
                        else
                        {
                            result += ".N";
                        }
                        break;
                    case GUISE_JOURNAL:

                        if (useLongExtension)
                        {
                            result += ".JNL";
                        }
                        else
                        {
                            result += ".J";
                        }
                        break;
                    case GUISE_TRANSMIT:

                        if (useLongExtension)
                        {
                            result += ".XMT";
                        }
                        else
                        {
                            result += ".X";
                        }
                        break;
                    case GUISE_SCHEMA:

                        if (useLongExtension)
                        {
                            result += ".SCH";
                        }
                        else
                        {
                            result += ".S";
                        }
                        break;
                    case GUISE_TRANSMIT_PARTITION:

                        if (useLongExtension)
                        {
                            result += ".XMP";
                        }
                        else
                        {
                            result += ".P";
                        }
                        break;
                    case GUISE_TRANSMIT_DELTAS:

                        if (useLongExtension)
                        {
                            result += ".XMD";
                        }
                        else
                        {
                            result += ".D";
                        }
                        break;

                    case GUISE_LICENCE:

                        result += ".L";

                        break;
                    case GUISE_ROMULUS_TRANSMIT:

                        result += ".XMT";

                        break;
                    case GUISE_DEBUG_REPORT:

                        result += ".XML";

                        break;
                }

                // Debug reports and guise 5 take no format suffix, so their long and short
                // extensions are ".xml" and ".xmt".
                switch (guise)
                {
                    case GUISE_DEBUG_REPORT:
                        break;
                    case GUISE_ROMULUS_TRANSMIT:
                        break;
                    default:
                switch (format)
                {
                    case FORMAT_BINARY:
                        if (useLongExtension)
                        {
                            result += "_BIN";
                        }
                        else
                        {
                            result += "_B";
                        }

                        break;
                    case FORMAT_TEXT:
                        if (useLongExtension)
                        {
                            result += "_TXT";
                        }
                        else
                        {
                            result += "_T";
                        }

                        break;
                        }
                        break;
                }

                // The extension is lowercased so that HasExtension can compare it with the
                // lowercased name. An appended extension is always lowercase.
                result = result.ToLower();
                return result;
            }
            catch (Exception ex)
            {
                throw new FrustrumException(Resource.CouldNotConstructFilenameExtension, Resource.CouldNotConstructFilenameExtensionDebug, ex);
            }
        }

        private static string GetSchemaDirectory()
        {
            try
            {
                // A new settings object is created on every call. A failure is wrapped in
                // FrustrumException, which the open methods report as an open or write failure.
                GlobalApplicationSettings globalAppSettings = new GlobalApplicationSettings();
                string schemeDirectory = globalAppSettings.GetStringSetting("SchemaDirectory");

                return schemeDirectory;
            }
            catch (Exception ex)
            {
                throw new FrustrumException(Resource.CouldNotGetSchemaDirectory, Resource.CouldNotGetSchemaDirectoryDebug, ex);
            }
        }

        /// <summary>
        /// Gets the count of open file streams.
        /// </summary>
        /// <returns></returns>
        /// <exception>
        ///   <cref>PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession.Exceptions.FrustrumException</cref>
        /// </exception>
        private static int OpenFileStreamCount()
        {
            try
            {
                // Counts the slots that are not null by scanning the whole list. CloseFile calls
                // it after each close to decide whether the list can be cleared.
                int result = 0;
                for (int c = 0; c < m_FileStreams.Count; c++)
                {
                    if (m_FileStreams[c] != null)
                    {
                        result++;
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw new FrustrumException(Resource.CouldNotGetOpenFilestreamCount, Resource.CouldNotGetOpenFilestreamCountDebug, ex);
            }
        }

        /// <summary>
        /// Gets the current allocated memory bytes counter.
        /// </summary>
        /// <value>The current allocated memory.</value>
        public static int CurrentAllocatedMemory
        {
            get
            {
                // Covers only GetMemory and ReturnMemory; PK allocations are counted separately.
                return m_CurrentAllocatedMemory;
            }
        }

        /// <summary>
        /// Gets the current allocated pk memory bytes counter.
        /// </summary>
        /// <value>The current allocated memory.</value>
        public static int CurrentAllocatedPKMemory
        {
            get
            {
                return m_CurrentAllocatedPKMemory;
            }
        }

        /// <summary>
        /// Gets the maximum memory allocated bytes counter.
        /// </summary>
        /// <value>The maximum allocated memory.</value>
        public static int MaximumAllocatedMemory
        {
            get
            {
                // The peak falls back to 0 only through ClearMemoryCounters.
                return m_MaximumAllocatedMemory;
            }
        }

        /// <summary>
        /// Gets the maximum pk memory allocated bytes counter.
        /// </summary>
        /// <value>The maximum allocated memory.</value>
        public static int MaximumAllocatedPKMemory
        {
            get
            {
                return m_MaximumAllocatedPKMemory;
            }
        }
    }

}
