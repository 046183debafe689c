/*
 * A window that shows the text description of an entity, identified by an integer tag, and lets
 * the user follow references to other entities. Double-clicking a selected token such as "#123,"
 * loads that entity. Each loaded tag is pushed onto back_Stack, and Back returns to the previous
 * one.
 */
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia;
using PelvaNex.Selralia.PK_.Unsafe;
using PelvaNex.Selralia.Workshop.Analyse.Exceptions;
using PelvaNex.Selralia.Workshop.Analyse.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace PelvaNex.Selralia.Workshop.Analyse
{
    public unsafe partial class EntityDetails : Form
    {
        /// <summary>
        /// The top of the stack is the tag on display. The Back button is enabled only when at
        /// least two tags are stacked.
        /// </summary>
        Stack<int> back_Stack = new Stack<int>();

        public EntityDetails()
        {
            InitializeComponent();

            backgroundGradientPanel.Left = 0;
            backgroundGradientPanel.Top = 0;
            backgroundGradientPanel.Width = Width;
            backgroundGradientPanel.Height = Height;

            // The parameterless constructor shows only a placeholder message and never loads an
            // entity.
            entityDetailsTextBox.Text = Resource.NoEntitiesSelected;
            entityDetailsTextBox.Select(0, 0);
        }

        public EntityDetails(int tag)
        {
            InitializeComponent();

            backgroundGradientPanel.Left = 0;
            backgroundGradientPanel.Top = 0;
            backgroundGradientPanel.Width = Width;
            backgroundGradientPanel.Height = Height;

            GetEntityDetails(tag);
        }
        private void GetEntityDetails(int tag)
        {
            try
            {
                ENTITY.ask_description_o_t asKDescriptionOptions = new ENTITY.ask_description_o_t(true);
                byte* entityInfo = null;

                ERROR.code_t errorCode = ENTITY.ask_description(tag, &asKDescriptionOptions, &entityInfo);
                if (errorCode != ERROR.code_t.ok)
                {
                    throw new AnalyseException("", Resource.CouldNotGetEntityDescriptionDebug);
                }
                // Copies the returned native buffer into a managed string. It converts newlines to
                // the platform line ending for the TextBox and renames node_id labels.
                string descriptionBuffer = StringUtilities.ByteArrayToString(entityInfo);
                descriptionBuffer = descriptionBuffer.Replace("\n", System.Environment.NewLine);
                descriptionBuffer = descriptionBuffer.Replace("node_id", "identifier");
                // The native buffer is freed only when the converted text is non-empty. Otherwise
                // errorCode still holds ok from the description call.
                if (descriptionBuffer.Length > 0)
                    errorCode = MEMORY.free(entityInfo);

                if (errorCode != ERROR.code_t.ok)
                {
                    throw new AnalyseException("", Resource.CouldNotFreeEntityDetailsMemoryDebug);
                }

                entityDetailsTextBox.Text = descriptionBuffer;
                // An empty selection at position 0 scrolls to the top and highlights no text.
                entityDetailsTextBox.Select(0, 0);

                back_Stack.Push(tag);
                BackBtn.Enabled = (back_Stack.Count > 1);
            }
            catch (Exception ex)
            {
                throw new AnalyseException(Resource.CouldNotGetEntityDescription, Resource.CouldNotGetEntityDescriptionDebug, ex);
            }
        }

        void Back()
        {
            int tag=0;

            if (back_Stack.Count > 0)
                 back_Stack.Pop();

            if (back_Stack.Count == 0)
            {
                BackBtn.Enabled = false;
                return;
            }

            // The previous tag is popped as well, because GetEntityDetails pushes it again. A
            // stack of [5, 9] becomes [5] after Back, showing entity 5 with Back disabled.
            tag = back_Stack.Pop();
            GetEntityDetails(tag);
            
        }
       
        private void entityDetailsTextBox_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                string textLine = entityDetailsTextBox.SelectedText.Trim();
                // Only tokens starting with '#' are treated as references. A trailing comma is
                // removed before parsing, so "#42," gives tag 42.
                if (textLine.Length > 0 && textLine[0] == '#')
                {
                    string tok = textLine.Substring(1, textLine.Length - 1);
                    tok = tok.Trim();
                    if (tok.Length > 0 && tok[tok.Length - 1] == ',')
                    {
                        tok = tok.Substring(0, tok.Length - 1);
                    }

                    // A parse failure or any failure inside GetEntityDetails is swallowed here,
                    // leaving the current description and history as they were.
                    try
                    {
                        int tag = Int32.Parse(tok.Trim(), CultureInfo.InvariantCulture);
                        GetEntityDetails(tag);
                    }
                    catch
                    {
                        //invalid enitity lookup
                    }
                }
            }
            catch (Exception ex)
            {
                throw new AnalyseException(Resource.CouldNotGetEntityDescription, Resource.CouldNotGetEntityDescriptionDebug, ex);
            }
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void BackBtn_Click(object sender, EventArgs e)
        {
            Back();
        }
    }
}
