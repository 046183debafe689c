/*
 * Bundles six DELTA function delegates into one value: open for read, read, open for write, write,
 * close and delete. The bool constructor ignores its argument and leaves every delegate null,
 * while the six-argument constructor stores each delegate exactly as given.
 */
using PelvaNex.Selralia.PK_.Unsafe;

namespace PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession
{
    public struct DeltaFrustrumStruct
    {
        public DELTA.open_for_read_f_t OpenReadDelta;
        public DELTA.read_f_t ReadDelta;
        public DELTA.open_for_write_f_t OpenWriteDelta;
        public DELTA.write_f_t WriteDelta;
        public DELTA.close_f_t CloseDelta;
        public DELTA.delete_f_t DeleteDelta;

        /// <summary>
        /// The argument is never read; this constructor only provides a way to build the struct
        /// with all six fields explicitly null.
        /// </summary>
        public DeltaFrustrumStruct(bool dummy)
        {
            OpenReadDelta = null;
            ReadDelta = null;
            OpenWriteDelta = null;
            WriteDelta = null;
            CloseDelta = null;
            DeleteDelta = null;            
        }

        public DeltaFrustrumStruct(
        DELTA.open_for_read_f_t openRead,
        DELTA.read_f_t read,
        DELTA.open_for_write_f_t openWrite,
        DELTA.write_f_t write,
        DELTA.close_f_t close,
        DELTA.delete_f_t delete)
        {
            OpenReadDelta = openRead;
            ReadDelta = read;
            OpenWriteDelta = openWrite;
            WriteDelta = write;
            CloseDelta = close;
            DeleteDelta = delete;            
        }
    }
}
