/*
 * Shows the Boolean user guide text, read-only, in a dialog that OK closes.
 */
using PelvaNex.Selralia.Workshop.Boolean.Exceptions;
using PelvaNex.Selralia.Workshop.Boolean.Properties;
using System;
using System.Windows.Forms;

namespace PelvaNex.Selralia.Workshop.Boolean
{
    public partial class UserGuide : Form
    {
        /// <summary>
        /// Shows the user guide of the Boolean panel read-only.
        /// </summary>
        public UserGuide()
        {
            try
            {
                InitializeComponent();
                userGuideTextBox.Text = Resources.UserGuideText;
                // Selecting nothing at position 0 keeps the guide text from showing as highlighted
                // when the window opens.
                userGuideTextBox.Select(0, 0);
            }
            catch (Exception exception)
            {
                // A failure while building the window reaches the caller as a BooleanException.
                throw new BooleanException(Resources.CouldNotCreateUserGuideWindow, Resources.CouldNotCreateUserGuideWindowDebug, exception);
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
