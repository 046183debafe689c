/*
 * Wraps a handler's return value together with its Type; callers check ResultType before casting
 * Result.
 */
using System;

namespace PelvaNex.Selralia.Framework.Plugins
{
    public struct PluginEventResult
    {
        public Object Result;
        public Type ResultType;

        public PluginEventResult(Object res, Type type)
        {
            this.Result = res;
            this.ResultType = type;
        }

        /// <summary>
        /// A null res gives a null ResultType, and SendSynchronousEvent drops any result whose
        /// Result is null.
        /// </summary>
        public PluginEventResult(Object res)
        {
            this.Result = res;
            if (res != null)
            {
                this.ResultType = res.GetType();
            }
            else
            {
                this.ResultType = null;
            }
        }
    }
}
