using System;
using System.Drawing;
using System.Windows.Forms;
using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Framework.Exceptions
{
    /// <summary>
    /// It is not bad programming practice to have a class followed up with a 
    /// header that considers the directory and class name. This allows
    /// documentation auto-generator tools to easily parse the source code
    /// for documentation.
    /// </summary>
    public class ExceptionDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private Label errorIntroductionLbl;
        private Label errorDescriptionLbl;
        private Panel headerPnl;
        private Button OKBtn;

        /// <summary>
        /// This constructor will build default exception parameters for the error form.
        /// </summary>
        /// <param name="exp">
        /// The exception class to build the error form from.
        /// </param>
        public ExceptionDialog(FrameworkException exp)
        {
            // Any failure here surfaces as ExceptionManagerException, which RaiseAndRecover
            // catches to fall back to a plain message box. Unlike the string overloads, this
            // overload does not attach the caught exception as the inner one.
            try
            {
                // InitializeComponent must run first. The labels are null until it creates them,
                // so BuildErrorMessage would fail if the order were swapped.
                this.InitializeComponent();
                this.BuildErrorMessage(exp);
            }
            catch
            {
                throw new ExceptionManagerException(Properties.Resources.CannotInitialiseExceptionDialog, Properties.Resources.CannotInitialiseExceptionDialogDebug);
            }
        }

        /// <summary>
        /// This constructor will build up the error message from the dialog message.
        /// </summary>
        /// <param name="dialogMessage">
        /// Error message to be used, if the Manager.UseDetailedDebugMessages is set to false.
        /// </param>
        public ExceptionDialog(string dialogMessage)
        {
            try
            {
                this.InitializeComponent();
                this.BuildErrorMessage(dialogMessage);
            }
            catch (Exception ex)
            {
                throw new ExceptionManagerException(Properties.Resources.CannotInitialiseExceptionDialog, Properties.Resources.CannotInitialiseExceptionDialogDebug, ex);
            }
        }

        /// <summary>
        /// This constructor will build up the error message from the dialog and detailedDialog messages.
        /// </summary>
        /// <param name="dialogMessage">
        /// Error message to be used, if the Manager.UseDetailedDebugMessages is set to false.
        /// </param>
        /// <param name="detailedDialogMessage">
        /// Error message to be used, if the Manager.UseDetailedDebugMessages is set to true.
        /// </param>
        public ExceptionDialog(string dialogMessage, string detailedDialogMessage)
        {
            try
            {
                this.InitializeComponent();
                this.BuildErrorMessage(dialogMessage, detailedDialogMessage);
            }
            catch (Exception ex)
            {
                throw new ExceptionManagerException(Properties.Resources.CannotInitialiseExceptionDialog, Properties.Resources.CannotInitialiseExceptionDialogDebug, ex);
            }
        }

        /// <summary>
        /// This function will build the error dialog with the exception passed.
        /// </summary>
        /// <param name="dialogMessage">
        /// String that describes the error message.
        /// </param>
        private void BuildErrorMessage(string dialogMessage)
        {
            try
            {
                // Replaces the designer placeholder texts. The introduction always comes from
                // resources; only the description varies.
                this.errorIntroductionLbl.Text = Properties.Resources.ErrorIntroductionLabel;
                this.errorDescriptionLbl.Text = dialogMessage;
            }
            catch (Exception ex)
            {
                throw new ExceptionManagerException(Properties.Resources.CannotBuildErrorMessage, Properties.Resources.CannotBuildErrorMessageDebug, ex);
            }
        }

        /// <summary>
        /// This function will build the error dialog with the dialog or detailed dialog message
        /// depending on the value of UseDetailedDebugMessages.
        /// </summary>
        /// <param name="dialogMessage">
        /// String that describes the error message.
        /// </param>
        /// <param name="detailedDialogMessage">
        /// String that describes the detailed error message.
        /// </param>
        private void BuildErrorMessage(string dialogMessage, string detailedDialogMessage)
        {
            try
            {
                // The flag is read once, while the dialog is built. Changing it later does not
                // update a dialog that is already showing.
                if (ExceptionManager.UseDetailedDebugMessages == true)
                {
                    this.BuildErrorMessage(detailedDialogMessage);
                }
                else
                {
                    this.BuildErrorMessage(dialogMessage);
                }
            }
            catch (Exception ex)
            {
                throw new ExceptionManagerException(Properties.Resources.CannotBuildErrorMessage, Properties.Resources.CannotBuildErrorMessageDebug, ex);
            }
        }

        /// <summary>
        /// This function will build the error dialog with the exception passed.
        /// </summary>
        /// <param name="exp">
        /// Exception to build the error dialog from.
        /// </param>
        private void BuildErrorMessage(FrameworkException exp)
        {
            try
            {
                // Walk down the chain to the innermost framework exception worth showing.
                // IsSubclassOf excludes FrameworkException itself, so only derived types such as
                // ExceptionManagerException are followed, and an inner plain FrameworkException
                // stops the walk. In user mode an inner with an empty Message also stops it, so a
                // blank text is never chosen over a filled one; in debug mode the message is not
                // checked. For example, ExceptionManagerException A wrapping
                // ExceptionManagerException B wrapping an IOException ends on B, because
                // IOException is not a FrameworkException.
                while(exp.InnerException != null && exp.InnerException.GetType().IsSubclassOf(typeof(FrameworkException)) && ((ExceptionManager.UseDetailedDebugMessages == false && exp.InnerException.Message != "") || ExceptionManager.UseDetailedDebugMessages == true))
                {
                    // The cast cannot fail because the loop condition has just checked the type.
                    exp = (FrameworkException)exp.InnerException;
                }

                // In debug mode, if the chosen exception still has an inner one that the loop did
                // not descend into, that inner exception's message and stack trace are shown
                // instead of exp's own stack trace.
                if (ExceptionManager.UseDetailedDebugMessages == true)
                {
                    // Firstly, check to see if there's any more detailed information to display to user:
                    if (exp.InnerException != null)
                    {
                        // When one of the shared externals of the framework throws a framework error
                        // it will log the original error in the InnerException property.
                        // So if the external dll already raised an error, just display it to 
                        // the developer, instead of a less informed error.
                        this.BuildErrorMessage(exp.DetailedMessage + Environment.NewLine + exp.InnerException.Message + Environment.NewLine + exp.InnerException.StackTrace);
                    }
                    else
                    {
                        // StackTrace is null for an exception that was never thrown, such as the
                        // one built in ExceptionManager.Raise(Exception). Concatenation then adds
                        // nothing after the newline.
                        this.BuildErrorMessage(exp.DetailedMessage + Environment.NewLine + exp.StackTrace);
                    }
                }
                else
                {
                    // User mode shows Message only; DetailedMessage is never displayed on this
                    // path.
                    this.BuildErrorMessage(exp.Message);
                }
            }
            catch (Exception ex)
            {
                throw new ExceptionManagerException(Properties.Resources.CannotBuildErrorMessage, Properties.Resources.CannotBuildErrorMessageDebug, ex);
            }
        }

        /// <summary>
        /// This function will close the exceptions dialog.
        /// </summary>
        /// <param name="sender">
        /// Object that triggered the event handler.
        /// </param>
        /// <param name="e">
        /// Event caught by the event handler.
        /// </param>
        private void OKBtn_Click(object sender, EventArgs e)
        {
            // Closing ends ShowDialog in RaiseAndRecover, which then either returns to the caller
            // or, when reached through Raise, exits the process.
            Close();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // InitializeComponent never assigns components, so it stays null and this check
                // keeps Dispose from throwing.
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExceptionDialog));
            this.errorIntroductionLbl = new System.Windows.Forms.Label();
            this.errorDescriptionLbl = new System.Windows.Forms.Label();
            this.headerPnl = new System.Windows.Forms.Panel();
            this.OKBtn = new System.Windows.Forms.Button();
            this.headerPnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorIntroductionLbl
            // 
            this.errorIntroductionLbl.Location = new System.Drawing.Point(12, 9);
            this.errorIntroductionLbl.Name = "errorIntroductionLbl";
            this.errorIntroductionLbl.Size = new System.Drawing.Size(472, 29);
            this.errorIntroductionLbl.TabIndex = 0;
            this.errorIntroductionLbl.Text = "errorIntroductionLbl";
            // 
            // errorDescriptionLbl
            // 
            this.errorDescriptionLbl.Location = new System.Drawing.Point(12, 59);
            this.errorDescriptionLbl.Name = "errorDescriptionLbl";
            this.errorDescriptionLbl.Size = new System.Drawing.Size(472, 98);
            this.errorDescriptionLbl.TabIndex = 1;
            this.errorDescriptionLbl.Text = "errorDescriptionLbl";
            // 
            // headerPnl
            // 
            this.headerPnl.BackColor = System.Drawing.Color.White;
            this.headerPnl.Controls.Add(this.errorIntroductionLbl);
            this.headerPnl.Location = new System.Drawing.Point(0, 0);
            this.headerPnl.Name = "headerPnl";
            this.headerPnl.Size = new System.Drawing.Size(498, 46);
            this.headerPnl.TabIndex = 2;
            // 
            // OKBtn
            // 
            this.OKBtn.Location = new System.Drawing.Point(409, 169);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(75, 23);
            this.OKBtn.TabIndex = 3;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // ExceptionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(496, 198);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.headerPnl);
            this.Controls.Add(this.errorDescriptionLbl);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ExceptionDialog";
            this.Text = "Error";
            this.headerPnl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>
    /// It is not bad programming practice to have a class followed up with a 
    /// header that considers the directory and class name. This allows
    /// documentation auto-generator tools to easily parse the source code
    /// for documentation.
    /// </summary>
    [Serializable()]
    public class FrameworkException : System.Exception
    {
        /// <summary>
        /// The initializer runs in every constructor, so the parameterless and serialisation
        /// constructors leave DetailedMessage empty rather than null. DetailedMessage is not stored
        /// in SerializationInfo, so a deserialised instance comes back with the empty value.
        /// </summary>
        private string m_DetailedMessage = "";

        /// <summary>
        /// Basic default constructor, that will provide the Exception class with no
        /// contextual information about the error.
        /// </summary>
        public FrameworkException()
        {
        }

        /// <summary>
        /// This constructor allows exception handlers to pass back the message
        /// of the problem.
        /// </summary>
        /// <param name="message">
        /// The message to be displayed in the exception.
        /// </param>
        public FrameworkException(string message)
            : base(message)
        {
            // With a single message, debug mode shows the same text as user mode.
            this.DetailedMessage = message;
        }

        /// <summary>
        /// This constructor allows exception handlers to pass back the message
        /// of the problem and another more detailed debug message.
        /// </summary>
        /// <param name="message">
        /// The message to be returned in the exception.
        /// </param>
        /// <param name="detail">
        /// The more detailed message to be returned in the exception.
        /// </param>
        public FrameworkException(string message, string detail)
            : base(message)
        {
            // Message is what users see; detail is shown only when UseDetailedDebugMessages is
            // true.
            this.DetailedMessage = detail;
        }

        /// <summary>
        /// This constructor will chain the created exception (wrapping) with an
        /// inner exception generated previously. This allows exception handlers
        /// to know wrap exceptions while maintaining all other exception
        /// information.
        /// </summary>
        /// <param name="message">
        /// The message to be returned in the exception.
        /// </param>
        /// <param name="innerException">
        /// The inner exception to wrap information from.
        /// </param>
        public FrameworkException(string message, System.Exception innerException)
            : base(message, innerException)
        {
            this.DetailedMessage = message;
        }

        /// <summary>
        /// This constructor allows exception handlers to pass back the message
        /// of the problem and another more detailed debug message. It will also chain
        /// the created exception (wrapping) with an
        /// inner exception generated previously. This allows exception 
        /// handlers to know wrap exceptions while maintaining all other exception
        /// information.
        /// </summary>
        /// <param name="message">
        /// The message to be returned in the exception.
        /// </param>
        /// <param name="detail">
        /// The more detailed message to be returned in the exception.
        /// </param>
        /// <param name="innerException">
        /// The inner exception to wrap information from.
        /// </param>
        public FrameworkException(string message, string detail, System.Exception innerException)
            : base(message, innerException)
        {
            this.DetailedMessage = detail;
        }

        /// <summary>
        /// This constructor is important for when exceptions are thrown from
        /// different DLLs, or namespaces - there are certain actions performed
        /// during this 'serialising' process that allow the other exception 
        /// handlers to know the type of the original exception.
        /// </summary>
        /// <param name="info">
        /// SerializationInfo class.
        /// </param>
        /// <param name="context">
        /// StreamingContext class.
        /// </param>
        public FrameworkException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Helper public memeber to access DetailedMessage for the FrameworkException class.
        /// </summary>
        public string DetailedMessage
        {
            get
            {
                return this.m_DetailedMessage;
            }
            set
            {
                this.m_DetailedMessage = value;
            }
        }
    }

    /// <summary>
    /// It is not bad programming practice to have a class followed up with a 
    /// header that considers the directory and class name. This allows
    /// documentation auto-generator tools to easily parse the source code
    /// for documentation.
    /// </summary>
    public class ExceptionManagerException : FrameworkException
    {
        #region Constructors

        /// <summary>
        /// Basic default constructor, that will provide the Exception class with no
        /// contextual information about the error.
        /// </summary>
        public ExceptionManagerException() : base() { }

        /// <summary>
        /// This constructor allows exception handlers to pass back the message
        /// of the problem.
        /// </summary>
        /// <param name="message">
        /// The message to be displayed in the exception.
        /// </param>
        public ExceptionManagerException(string message) : base(message) { }

        /// <summary>
        /// This constructor will chain the created exception (wrapping) with an
        /// inner exception generated previously. This allows exception handlers
        /// to know wrap exceptions while maintaining all other exception
        /// information.
        /// </summary>
        /// <param name="message">
        /// The message to be returned in the exception.
        /// </param>
        /// <param name="innerException">
        /// The inner exception to wrap information from.
        /// </param>
        public ExceptionManagerException(string message, Exception innerException) : base(message, innerException) { }


        /// <summary>
        /// This constructor allows exception handlers to pass back the message
        /// of the problem and another more detailed debug message.
        /// </summary>
        /// <param name="message">
        /// The message to be returned in the exception.
        /// </param>
        /// <param name="detail">
        /// The more detailed message to be returned in the exception.
        /// </param>
        public ExceptionManagerException(string message, string detail) : base(message, detail) { }

        /// <summary>
        /// This constructor allows exception handlers to pass back the message
        /// of the problem and another more detailed debug message. It will also chain
        /// the created exception (wrapping) with an
        /// inner exception generated previously. This allows exception 
        /// handlers to know wrap exceptions while maintaining all other exception
        /// information.
        /// </summary>
        /// <param name="message">
        /// The message to be returned in the exception.
        /// </param>
        /// <param name="detail">
        /// The more detailed message to be returned in the exception.
        /// </param>
        /// <param name="innerException">
        /// The inner exception to wrap information from.
        /// </param>
        public ExceptionManagerException(string message, string detail, Exception innerException) : base(message, detail, innerException) { }

        /// <summary>
        /// This constructor is important for when exceptions are thrown from
        /// different DLLs, or namespaces - there are certain actions performed
        /// during this 'serialising' process that allow the other exception 
        /// handlers to know the type of the original exception.
        /// </summary>
        /// <param name="info">
        /// SerializationInfo class.
        /// </param>
        /// <param name="context">
        /// StreamingContext class.
        /// </param>
        public ExceptionManagerException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
        #endregion
    }
}
