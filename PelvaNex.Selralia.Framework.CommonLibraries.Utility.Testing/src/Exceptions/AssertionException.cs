/*
 * Used by the Assert checks to report failures. Each constructor records one stack frame, so a
 * failure points at the method that raised it and not at exception code.
 */
using System;
using System.Diagnostics;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing.Exceptions
{
    public class AssertionException : Exception
    {
        public AssertionException(string message)
            : base(message)
        {
            SetAssertionStack();
        }

        public AssertionException(string message, Exception innerException)
            : base(message, innerException)
        {
            SetAssertionStack();
        }

        private StackFrame m_AssertionStack = null;
        public StackFrame AssertionStack
        {
            get
            {
                return this.m_AssertionStack;
            }
            set
            {
                this.m_AssertionStack = value;
            }
        }
        /// <summary>
        /// Starts at frame 0 (this method) and moves outward past every frame whose method is
        /// declared by an Exception subclass. It stops at the first outside caller, such as an
        /// Assert method, and asks for file and line data.
        /// </summary>
        private void SetAssertionStack()
        {
            try
            {
                int i = 0;
                AssertionStack = new StackFrame(i, true);
                while (AssertionStack.GetMethod().DeclaringType.IsSubclassOf(typeof(Exception)))
                {
                    i++;
                    AssertionStack = new StackFrame(i, true);
                }
            }
            catch
            {
                // Any failure during the walk records frame 0 instead.
                AssertionStack = new StackFrame(0, true);
            }
        }
    }
}
