using PelvaNex.Selralia.PK_.Unsafe;

namespace PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession
{
    /// <summary>
    /// Frustrum delegate struct to hold the frustrum delegates
    /// </summary>
    public struct FrustrumStruct
    {
        /// <summary>
        /// FSTART frustrum delegate
        /// </summary>
        public FSTART.f_t StartFrustrum;

        /// <summary>
        /// FSTOP frustrum delegate
        /// </summary>
        public FSTOP.f_t StopFrustrum;

        /// <summary>
        /// FABORT frustrum delegate
        /// </summary>
        public FABORT.f_t AbortFrustrum;

        /// <summary>
        /// FMALLO frustrum delegate
        /// </summary>
        public FMALLO.f_t GetMemory;

        /// <summary>
        /// FMFREE frustrum delegate
        /// </summary>
        public FMFREE.f_t ReturnMemory;

        /// <summary>
        /// getmem delegate
        /// </summary>
        public MEMORY.alloc_f_t GetPKMemory;

        /// <summary>
        /// returnpkmem delegate
        /// </summary>
        public MEMORY.free_f_t ReturnPKMemory;

        /// <summary>
        /// FFOPRD frustrum delegate
        /// </summary>
        public FFOPRD.f_t OpenReadFile;

        /// <summary>
        /// UCOPRD frustrum delegate
        /// </summary>
        public UCOPRD.f_t OpenReadUnicodeFile;

        /// <summary>
        /// FFREAD frustrum delegate
        /// </summary>
        public FFREAD.f_t ReadFile;

        /// <summary>
        /// FFOPWR frustrum delegate
        /// </summary>
        public FFOPWR.f_t OpenWriteFile;

        /// <summary>
        /// UCOPWR frustrum delegate/
        /// </summary>
        public UCOPWR.f_t OpenWriteUnicodeFile;

        /// <summary>
        /// FFWRIT frustrum delegate
        /// </summary>
        public FFWRIT.f_t WriteFile;

        /// <summary>
        /// FFCLOS frustrum delegate
        /// </summary>
        public FFCLOS.f_t CloseFile;

        /// <summary>
        /// initializes FrustrumStruct struct
        /// </summary>
        /// <param name="dummy">dummy variable</param>
        public FrustrumStruct(bool dummy)
        {
            // A struct cannot declare its own parameterless constructor in this language version,
            // so the unused bool only exists to give this overload a distinct signature. Each
            // field is set to null here, which is also what default(FrustrumStruct) would give.
            // Any callback that is left null stays unregistered.
            StartFrustrum = null;
            StopFrustrum = null;
            AbortFrustrum = null;
            GetMemory = null;
            ReturnMemory = null;
            GetPKMemory = null;
            ReturnPKMemory = null;
            OpenReadFile = null;
            OpenReadUnicodeFile = null;
            ReadFile = null;
            OpenWriteFile = null;
            OpenWriteUnicodeFile = null;
            WriteFile = null;
            CloseFile = null;
        }

        /// <summary>
        /// initializes the FrustrumStruct with specified delegates
        /// </summary>
        /// <param name="start">FSTART delegate</param>
        /// <param name="stop">FSTOP delegate</param>
        /// <param name="abort">FABORT delegate</param>
        /// <param name="getMem">FMALLO delegate</param>
        /// <param name="returnMem">FMFREE delegate</param>
        /// <param name="getPKMem">MEMORY.alloc_f_t delegate</param>
        /// <param name="returnPKMem">MEMORY.free_f_t delegate</param>
        /// <param name="openRead">FFOPRD delegate</param>
        /// <param name="openReadUnicode">UCOPRD delegate</param>
        /// <param name="read">FFREAD delegate</param>
        /// <param name="openWrite">FFOPWR delegate</param>
        /// <param name="openWriteUnicode">UCOPWR delegate</param>
        /// <param name="write">FFWRIT delegate</param>
        /// <param name="close">FFCLOS delegate</param>
        public FrustrumStruct(FSTART.f_t start, FSTOP.f_t stop, FABORT.f_t abort, FMALLO.f_t getMem, FMFREE.f_t returnMem, MEMORY.alloc_f_t getPKMem, MEMORY.free_f_t returnPKMem, FFOPRD.f_t openRead, UCOPRD.f_t openReadUnicode, FFREAD.f_t read, FFOPWR.f_t openWrite, UCOPWR.f_t openWriteUnicode, FFWRIT.f_t write, FFCLOS.f_t close)
        {
            // Each delegate is stored by reference exactly as it was passed in, and null is
            // accepted without any check. If a delegate is handed to native code, it has to stay
            // reachable for as long as the native side may call it, or the garbage collector can
            // reclaim it. Because this is a struct, copying it copies these references, and all
            // the copies point at the same delegates.
            StartFrustrum = start;
            StopFrustrum = stop;
            AbortFrustrum = abort;
            // There are two memory pairs. GetMemory with ReturnMemory is the FMALLO and FMFREE
            // pair, and GetPKMemory with ReturnPKMemory is the MEMORY alloc and free pair. Memory
            // taken through one pair should be given back through the same pair.
            GetMemory = getMem;
            ReturnMemory = returnMem;
            GetPKMemory = getPKMem;
            ReturnPKMemory = returnPKMem;
            // The plain and Unicode open callbacks for read and for write are separate fields.
            // ReadFile, WriteFile and CloseFile are shared between the plain and Unicode open
            // paths.
            OpenReadFile = openRead;
            OpenReadUnicodeFile = openReadUnicode;
            ReadFile = read;
            OpenWriteFile = openWrite;
            OpenWriteUnicodeFile = openWriteUnicode;
            WriteFile = write;
            CloseFile = close;
        }
    }

    /// <summary>
    /// GO Frustrum delegate struct to hold the go frustrum delegates
    /// </summary>
    public struct GOFrustrumStruct
    {
        /// <summary>
        /// GOOPSG frustrum delegate
        /// </summary>
        public GOOPSG.f_t OpenGOSegment;

        /// <summary>
        /// GOCLSG frustrum delegate
        /// </summary>
        public GOCLSG.f_t CloseGOSegment;

        /// <summary>
        /// GOSGMT frustrum delegate
        /// </summary>
        public GOSGMT.f_t GOSegment;

        /// <summary>
        /// initializes the GOFrustrumStruct with dummu content
        /// </summary>
        /// <param name="dummy">dummy variable</param>
        public GOFrustrumStruct(bool dummy)
        {
            // The bool exists only to make this overload distinct, just as it does in
            // FrustrumStruct. All three graphics output callbacks start out null, meaning
            // unregistered.
            OpenGOSegment = null;
            CloseGOSegment = null;
            GOSegment = null;
        }

        /// <summary>
        /// initailizes the GOFrustrumStruct with specified delegates
        /// </summary>
        /// <param name="openGO">GOOPSG delegate</param>
        /// <param name="closeGO">GOCLSG delegate</param>
        /// <param name="segment">GOSGMT delegate</param>
        public GOFrustrumStruct(GOOPSG.f_t openGO, GOCLSG.f_t closeGO, GOSGMT.f_t segment)
        {
            // The open, segment and close callbacks are stored as given, with no null check.
            // Leaving the open or close callback null while setting the segment callback is not
            // rejected here.
            OpenGOSegment = openGO;
            CloseGOSegment = closeGO;
            GOSegment = segment;
        }
    }
}
