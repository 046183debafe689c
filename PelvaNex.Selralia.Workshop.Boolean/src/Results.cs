using PelvaNex.Selralia.Framework;
using PelvaNex.Selralia.PK_.Unsafe;
using PelvaNex.Selralia.Workshop.Boolean.Exceptions;
using PelvaNex.Selralia.Workshop.Boolean.Properties;
using System;
using System.Text;
using System.Windows.Forms;

namespace PelvaNex.Selralia.Workshop.Boolean
{
    public partial class Results : Form
    {
        /// <summary>
        /// The bodies the boolean made, as they were shown in the "Results" window.
        /// </summary>
        private PART_t[] m_Results;
        /// <summary>
        /// The mark made just before the boolean; rolling back to it undoes the boolean.
        /// </summary>
        private PMARK_t m_GuardPmark = PMARK_t.@null;

        /// <summary>
        /// Lists the result bodies of a boolean; the guard mark is the one the boolean was made under.
        /// </summary>
        public Results(PART_t[] results, PMARK_t guardPmark)
        {
            try
            {
                InitializeComponent();
                m_Results = results;
                m_GuardPmark = guardPmark;

                for (int i = 0; i < m_Results.Length; i++)
                {
                    resultsListBox.Items.Add("Body " + m_Results[i].Value);
                }
            }
            catch (Exception exception)
            {
                throw new BooleanException(Resources.CouldNotCreateResultsWindow, Resources.CouldNotCreateResultsWindowDebug, exception);
            }
        }

        /// <summary>
        /// Writes the kernel code that names the result bodies and the guard mark that undoes them.
        /// </summary>
        private string GenerateCode()
        {
            StringBuilder code = new StringBuilder();
            code.AppendLine("// Result bodies of the boolean");
            code.AppendLine("PMARK_t guardPmark = (PMARK_t)" + m_GuardPmark.Value + ";");
            code.AppendLine("BODY_t[] results = new BODY_t[" + m_Results.Length + "];");
            for (int i = 0; i < m_Results.Length; i++)
            {
                code.AppendLine("results[" + i + "] = (BODY_t)new ENTITY_t(" + m_Results[i].Value + ");");
            }
            code.AppendLine();
            code.AppendLine("// Rolling back to the guard mark undoes the boolean:");
            code.AppendLine("// PMARK.goto_2(guardPmark, &options, &nNew, &newEntities, &nModified, &modifiedEntities, &nDeleted, &deletedEntities);");
            return code.ToString();
        }

        private void btn_ViewCode_Click(object sender, EventArgs e)
        {
            try
            {
                SelraliaCode selraliaCode = new SelraliaCode(GenerateCode());
                selraliaCode.ShowDialog();
            }
            catch (Exception exception)
            {
                ExceptionManager.RaiseAndRecover(new BooleanException(Resources.CouldNotGenerateCode, Resources.CouldNotGenerateCodeDebug, exception));
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
