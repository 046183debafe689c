using System;
using System.Windows.Forms;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing;
using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Framework
{
    /// <summary>
    /// It is not bad programming practice to have a class followed up with a 
    /// header that considers the directory and class name. This allows
    /// documentation auto-generator tools to easily parse the source code
    /// for documentation.
    /// </summary>
    [UnitTest]
    public class ExceptionManager
    {
        /// <summary>
        /// Selects whether to show end users exceptions messages or
        /// more detailed debug messages from the exceptions. This
        /// setting should only be used for debugging purposes.
        /// </summary>
        private static bool m_UseDetailedDebugMessages;

        /// <summary>
        /// Raises an exception and terminates the application.
        /// </summary>
        /// <param name="ex">
        /// The exceptions to be raised.
        /// </param>
        public static void Raise(FrameworkException ex)
        {
            // Every path through this method ends the process with exit code 1. The only question
            // is whether the user sees the dialog or the fallback box first.
            try
            {
                // RaiseAndRecover blocks until the user closes the dialog, so the forced exit on
                // the next line only runs after the message has been dismissed.
                ExceptionManager.RaiseAndRecover(ex);
                ExceptionManager.Exit(true, 1);
            }
            catch
            {
                // Fallback used throughout this class when raising fails: a plain message box with
                // text from resources, then a forced exit with code 1.
                MessageBox.Show(Properties.Resources.CannotRaiseException, Properties.Resources.CannotRaiseExceptionMessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionManager.Exit(true, 1);
            }
        }

        /// <summary>
        /// Raises an exception and terminates the application.
        /// </summary>
        /// <param name="ex">
        /// The exceptions to be raised.
        /// </param>
        public static void Raise(Exception ex)
        {
            try
            {
                // Only the message is carried over. The original exception is not attached as an
                // inner exception, so its type and stack trace do not reach the dialog. A null ex
                // throws here and lands in the fallback below.
                FrameworkException fEx = new FrameworkException(ex.Message);
                ExceptionManager.Raise(fEx);
            }
            catch
            {
                MessageBox.Show(Properties.Resources.CannotRaiseException, Properties.Resources.CannotRaiseExceptionMessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionManager.Exit(true, 1);
            }
        }

        /// <summary>
        /// Raises an exception and gives the calling application
        /// the opportunity to recover.
        /// </summary>
        /// <param name="ex">
        /// The exceptions to be raised.
        /// </param>
        public static void RaiseAndRecover(FrameworkException ex)
        {
            try
            {
                // If building the dialog fails, its constructor throws ExceptionManagerException,
                // and the catch below turns that into a forced exit. So even this overload can end
                // the process.
                ExceptionDialog dialog = new ExceptionDialog(ex);
                // ShowDialog blocks until OKBtn closes the form; only then does control return to
                // the caller.
                dialog.ShowDialog();
            }
            catch
            {
                MessageBox.Show(Properties.Resources.CannotRaiseException, Properties.Resources.CannotRaiseExceptionMessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionManager.Exit(true, 1);
            }
        }

        /// <summary>
        /// Raises an exception and gives the calling application
        /// the opportunity to recover.
        /// </summary>
        /// <param name="ex">
        /// The exceptions to be raised.
        /// </param>
        public static void RaiseAndRecover(Exception ex)
        {
            try
            {
                FrameworkException fEx = new FrameworkException(ex.Message);
                ExceptionManager.RaiseAndRecover(fEx);
            }
            catch
            {
                MessageBox.Show(Properties.Resources.CannotRaiseException, Properties.Resources.CannotRaiseExceptionMessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExceptionManager.Exit(true, 1);
            }
        }

        /// <summary>
        /// Selects whether to show end users exceptions messages or
        /// more detailed debug messages from the exceptions. This
        /// setting should only be used for debugging purposes.
        /// </summary>
        public static bool UseDetailedDebugMessages
        {
            get
            {
                // This setting is process-wide and is read each time a dialog builds its text, so
                // it must be set before raising to take effect.
                return ExceptionManager.m_UseDetailedDebugMessages;
            }
            set
            {
                ExceptionManager.m_UseDetailedDebugMessages = value;
            }
        }

        /// <summary>
        /// This particular assembly manager function is declared as
        /// static, because we will use it as a helper function to access
        /// information about the current type.
        /// DO NOT REMOVE THIS FUNCTION! This function is a mandatory
        /// function in PelvaNex.
        /// </summary>
        [UnitTest]
        public static UnitTestResult Test()
        {
            // Try to display a test FrameworkException
            ExceptionManager.RaiseAndRecover(new FrameworkException("Test Message", "Test Message Debug"));

            // Reaching this line means the dialog was shown and closed, since a failure would have
            // exited the process. The result is therefore always a pass, and the test needs a user
            // to press OK.
            return new UnitTestResult("Framework.ExceptionManager", "Test", true, "Test Passes!");
        }

        /// <summary>
        /// Terminates the application normally by calling Windows.Forms.Application.Exit()
        /// </summary>
        /// <param name="forceExit">
        /// Call this function with forceExit set to true, to terminate the application
        /// by calling Environment.Exit(exitCode) function.
        /// </param>
        /// <param name="exitCode">
        /// The exit code, to terminate the application.
        /// </param>
        public static void Exit(bool forceExit, int exitCode)
        {
            // Environment.Exit ends the process at once with exitCode. Application.Exit only asks
            // the message loops to close and then returns to the caller. It takes no code, so
            // exitCode is ignored on that path.
            if (forceExit == true)
            {
                Environment.Exit(exitCode);
            }
            else
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// Terminates the application with exit code of 0.
        /// </summary>
        /// <param name="forceExit">
        /// Call this function with forceExit set to true, to terminate the application
        /// by calling Environment.Exit(exitCode) function.
        /// </param>
        public static void Exit(bool forceExit)
        {
            // Code 0 signals a normal exit, but it only reaches the process when forceExit is
            // true.
            ExceptionManager.Exit(forceExit, 0);
        }

        /// <summary>
        /// This function will terminate the application by calling
        /// Windows.Forms.Application.Exit() function.
        /// </summary>
        public static void Exit()
        {
            ExceptionManager.Exit(false, 0);
        }
    }
}
