/*
 * Window that shows a given code string in a read-only text box and closes when OK is clicked.
 */
using System;
using System.Windows.Forms;

namespace PelvaNex.Selralia.Workshop.Boolean
{
    public partial class SelraliaCode : Form
    {
        public SelraliaCode(string code)
        {
            InitializeComponent();
            codeTextBox.Text = code;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
