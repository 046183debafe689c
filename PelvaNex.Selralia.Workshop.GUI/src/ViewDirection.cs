/*
 * Shows and edits the view of a DisplayWindow, either as a three-component direction typed into a
 * text box or, in an advanced layout, as the full view matrix in a grid. The constructor reads the
 * window's direction and matrix, formats the direction as bracketed text, binds the matrix to the
 * grid, then lays out the form for the current mode. Apply and OK both go through ApplyChanges,
 * which pushes either the parsed text or the whole matrix to the window, chosen by the mode flag
 * that layout and paste handling also read. Ctrl+V in the grid copies a parsed clipboard matrix
 * into the bound matrix, and a link triggers one redraw of the window with debug XML output
 * switched on. Errors from most steps are wrapped in SetViewException.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using PelvaNex.Selralia.Framework;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation;
using PelvaNex.Selralia.Framework.Exceptions;
using PelvaNex.Selralia.Workshop.GUI.Exceptions;
using PelvaNex.Selralia.Workshop.GUI.Properties;

namespace PelvaNex.Selralia.Workshop.GUI
{
    public class ViewDirection : Form
    {
        /// <summary>
        /// Outer panel that holds the three buttons and the main panel; its size is changed for
        /// each mode by ResizeDialog.
        /// </summary>
        private PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel backgroundGradientPanel;
        /// <summary>
        /// Inner panel holding the label, text box, grid and the two link labels; its height grows
        /// from 96 to 161 in advanced mode.
        /// </summary>
        private PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel mainGradientPanel;

        private Label viewDirectionLbl;
        private TextBox currentViewDirectionTextBox;

        private Button OKBtn;
        private Label saveCurrentViewDetailsAsXMLLbl;
        private SaveFileDialog saveFileDialog;

        /// <summary>
        /// Clickable label used as a link that toggles the mode; its text always names the mode it
        /// switches to, not the current one.
        /// </summary>
        private Label advancedDialogLbl;

        private DataGridView viewMatrixDataGridView;
        /// <summary>
        /// Wraps the matrix's value array for the grid; kept as a field so the paste handler can
        /// raise change notifications on it.
        /// </summary>
        private ArrayDataView m_ArrayDataView;

        private Button applyBtn;
        /// <summary>
        /// Closes the form only through its DialogResult and has no click handler, so it does not
        /// undo anything already sent to the window by Apply.
        /// </summary>
        private Button cancelBtn;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Window whose view is read and written; GetViewDirectionDetails rejects it if it is null,
        /// so later handlers can use it directly.
        /// </summary>
        private DisplayWindow m_CurrentActiveWindow;

        /// <summary>
        /// Last direction read from or pushed to the window; ApplyChanges compares the parsed text
        /// against it and updates it after each push.
        /// </summary>
        private Vector m_CurrentViewDirection;
        /// <summary>
        /// Matrix obtained from the window; Ctrl+V writes into this same instance cell by cell, and
        /// advanced-mode Apply sends it back whole.
        /// </summary>
        private Matrix m_CurrentViewMatrix;

        /// <summary>
        /// Starts false, so the dialog always opens in the simple text layout; only the advanced
        /// link toggles it.
        /// </summary>
        private bool m_ShowAdvancedDialog;

        /// <summary>
        /// Creates the dialog for the given display window.
        /// </summary>
        /// <param name="currentView">The display window whose view is shown and edited.</param>
        public ViewDirection(DisplayWindow currentView)
        {
            try
            {
                InitializeComponent();

                // The window must be stored before GetViewDirectionDetails runs, because that
                // method reads everything from this field.
                m_CurrentActiveWindow = currentView;

                // Data must be loaded before the layout is set, because ResizeDialog focuses the
                // control that was just filled.
                GetViewDirectionDetails();
                ResizeDialog();
            }
            catch (Exception ex)
            {
                // Every construction failure, including a null window, reaches the caller as a
                // SetViewException that wraps the original error.
                throw new SetViewException(
                    PelvaNex.Selralia.Workshop.GUI.Properties.Resources.CouldNotCreateViewDirectionDialog,
                    PelvaNex.Selralia.Workshop.GUI.Properties.Resources.CouldNotCreateViewDirectionDialogDebug
                    , ex);
            }
        }

        private void ApplyChanges()
        {
            try
            {
                // In advanced mode the matrix held in m_CurrentViewMatrix is applied as a whole
                // and the text box is ignored; pasted values reach the window only through this
                // path.
                if (m_ShowAdvancedDialog)
                {
                    m_CurrentActiveWindow.SetViewMatrix(m_CurrentViewMatrix);
                }
                else
                {
                    Vector newViewDirection = null;
                    try
                    {
                        // If parsing fails the user is told here, nothing is applied and the
                        // dialog stays open.
                        newViewDirection = ConvertViewDirectionTextToVector();
                    }
                    catch
                    {
                        ExceptionDialog dlg = new ExceptionDialog(Workshop.GUI.Properties.Resources.SpecifiedViewDirectionCouldNotBeInterpretedAsAVector);
                        dlg.ShowDialog();
                        // Setting None cancels the close that OK's DialogResult would otherwise
                        // cause, and also makes OKBtn_Click skip releasing control of the view
                        // matrix.
                        this.DialogResult = DialogResult.None;
                        return;
                    }

                    // A tolerance of 1E-8 keeps a direction that was shown and parsed back
                    // unchanged, with tiny formatting round-off, from being pushed to the window
                    // again.
                    if (!Vector.Equals(newViewDirection, m_CurrentViewDirection, 1E-8) == true)
                    {
                        m_CurrentActiveWindow.SetViewDirection(newViewDirection);
                        // Remembered so that pressing Apply again with the same text does not push
                        // the direction a second time.
                        m_CurrentViewDirection = newViewDirection;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only failures from the window's setters reach here; a parse failure is handled
                // above and returns without throwing.
                throw new SetViewException(
                    PelvaNex.Selralia.Workshop.GUI.Properties.Resources.CouldNotSetViewDirection,
                    PelvaNex.Selralia.Workshop.GUI.Properties.Resources.CouldNotSetViewDirectionDebug
                    , ex);
            }
        }

        private Vector ConvertViewDirectionTextToVector()
        {
            try
            {
                // Trimming first keeps leading or trailing spaces from being taken as the brackets
                // dropped on the next step.
                string viewDirText = currentViewDirectionTextBox.Text.Trim();
                // Drops the first and last characters, assuming the text is wrapped in brackets as
                // CreateViewDirectionText writes it; e.g. "( 0, 0, -1 )" becomes "0, 0, -1". Text
                // shorter than two characters makes Substring throw, which is wrapped in a
                // SetViewException.
                viewDirText = viewDirText.Substring(1, viewDirText.Length - 2).Trim();
                // Commas become spaces so that both "1, 2, 3" and "1 2 3" split into the same
                // three tokens.
                viewDirText = viewDirText.Replace(',', ' ');

                // RemoveEmptyEntries collapses the double spaces left by ", "; e.g. "0, 0, -1"
                // becomes "0  0  -1" and splits into "0", "0" and "-1".
                string[] splitStrings = viewDirText.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                double[] doubleValues = new double[3];

                // Only the first three tokens are read; extra tokens are ignored, and fewer than
                // three throw an index exception that ends up wrapped below.
                for (int i = 0; i < 3; i++)
                {
                    // double.Parse uses the invariant culture, the same culture
                    // CreateViewDirectionText formats with, so the decimal separator is never a
                    // comma.
                    doubleValues[i] = double.Parse(splitStrings[i].Trim(), CultureInfo.InvariantCulture);
                }

                // The vector always has exactly three elements, whatever the text held.
                return new Vector(doubleValues);
            }
            catch (Exception ex)
            {
                throw new SetViewException(
                    PelvaNex.Selralia.Workshop.GUI.Properties.Resources.CouldNotConvertViewDirectionToVector,
                    PelvaNex.Selralia.Workshop.GUI.Properties.Resources.CouldNotConvertViewDirectionToVectorDebug
                    , ex);
            }
        }

        private string CreateViewDirectionText()
        {
            try
            {
                // For a direction of 0, 0, -1 this builds "( 0, 0, -1 )", the exact shape
                // ConvertViewDirectionTextToVector strips and splits; only the first three
                // elements are formatted.
                string viewDirText = "( ";
                viewDirText += string.Format(CultureInfo.InvariantCulture, "{0}, ", m_CurrentViewDirection.Elements[0]);
                viewDirText += string.Format(CultureInfo.InvariantCulture, "{0}, ", m_CurrentViewDirection.Elements[1]);
                viewDirText += string.Format(CultureInfo.InvariantCulture, "{0} )", m_CurrentViewDirection.Elements[2]);

                return viewDirText;
            }
            catch (Exception ex)
            {
                // Wraps failures such as a null direction returned by the window.
                throw new SetViewException(
                    PelvaNex.Selralia.Workshop.GUI.Properties.Resources.CouldNotCreateViewDirectionText,
                    PelvaNex.Selralia.Workshop.GUI.Properties.Resources.CouldNotCreateViewDirectionTextDebug
                    , ex);
            }
        }

        private void GetViewDirectionDetails()
        {
            try
            {
                // A null window is turned into a SetViewException right away, so the constructor
                // never leaves the dialog half filled.
                if (m_CurrentActiveWindow != null)
                {
                    // The direction is read before the text is built, because
                    // CreateViewDirectionText formats m_CurrentViewDirection.
                    m_CurrentViewDirection = m_CurrentActiveWindow.GetViewDirection();

                    currentViewDirectionTextBox.Text = CreateViewDirectionText();

                    // The matrix is read separately from the direction, so the two views hold
                    // whatever the window returns for each call.
                    m_CurrentViewMatrix = m_CurrentActiveWindow.GetViewMatrix();
                    // The grid binds directly to the matrix's ValueArray, so edits in the grid
                    // change m_CurrentViewMatrix without a separate copy-back step. The fourth
                    // column is labelled "Perspective".
                    m_ArrayDataView = new ArrayDataView(m_CurrentViewMatrix.ValueArray,
                        new string[] { "", "", "", "Perspective" });

                    // The grid is filled here even though it starts hidden, so switching layouts
                    // later reloads nothing.
                    viewMatrixDataGridView.DataSource = m_ArrayDataView;
                }
                else
                {
                    // This throw is caught by the catch below and wrapped in a second
                    // SetViewException before it leaves the method.
                    throw new SetViewException(
                        Workshop.GUI.Properties.Resources.CouldNotGetViewDirectionDetails,
                        Workshop.GUI.Properties.Resources.CouldNotGetViewDirectionDetailsDebug);
                }
            }
            catch (Exception ex)
            {
                throw new SetViewException(
                    PelvaNex.Selralia.Workshop.GUI.Properties.Resources.CouldNotGetViewDirectionDetails,
                    PelvaNex.Selralia.Workshop.GUI.Properties.Resources.CouldNotGetViewDirectionDetailsDebug
                    , ex);
            }
        }

        /// <summary>
        /// Every position and size is set in full for each mode, so the designer values from
        /// InitializeComponent never show.
        /// </summary>
        private void ResizeDialog()
        {
            try
            {
                // The two layouts differ only in vertical positions: advanced mode shows the 4-row
                // grid, so the links, buttons and panels move down by 65 to 66 pixels (e.g.
                // buttons at 179 instead of 114).
                if (m_ShowAdvancedDialog)
                {
                    viewDirectionLbl.Left = 10;
                    viewDirectionLbl.Top = 10;
                    viewDirectionLbl.Text = "Current View Matrix:";

                    // Hiding and disabling the unused editor keeps it out of the tab order and
                    // away from focus.
                    currentViewDirectionTextBox.Visible = false;
                    currentViewDirectionTextBox.Enabled = false;
                    currentViewDirectionTextBox.Left = 13;
                    currentViewDirectionTextBox.Top = 26;

                    viewMatrixDataGridView.Visible = true;
                    viewMatrixDataGridView.Enabled = true;
                    viewMatrixDataGridView.Left = 13;
                    viewMatrixDataGridView.Top = 26;

                    saveCurrentViewDetailsAsXMLLbl.Left = 10;
                    saveCurrentViewDetailsAsXMLLbl.Top = 120;

                    advancedDialogLbl.Left = 10;
                    advancedDialogLbl.Top = 138;
                    advancedDialogLbl.Text = "Simple Dialog...";

                    mainGradientPanel.Height = 161;
                    mainGradientPanel.Width = 430;

                    OKBtn.Left = 196;
                    OKBtn.Top = 179;
                    cancelBtn.Left = 282;
                    cancelBtn.Top = 179;
                    applyBtn.Left = 363;
                    applyBtn.Top = 179;

                    // Only the advanced branch resets the background panel's position; the simple
                    // branch changes only its size.
                    backgroundGradientPanel.Left = 0;
                    backgroundGradientPanel.Top = 0;
                    backgroundGradientPanel.Height = 212;
                    backgroundGradientPanel.Width = 459;

                    this.Height = 245;
                    this.Width = 467;

                    // Focus puts keyboard input in the grid, so Ctrl+V reaches
                    // viewMatrixDataGridView_KeyDown without a click first.
                    viewMatrixDataGridView.Focus();
                }
                else
                {
                    viewDirectionLbl.Left = 10;
                    viewDirectionLbl.Top = 10;
                    viewDirectionLbl.Text = "Current View Direction:";

                    currentViewDirectionTextBox.Visible = true;
                    currentViewDirectionTextBox.Enabled = true;
                    currentViewDirectionTextBox.Left = 13;
                    currentViewDirectionTextBox.Top = 26;

                    viewMatrixDataGridView.Visible = false;
                    viewMatrixDataGridView.Enabled = false;
                    viewMatrixDataGridView.Left = 13;
                    viewMatrixDataGridView.Top = 26;

                    saveCurrentViewDetailsAsXMLLbl.Left = 10;
                    saveCurrentViewDetailsAsXMLLbl.Top = 54;

                    advancedDialogLbl.Left = 10;
                    advancedDialogLbl.Top = 72;
                    advancedDialogLbl.Text = "Advanced Dialog...";

                    mainGradientPanel.Height = 96;
                    mainGradientPanel.Width = 430;

                    OKBtn.Left = 196;
                    OKBtn.Top = 114;
                    cancelBtn.Left = 282;
                    cancelBtn.Top = 114;
                    applyBtn.Left = 363;
                    applyBtn.Top = 114;

                    // Unlike the advanced branch, the background panel's position is not set here,
                    // so it keeps its designer location of 0, 0.
                    backgroundGradientPanel.Height = 146;
                    backgroundGradientPanel.Width = 459;

                    this.Height = 179;
                    this.Width = 467;

                    // Focus lets the user type a new direction at once.
                    currentViewDirectionTextBox.Focus();
                }
            }
            catch (Exception ex)
            {
                // Layout failures are wrapped here; in the constructor they are wrapped again as a
                // creation failure.
                throw new SetViewException(
                    PelvaNex.Selralia.Workshop.GUI.Properties.Resources.CouldNotResizeViewDirectionDialog,
                    PelvaNex.Selralia.Workshop.GUI.Properties.Resources.CouldNotResizeViewDirectionDialogDebug
                    , ex);
            }
        }

        private void advancedDialogLbl_Click(object sender, System.EventArgs e)
        {
            // Switches between the simple and advanced layouts; the data in both views is left
            // unchanged, only visibility and positions are updated.
            if (m_ShowAdvancedDialog)
            {
                m_ShowAdvancedDialog = false;
            }
            else
            {
                m_ShowAdvancedDialog = true;
            }
            ResizeDialog();
        }

        /// <summary>
        /// The Apply button has no DialogResult, so the form stays open and keeps control of the
        /// view matrix after applying.
        /// </summary>
        private void applyButton_Click(object sender, System.EventArgs e)
        {
            ApplyChanges();
        }

        /// <summary>
        /// Because OKBtn's DialogResult is OK, WinForms sets the form's DialogResult before raising
        /// Click, so it is already OK here unless ApplyChanges resets it to None.
        /// </summary>
        private void OKBtn_Click(object sender, System.EventArgs e)
        {
            ApplyChanges();
            // OK applies the changes and then gives up control of the view matrix; Apply keeps
            // control so the user can keep editing.
            if (this.DialogResult == DialogResult.OK)
            {
                // Runs only after a successful apply, so a rejected direction leaves the dialog
                // open and control kept.
                m_CurrentActiveWindow.ReleaseControlOfViewMatrixSetting();
            }
        }

        /// <summary>
        /// Does nothing when there is no window or when the user cancels the save dialog.
        /// </summary>
        private void saveCurrentViewDetailsAsXMLLbl_Click(object sender, System.EventArgs e)
        {
            if (m_CurrentActiveWindow != null)
            {
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // The window writes debug XML only during the redraw. Filename and flag are
                    // set first, then the redraw runs, then both are reset so later redraws write
                    // nothing.
                    m_CurrentActiveWindow.RenderingDebugXMLFilename = saveFileDialog.FileName;
                    // The filename is set before the flag, so the window never sees the flag on
                    // without a target name.
                    m_CurrentActiveWindow.OutputRenderingDebugXML = true;
                    m_CurrentActiveWindow.Redraw();
                    m_CurrentActiveWindow.RenderingDebugXMLFilename = "";
                    m_CurrentActiveWindow.OutputRenderingDebugXML = false;
                }
            }
        }

        /// <summary>
        /// Handles only the paste shortcut; every other key falls through to the grid's normal
        /// editing.
        /// </summary>
        private void viewMatrixDataGridView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // The paste shortcut is honoured only in advanced mode, when the grid is the
                // visible editor.
                if (m_ShowAdvancedDialog)
                {
                    // Modifiers must equal Control exactly, so Ctrl+Shift+V or Ctrl+Alt+V is not
                    // treated as a paste.
                    if (e.KeyCode == Keys.V && e.Modifiers == Keys.Control)
                    {
                        System.Windows.Forms.IDataObject CpbObject;
                        CpbObject = System.Windows.Forms.Clipboard.GetDataObject();
                        // An empty clipboard gives a null data object, and the key press is then
                        // ignored.
                        if (CpbObject != null)
                        {
                            // The clipboard may hold no text; the cast then yields null and
                            // Matrix.Parse's failure is reported through the invalid matrix
                            // dialog.
                            string CpbObjectText = (string)CpbObject.GetData(typeof(string));
                            try
                            {
                                // Parsing happens before any cell is written, so text that cannot
                                // be parsed leaves the matrix untouched.
                                Matrix newMatrix = Matrix.Parse(CpbObjectText);
                                // Values are copied cell by cell into the existing matrix instead
                                // of replacing it, so the grid binding over ValueArray stays
                                // valid. A pasted matrix larger than the current one makes the
                                // indexer throw, and that is reported as an invalid matrix.
                                for (int i = 0; i < newMatrix.NRows; i++)
                                {
                                    for (int j = 0; j < newMatrix.NCols; j++)
                                    {
                                        m_CurrentViewMatrix[i, j] = newMatrix[i, j];
                                    }
                                    // Each row is announced as changed so the bound grid redraws
                                    // the pasted values.
                                    m_ArrayDataView.OnListChanged(
                                        new System.ComponentModel.ListChangedEventArgs(ListChangedType.ItemChanged, i));
                                }
                            }
                            catch
                            {
                                // Rows already copied before a failing index stay in the matrix
                                // and in the grid; only the remaining cells are skipped.
                                ExceptionDialog dlg = new ExceptionDialog(PelvaNex.Selralia.Workshop.GUI.Properties.Resources.InvalidViewMatrix);
                                dlg.ShowDialog();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Paste failures are raised and recovered rather than rethrown, so a bad paste
                // from a key handler does not end the dialog.
                ExceptionManager.RaiseAndRecover(
                    new SetViewException(
                    PelvaNex.Selralia.Workshop.GUI.Properties.Resources.CouldNotPasteViewMatrix,
                    PelvaNex.Selralia.Workshop.GUI.Properties.Resources.CouldNotPasteViewMatrixDebug
                    , ex));
            }
        }

        /// <summary>
        /// Standard dispose pattern: the designer container is released only on an explicit
        /// Dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Positions and sizes set here are replaced by ResizeDialog during construction, so layout
        /// changes for either mode belong there; this method creates the controls, wires the Apply,
        /// OK, link and key handlers, and gives OK and Cancel their DialogResult values.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewDirection));
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.backgroundGradientPanel = new Framework.CommonLibraries.CommonControls.Containers.GradientPanel();
            this.applyBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.OKBtn = new System.Windows.Forms.Button();
            this.mainGradientPanel = new Framework.CommonLibraries.CommonControls.Containers.GradientPanel();
            this.viewMatrixDataGridView = new System.Windows.Forms.DataGridView();
            this.advancedDialogLbl = new System.Windows.Forms.Label();
            this.saveCurrentViewDetailsAsXMLLbl = new System.Windows.Forms.Label();
            this.currentViewDirectionTextBox = new System.Windows.Forms.TextBox();
            this.viewDirectionLbl = new System.Windows.Forms.Label();
            this.backgroundGradientPanel.SuspendLayout();
            this.mainGradientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewMatrixDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "xml";
            this.saveFileDialog.FileName = "debug.xml";
            this.saveFileDialog.Filter = "Debug XML Files|*.xml";
            this.saveFileDialog.Title = "Save Current View Details";
            // 
            // backgroundGradientPanel
            // 
            this.backgroundGradientPanel.Angle = 90F;
            this.backgroundGradientPanel.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.backgroundGradientPanel.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(122)))), ((int)(((byte)(201)))));
            this.backgroundGradientPanel.Controls.Add(this.applyBtn);
            this.backgroundGradientPanel.Controls.Add(this.cancelBtn);
            this.backgroundGradientPanel.Controls.Add(this.OKBtn);
            this.backgroundGradientPanel.Controls.Add(this.mainGradientPanel);
            this.backgroundGradientPanel.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Linear;
            this.backgroundGradientPanel.Location = new System.Drawing.Point(0, 0);
            this.backgroundGradientPanel.Name = "backgroundGradientPanel";
            this.backgroundGradientPanel.RadialCentre = new System.Drawing.Point(0, 0);
            this.backgroundGradientPanel.Size = new System.Drawing.Size(459, 237);
            this.backgroundGradientPanel.TabIndex = 1;
            // 
            // applyBtn
            // 
            this.applyBtn.Location = new System.Drawing.Point(364, 204);
            this.applyBtn.Name = "applyBtn";
            this.applyBtn.Size = new System.Drawing.Size(75, 23);
            this.applyBtn.TabIndex = 5;
            this.applyBtn.Text = "Apply";
            this.applyBtn.UseVisualStyleBackColor = true;
            this.applyBtn.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(282, 204);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 4;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // OKBtn
            // 
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(196, 204);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(80, 22);
            this.OKBtn.TabIndex = 3;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new System.EventHandler(this.OKBtn_Click);
            // 
            // mainGradientPanel
            // 
            this.mainGradientPanel.Angle = 90F;
            this.mainGradientPanel.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.mainGradientPanel.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(208)))), ((int)(((byte)(241)))));
            this.mainGradientPanel.Controls.Add(this.viewMatrixDataGridView);
            this.mainGradientPanel.Controls.Add(this.advancedDialogLbl);
            this.mainGradientPanel.Controls.Add(this.saveCurrentViewDetailsAsXMLLbl);
            this.mainGradientPanel.Controls.Add(this.currentViewDirectionTextBox);
            this.mainGradientPanel.Controls.Add(this.viewDirectionLbl);
            this.mainGradientPanel.ForeColor = System.Drawing.Color.Black;
            this.mainGradientPanel.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Linear;
            this.mainGradientPanel.Location = new System.Drawing.Point(13, 12);
            this.mainGradientPanel.Name = "mainGradientPanel";
            this.mainGradientPanel.RadialCentre = new System.Drawing.Point(0, 0);
            this.mainGradientPanel.Size = new System.Drawing.Size(430, 186);
            this.mainGradientPanel.TabIndex = 2;
            // 
            // viewMatrixDataGridView
            // 
            this.viewMatrixDataGridView.AllowUserToAddRows = false;
            this.viewMatrixDataGridView.AllowUserToDeleteRows = false;
            this.viewMatrixDataGridView.AllowUserToResizeColumns = false;
            this.viewMatrixDataGridView.AllowUserToResizeRows = false;
            this.viewMatrixDataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.viewMatrixDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.viewMatrixDataGridView.ColumnHeadersVisible = false;
            this.viewMatrixDataGridView.Location = new System.Drawing.Point(13, 52);
            this.viewMatrixDataGridView.Name = "viewMatrixDataGridView";
            this.viewMatrixDataGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.viewMatrixDataGridView.RowHeadersVisible = false;
            this.viewMatrixDataGridView.Size = new System.Drawing.Size(403, 91);
            this.viewMatrixDataGridView.TabIndex = 1;
            this.viewMatrixDataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.viewMatrixDataGridView_KeyDown);
            // 
            // advancedDialogLbl
            // 
            this.advancedDialogLbl.AutoSize = true;
            this.advancedDialogLbl.BackColor = System.Drawing.Color.Transparent;
            this.advancedDialogLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.advancedDialogLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.advancedDialogLbl.Location = new System.Drawing.Point(10, 164);
            this.advancedDialogLbl.Name = "advancedDialogLbl";
            this.advancedDialogLbl.Size = new System.Drawing.Size(99, 13);
            this.advancedDialogLbl.TabIndex = 4;
            this.advancedDialogLbl.Text = "Advanced Dialog...";
            this.advancedDialogLbl.Click += new System.EventHandler(this.advancedDialogLbl_Click);
            // 
            // saveCurrentViewDetailsAsXMLLbl
            // 
            this.saveCurrentViewDetailsAsXMLLbl.AutoSize = true;
            this.saveCurrentViewDetailsAsXMLLbl.BackColor = System.Drawing.Color.Transparent;
            this.saveCurrentViewDetailsAsXMLLbl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.saveCurrentViewDetailsAsXMLLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.saveCurrentViewDetailsAsXMLLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.saveCurrentViewDetailsAsXMLLbl.Location = new System.Drawing.Point(10, 146);
            this.saveCurrentViewDetailsAsXMLLbl.Name = "saveCurrentViewDetailsAsXMLLbl";
            this.saveCurrentViewDetailsAsXMLLbl.Size = new System.Drawing.Size(221, 13);
            this.saveCurrentViewDetailsAsXMLLbl.TabIndex = 3;
            this.saveCurrentViewDetailsAsXMLLbl.Text = "Save Current View Details As Debug XML File";
            this.saveCurrentViewDetailsAsXMLLbl.Click += new System.EventHandler(this.saveCurrentViewDetailsAsXMLLbl_Click);
            // 
            // currentViewDirectionTextBox
            // 
            this.currentViewDirectionTextBox.Location = new System.Drawing.Point(13, 26);
            this.currentViewDirectionTextBox.Name = "currentViewDirectionTextBox";
            this.currentViewDirectionTextBox.Size = new System.Drawing.Size(403, 20);
            this.currentViewDirectionTextBox.TabIndex = 2;
            // 
            // viewDirectionLbl
            // 
            this.viewDirectionLbl.AutoSize = true;
            this.viewDirectionLbl.BackColor = System.Drawing.Color.Transparent;
            this.viewDirectionLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.viewDirectionLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.viewDirectionLbl.Location = new System.Drawing.Point(10, 10);
            this.viewDirectionLbl.Name = "viewDirectionLbl";
            this.viewDirectionLbl.Size = new System.Drawing.Size(118, 13);
            this.viewDirectionLbl.TabIndex = 1;
            this.viewDirectionLbl.Text = "Current View Direction:";
            // 
            // ViewDirection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(459, 236);
            this.Controls.Add(this.backgroundGradientPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(467, 270);
            this.MinimizeBox = false;
            this.Name = "ViewDirection";
            this.Text = "Current View Direction";
            this.backgroundGradientPanel.ResumeLayout(false);
            this.mainGradientPanel.ResumeLayout(false);
            this.mainGradientPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewMatrixDataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
