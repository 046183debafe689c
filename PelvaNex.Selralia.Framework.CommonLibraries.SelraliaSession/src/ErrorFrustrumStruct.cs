/*
 * Wraps a single ERROR.handler_f_t delegate; the bool constructor ignores its argument and sets
 * the handler to null.
 */
using PelvaNex.Selralia.PK_.Unsafe;

namespace PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession
{
    public struct ErrorFrustrumStruct
    {
        public ERROR.handler_f_t ErrorHandler;        

        public ErrorFrustrumStruct(bool dummy)
        {
            ErrorHandler = null;            
        }

        public ErrorFrustrumStruct(ERROR.handler_f_t handler)
        {
            ErrorHandler = handler;            
        }
    }
}
