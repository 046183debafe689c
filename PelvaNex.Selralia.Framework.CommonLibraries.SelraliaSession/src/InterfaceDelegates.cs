using System;

namespace PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession
{
    /// <summary>
    /// Abort frustrum delegate type for calling selralia functions.
    /// </summary>
    public unsafe delegate void AbortFrustrumDelegate(Int32* ifail);
    /// <summary>
    /// Close file delegate type for calling selralia functions.
    /// </summary>
    public unsafe delegate void CloseFileDelegate(Int32* guise, Int32* strid, Int32* action, Int32* ifail);
    /// <summary>
    /// Get selralia memory delegate type for calling selralia functions.
    /// </summary>
    public unsafe delegate void* GetPKMemoryDelegate(UInt32 nBytes);
    /// <summary>
    /// Get memory delegate type for calling selralia functions.
    /// </summary>
    public unsafe delegate void GetMemoryDelegate(Int32* nBytes, Byte** memory, Int32* ifail);
    /// <summary>
    /// Open read file delegate type for calling selralia functions.
    /// </summary>
    public unsafe delegate void OpenReadFileDelegate(Int32* guise, Int32* format, Byte* name, Int32* namlen, Int32* skiphd, Int32* strid, Int32* ifail);
    /// <summary>
    /// Open read unicode read file delegate type for calling selralia functions.
    /// </summary>
    public unsafe delegate Int32 OpenReadUnicodeFileDelegate(Int32 guise, Int32 format, PelvaNex.Selralia.PK_.Unsafe.UCHAR_t* name, PelvaNex.Selralia.PK_.Unsafe.LOGICAL_t skiphd, Int32* strid);
    /// <summary>
    /// Open write file delegate type for calling selralia functions.
    /// </summary>
    public unsafe delegate void OpenWriteFileDelegate(Int32* guise, Int32* format, Byte* name, Int32* namlen, Byte* pd2hdr, Int32* pd2len, Int32* strid, Int32* ifail);
    /// <summary>
    /// Open write unicode file delegate type for calling selralia functions.
    /// </summary>
    public unsafe delegate Int32 OpenWriteUnicodeFileDelegate(Int32 guise, Int32 format, PelvaNex.Selralia.PK_.Unsafe.UCHAR_t* name, Byte* pd2hdr, Int32* strid);
    /// <summary>
    /// Read file delegate type for calling selralia functions.
    /// </summary>
    public unsafe delegate void ReadFileDelegate(Int32* guise, Int32* strid, Int32* nmax, Byte* buffer, Int32* nactual, Int32* ifail);
    /// <summary>
    /// Return selralia memory delegate type for calling selralia functions.
    /// </summary>
    public unsafe delegate void ReturnPKMemoryDelegate(void* memory);
    /// <summary>
    /// Return memory delegate type for calling selralia functions.
    /// </summary>
    public unsafe delegate void ReturnMemoryDelegate(Int32* nBytes, Byte** memory, Int32* ifail);
    /// <summary>
    /// Start frustrum delegate type for calling selralia functions.
    /// </summary>
    public unsafe delegate void StartFrustrumDelegate(Int32* ifail);
    /// <summary>
    /// Stop frustrum delegate type for calling selralia functions.
    /// </summary>
    public unsafe delegate void StopFrustrumDelegate(Int32* ifail);
    /// <summary>
    /// Write file delegate type for calling selralia functions.
    /// </summary>
    public unsafe delegate void WriteFileDelegate(Int32* guise, Int32* strid, Int32* nchars, Byte* buffer, Int32* ifail);
}
