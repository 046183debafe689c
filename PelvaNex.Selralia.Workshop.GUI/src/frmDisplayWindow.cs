#region usings


using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PelvaNex.Selralia.PK_;
using PelvaNex.Selralia.PK_.Unsafe;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Display;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation;
using PelvaNex.Selralia.Workshop.GUI.Properties;
using PelvaNex.Selralia.Framework;
using PelvaNex.Selralia.Workshop.GUI.Exceptions;
using PelvaNex.Selralia.Framework.Exceptions;



#endregion //usings

namespace PelvaNex.Selralia.Workshop.GUI
{
    public partial class DisplayWindow : Form
    {
        #region Private Events

        private void DisplayControl_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (!m_DisableMouseEvents && m_MouseAction == MouseAction.Select)
                {
                    m_StartPicking = true;
                }
                else if (!m_DisableMouseEvents && m_MouseAction == MouseAction.Rotate)
                {
                    // A new rotation method takes effect lazily on the next press in rotate mode,
                    // and only when it differs from the method last applied, so repeated presses
                    // do no work.
                    if (RotationMethod != m_PreviousRotationMethod)
                    {
                        if (RotationMethod == RotateMethod.RotateAroundViewCentre)
                        {
                            m_PrimaryDisplayControl.SetRotateAboutViewCentre(true);
                            m_PrimaryDisplayControl.SetShowRotationCentreIndicator(false);
                        }
                        else
                        {
                            m_PrimaryDisplayControl.SetRotateAboutViewCentre(false);

                            // The rotation centre and its indicator are reset only when leaving
                            // picked-point rotation; any other change of method keeps the current
                            // centre.
                            if (m_PreviousRotationMethod == RotateMethod.RotateAroundPickedPoint)
                            {
                                m_PrimaryDisplayControl.ResetRotationCentre();
                                m_PrimaryDisplayControl.SetShowRotationCentreIndicator(false);
                            }
                        }

                        // Recorded after the control has been updated, so if one of the calls
                        // above throws, the next press tries the change again.
                        m_PreviousRotationMethod = RotationMethod;

                        m_PrimaryDisplayControl.Invalidate();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported and recovered, not rethrown, so a failure in a mouse handler
                // does not end the event loop.
                ExceptionManager.RaiseAndRecover(new MouseActionException(Resources.CouldNotStartPicking, 
                    Resources.CouldNotStartPickingDebug, ex));
            }
        }

        private void DisplayControl_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // Leaving the control cancels a pending pick, so a button released after
                // re-entering does not pick.
                m_StartPicking = false;
                // With dynamic highlighting on, the highlight lists are cleared and the label
                // emptied; the status-bar branches below are then skipped even in those mouse
                // actions.
                if (m_DynamicHighlighting)
                {
                    m_HighlightedEntities.Clear();
                    m_HighlightedEntityTransforms.Clear();
                    UpdateHighlightedEntities();
                    m_PrimaryDisplayControl.SetDynamicLabelText(string.Empty);
                    m_PrimaryDisplayControl.Invalidate();
                }
                else if (!m_DisableMouseEvents && m_MouseAction == MouseAction.ShowViewWidth)
                {
                    // The status text is the resource string, a space, then the width, for example
                    // a width of 12.5 gives "<resource text> 12.5" in the current culture's number
                    // format.
                    string lString = Resources.WidthOfActiveDisplayWindow;
                    string lWidth = Convert.ToString(m_PrimaryDisplayControl.GetViewAreaWidthInModelUnits());
                    lString = lString + " " + lWidth;
                    // The form that holds Parent must be a MainGUI; any other form makes this cast
                    // throw, and the error is reported through RaiseAndRecover.
                    MainGUI lMainGUI = (MainGUI) (Parent.FindForm());
                    lMainGUI.SetStatusBarText(lString);
                }
                else if (!m_DisableMouseEvents && m_MouseAction == MouseAction.ShowKeyboardPoint)
                {
                    MainGUI lMainGUI = (MainGUI)(Parent.FindForm());
                    lMainGUI.SetStatusBarText("");
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.RaiseAndRecover(new MouseActionException(Resources.CouldNotStopPicking, 
                    Resources.CouldNotStopPickingDebug, ex));
            }
        }

        private void DisplayControl_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // A null event argument is treated the same as a left-button release, so the
                // handler can be called directly with null; any other button falls through and
                // does nothing.
                if((e != null && e.Button == MouseButtons.Left) || e == null )
                {
                    // Picking runs only when the press was seen in picking mode, so a release
                    // whose press happened before the mode changed, or outside the control, picks
                    // nothing.
                    if (!m_DisableMouseEvents && 
                        m_MouseAction == MouseAction.Select && 
                        m_StartPicking)
                    {
                        // Cleared before picking so that an exception in PickEntities cannot leave
                        // a stale press that a later release would act on.
                        m_StartPicking = false;

                        // Only Control with no other modifier gives the second PickEntities
                        // argument as true; Control+Shift gives false, as a plain click does.
                        if (Control.ModifierKeys == Keys.Control)
                        {
                            Point lPoint = PointToClient(Control.MousePosition);
                            PickEntities(lPoint, true, false);
                        }
                        else
                        {
                            Point lPoint = PointToClient(Control.MousePosition);
                            PickEntities(lPoint, false, false);
                        }

                    }
                    else if (!m_DisableMouseEvents && m_MouseAction == MouseAction.ShowViewWidth)
                    {
                        string lString = Resources.WidthOfActiveDisplayWindow;
                        string lWidth = Convert.ToString(m_PrimaryDisplayControl.GetViewAreaWidthInModelUnits());
                        lString = lString + " " + lWidth;
                        MainGUI lMainGUI = (MainGUI) (Parent.FindForm());
                        lMainGUI.SetStatusBarText(lString);
                    }
                    else if (!m_DisableMouseEvents && m_MouseAction == MouseAction.ShowKeyboardPoint)
                    {
                        MainGUI lMainGUI = (MainGUI)(Parent.FindForm());
                        lMainGUI.SetStatusBarText("");
                    }
                    else if (e != null &&
                            e.X < m_PrimaryDisplayControl.Width && e.X > 0 &&
                            e.Y < m_PrimaryDisplayControl.Height && e.Y > 0)
                    {
                        if (!m_DisableMouseEvents && m_MouseAction == MouseAction.TransformPart)
                        {
                            // Shift alone sets the copy flag before the translation; this handler
                            // only ever sets the flag to true and never clears it.
                            if (Control.ModifierKeys == Keys.Shift)
                            {
                                m_CopyWhenTransformingPart = true;
                            }

                            TranslatePickedBodies();

                        }
                        else if (!m_DisableMouseEvents && m_ReRenderOnMouseMove &&
                            (m_ViewStyle == ViewStyle.Wireframe ||
                            m_ViewStyle == ViewStyle.Silhouettes ||
                            m_ViewStyle == ViewStyle.ShadedWireframeAndSilhouettes ||
                            m_ViewStyle == ViewStyle.WireframeAndSilhouettes ||
                            m_ViewStyle == ViewStyle.WireframeHiddenAndSilhouettes ||
                            (m_ViewStyle == ViewStyle.ShadedAndWireframe && m_RenderShadedAndWireframeAsHidden)))
                        {
                            Redraw();
                        }
                    }
                    else if (e == null)
                    {
                        Point lPoint = PointToClient(Control.MousePosition);

                        // Without event arguments the cursor position is read from the screen and
                        // converted to client coordinates, then tested against the same strict
                        // bounds as the event point above.
                        if (
                            lPoint.X < m_PrimaryDisplayControl.Right && lPoint.X > m_PrimaryDisplayControl.Left &&
                            lPoint.Y < m_PrimaryDisplayControl.Bottom && lPoint.Y > m_PrimaryDisplayControl.Top)
                        {
                            if (!m_DisableMouseEvents && m_MouseAction == MouseAction.TransformPart)
                            {
                                if (Control.ModifierKeys == Keys.Shift)
                                {
                                    m_CopyWhenTransformingPart = true;
                                }

                                TranslatePickedBodies();

                            }
                            else if (!m_DisableMouseEvents && m_ReRenderOnMouseMove)
                            {
                                if (m_ViewStyle == ViewStyle.Wireframe ||
                                    m_ViewStyle == ViewStyle.Silhouettes ||
                                    m_ViewStyle == ViewStyle.ShadedWireframeAndSilhouettes ||
                                    m_ViewStyle == ViewStyle.WireframeAndSilhouettes ||
                                    m_ViewStyle == ViewStyle.WireframeHiddenAndSilhouettes ||
                                    (m_ViewStyle == ViewStyle.ShadedAndWireframe && m_RenderShadedAndWireframeAsHidden))
                                {
                                    Redraw();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.RaiseAndRecover(new MouseActionException(Resources.CouldNotHandleMouseAction, 
                    Resources.CouldNotHandleMouseActionDebug, ex));
            }
        }

        private void setRenderingTolerancesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The custom tolerances are seeded from the current ones the first time, so the
                // dialog always opens with values to edit.
                if (m_CustomRenderingTolerances == null)
                {
                    m_CustomRenderingTolerances = m_CurrentRenderingTolerances;
                }

                DisplayWindowTolerances lDisplayWindowTol = new DisplayWindowTolerances(m_CustomRenderingTolerances);

                if (lDisplayWindowTol.ShowDialog() == DialogResult.OK)
                {
                    RenderingTolerances lTolerances = null;

                    //Get the tolerances
                    try
                    {
                        // A failure reading the dialog values shows an error and leaves
                        // lTolerances null, so the previous custom tolerances stay in force.
                        lTolerances = lDisplayWindowTol.GetTolerances();
                    }
                    catch
                    {
                        ExceptionDialog lDialog =
                            new ExceptionDialog(Resources.CouldNotSetCustomRenderingTolerances);
                        lDialog.ShowDialog();
                    }

                    // Only a successful read replaces the stored tolerances; Cancel or a failed
                    // read leaves them unchanged.
                    if (lTolerances != null)
                    {
                        m_CustomRenderingTolerances = lTolerances;

                    }

                }
            }
            catch(Exception ex)
            {
                // Unlike the mouse handlers, menu handlers wrap the error and rethrow it to the
                // caller.
                throw new DisplayWindowException(Resources.CouldNotSetRenderingTolerances, 
                    Resources.CouldNotSetRenderingTolerancesDebug, ex);
            }
        }

        private void useAutomaticTolerancesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The two menu checks are kept mutually exclusive and follow
                // m_UseCustomRenderingTolerances.
                m_UseCustomRenderingTolerances = false;
                useAutomaticTolerancesToolStripMenuItem.Checked = true;
                useSpecifiedTolerancesToolStripMenuItem.Checked = false;
            }
            catch(Exception ex)
            {
                throw new DisplayWindowException(Resources.CouldNotSetRenderingTolerances, 
                    Resources.CouldNotSetRenderingTolerancesDebug, ex);
            }
        }

        private void useSpecifiedTolerancesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Seeded here as well, so choosing specified tolerances before ever opening the
                // dialog still leaves a non-null set to render with.
                if (m_CustomRenderingTolerances == null)
                {
                    m_CustomRenderingTolerances = m_CurrentRenderingTolerances;
                }

                m_UseCustomRenderingTolerances = true;
                useAutomaticTolerancesToolStripMenuItem.Checked = false;
                useSpecifiedTolerancesToolStripMenuItem.Checked = true;
            }
            catch(Exception ex)
            {
                throw new DisplayWindowException(Resources.CouldNotSetRenderingTolerances,
                    Resources.CouldNotSetRenderingTolerancesDebug, ex);
            }
        }

        #endregion //Private Events

        #region Constructors and Destructors

        /// <summary>
        /// Designer
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayWindow));
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.useAutomaticTolerancesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.useSpecifiedTolerancesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setRenderingTolerancesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.useAutomaticTolerancesToolStripMenuItem,
            this.useSpecifiedTolerancesToolStripMenuItem,
            this.setRenderingTolerancesToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(221, 70);
            // 
            // useAutomaticTolerancesToolStripMenuItem
            // 
            this.useAutomaticTolerancesToolStripMenuItem.Checked = true;
            this.useAutomaticTolerancesToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.useAutomaticTolerancesToolStripMenuItem.Name = "useAutomaticTolerancesToolStripMenuItem";
            this.useAutomaticTolerancesToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.useAutomaticTolerancesToolStripMenuItem.Text = "Use Automatic Tolerances";
            this.useAutomaticTolerancesToolStripMenuItem.ToolTipText = "Use Automatic Tolerances While Rendering";
            this.useAutomaticTolerancesToolStripMenuItem.Click += new System.EventHandler(this.useAutomaticTolerancesToolStripMenuItem_Click);
            // 
            // useSpecifiedTolerancesToolStripMenuItem
            // 
            this.useSpecifiedTolerancesToolStripMenuItem.Name = "useSpecifiedTolerancesToolStripMenuItem";
            this.useSpecifiedTolerancesToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.useSpecifiedTolerancesToolStripMenuItem.Text = "Use Specified Tolerances";
            this.useSpecifiedTolerancesToolStripMenuItem.ToolTipText = "Use Specified Custom Tolerances While Rendering";
            this.useSpecifiedTolerancesToolStripMenuItem.Click += new System.EventHandler(this.useSpecifiedTolerancesToolStripMenuItem_Click);
            // 
            // setRenderingTolerancesToolStripMenuItem
            // 
            this.setRenderingTolerancesToolStripMenuItem.Name = "setRenderingTolerancesToolStripMenuItem";
            this.setRenderingTolerancesToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.setRenderingTolerancesToolStripMenuItem.Text = "Set Rendering Tolerances...";
            this.setRenderingTolerancesToolStripMenuItem.ToolTipText = "Set Custom Rendering Tolerances For Use In Rendering";
            this.setRenderingTolerancesToolStripMenuItem.Click += new System.EventHandler(this.setRenderingTolerancesToolStripMenuItem_Click);
            // 
            // m_PrimaryDisplayControl
            // 
            this.m_PrimaryDisplayControl.Location = new System.Drawing.Point(12, 30);
            this.m_PrimaryDisplayControl.Name = "m_PrimaryDisplayControl";
            this.m_PrimaryDisplayControl.Size = new System.Drawing.Size(486, 198);
            this.m_PrimaryDisplayControl.TabIndex = 0;
            this.m_PrimaryDisplayControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DisplayControl_KeyDown);

            this.m_PrimaryDisplayControl.MouseLeave += new EventHandler(DisplayControl_MouseLeave);
            this.m_PrimaryDisplayControl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.DisplayControl_MouseDoubleClick);

            this.m_PrimaryDisplayControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DisplayControl_MouseDown);
            this.m_PrimaryDisplayControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DisplayControl_MouseUp);
            this.m_PrimaryDisplayControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DisplayControl_MouseMove);
            // 
            // DisplayWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(792, 386);
            this.ContextMenuStrip = this.contextMenuStrip;
            this.Controls.Add(this.m_PrimaryDisplayControl);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DisplayWindow";
            this.Text = "DisplayWindow";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DisplayWindow_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DisplayWindow_FormClosing);
            this.Resize += new System.EventHandler(this.DisplayWindow_Resize);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The display control is disposed whether or not disposing is true.
            if (m_PrimaryDisplayControl != null)
            {
                m_PrimaryDisplayControl.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion //Constructors and Destructors

        #region Public Properties

        /// <summary>
        /// Property for getting an array of additional entities which are to have render 
        /// displays associated with them.
        /// </summary>
        public ENTITY_t[] AdditionalDisplayEntities
        {
            get
            {
                // ToArray returns a new array, so callers cannot add to or remove from the
                // internal list through it.
                return m_AdditionalDisplayEntities.ToArray();
            }
        }

        public bool DisableMouseEvents
        {
            get
            {
                return m_DisableMouseEvents;
            }
            set
            {
                // The control is told first, so mouse handling there and the guards in this form
                // switch together.
                m_PrimaryDisplayControl.SetDisableMouseEvents(value);
                m_DisableMouseEvents = value;
            }
        }

        /// <summary>
        /// Gets and sets the primary display control's FacetStyle.
        /// </summary>
        public FacetStyle DisplayFacetStyle
        {
            get
            {
                return m_DisplayFacetStyle;
            }
            set
            {
                m_DisplayFacetStyle = value;
                // The field is stored before it is passed on, so the getter returns the value even
                // if the control call throws.
                m_PrimaryDisplayControl.SetFacetRenderStyle(m_DisplayFacetStyle);
            }
        }

        /// <summary>
        /// Property for getting or setting a string ID for this display window. This is useful
        /// if you have more than one display window, as the same parts can be used in multiple
        /// display windows.
        /// </summary>
        public string DisplayID
        {
            get
            {
                return m_DisplayID;
            }
            set
            {
                m_DisplayID = value;
            }
        }

        /// <summary>
        /// Gets or sets the display's mouse action.
        /// </summary>
        public MouseAction DisplayMouseAction
        {
            get
            {
                return m_MouseAction;
            }
            set
            {
                // The same mouse action is kept here and on the control; the handlers in this form
                // read only the field.
                m_MouseAction = value;
                m_PrimaryDisplayControl.SetDisplayMouseAction(value);
            }
        }

        /// <summary>
        /// Gets or sets the display's render style
        /// </summary>
        public ViewStyle DisplayViewStyle
        {
            get
            {
                return m_ViewStyle;
            }
            set
            {
                // The previous style is kept so a redraw happens only on a real change; setting
                // the same style again does nothing.
                ViewStyle lTmp = m_ViewStyle;
                m_ViewStyle = value;

                if(lTmp!= value)
                {
                    Redraw();
                }
            }
        }

        /// <summary>
        /// Gets or sets the flag to indicate if the rendering debug data is to be collected.
        /// </summary>
        public bool OutputRenderingDebugXML
        {
            get
            {
                return m_OutputRenderingDebugXML;
            }
            set
            {
                m_OutputRenderingDebugXML = value;
            }
        }

        /// <summary>
        /// Property to get the current array of parts in the display window.
        /// </summary>
        public PART_t[] Parts
        {
            get
            {
                // Returns a new array on every call; changes to it do not alter the parts in this
                // window.
                return m_Parts.ToArray();
            }
        }

        /// <summary>
        /// Property for getting or setting a list of entities as picked
        /// </summary>
        public List<ENTITY_t> PickedEntities
        {
            get
            {
                return m_PickedEntities;
            }
            set
            {
                // Setting the list calls UpdatePickedEntities straight away, so entities and
                // transforms set one after the other cause two updates.
                m_PickedEntities = value;
                UpdatePickedEntities();
            }
        }

        /// <summary>
        /// Property for getting or setting a list of transforms for the picked entities
        /// </summary>
        public List<TRANSF_t> PickedEntitiesTransforms
        {
            get
            {
                return m_PickedEntityTransforms;
            }
            set
            {
                // As with PickedEntities, assigning the list triggers an update of the picked
                // display at once.
                m_PickedEntityTransforms = value;
                UpdatePickedEntities();
            }
        }

        /// <summary>
        /// Gets or sets the Rendering Debug XML filename which is to be used to store the rendering debug data
        /// </summary>
        public string RenderingDebugXMLFilename
        {
            get
            {
                return m_RenderingDebugXMLFilename;
            }
            set
            {
                m_RenderingDebugXMLFilename = value;
            }
        }

        /// <summary>
        /// Gets or sets the RotateMethod to be used in the DisplayWindow when rotating around the part.
        /// </summary>
        public RotateMethod RotationMethod
        {
            get
            {
                return m_RotationMethod;
            }
            set
            {
                m_RotationMethod = value;
            }
        }

        /// <summary>
        /// Gets or sets the point around which to rotate.
        /// </summary>
        public Vertex RotationPickedPoint
        {
            get
            {
                return m_RotationPickedPoint;
            }
            set
            {
                m_RotationPickedPoint = value;
            }
        }
        #endregion //PublicProperties
    }
}

namespace   PelvaNex.Selralia.Workshop.GUI.Exceptions
{
    /// <summary>
    /// An exception class for exceptions relating to commit file options.
    /// </summary>
    public class   CommitOptionsException   :   PelvaNex.Selralia.Framework.Exceptions.FrameworkException
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public   CommitOptionsException()   :   base() {   }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">The exception message</param>
        public   CommitOptionsException(   string   message   )   :   base(   message   ) {   }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="innerException">The cause of the exception</param>
        public   CommitOptionsException(   string   message,   Exception   innerException   )   :   base(   message,   innerException   ) {   }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">The message of the exception</param>
        /// <param name="detail">Any detail of this exception (used for debugging)</param>
        public   CommitOptionsException(   string   message,   string   detail   )   :   base(   message,   detail   ) {   }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">The error message which appears to the user.</param>
        /// <param name="detail">The detail used for debugging</param>
        /// <param name="innerException">The exception which caused this exception</param>
        public   CommitOptionsException(   string   message,   string   detail,   Exception   innerException   )   :   base(   message,   detail   ,   innerException   ) {   }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="info">The serialization info</param>
        /// <param name="context">The serialization streaming context</param>
        public   CommitOptionsException(   System.Runtime.Serialization.SerializationInfo   info,   System.Runtime.Serialization.StreamingContext   context   )   :   base(   info,   context   ) {   }
    }

    /// <summary>
    /// An exception class for exceptions relating to the main user interface
    /// </summary>
    public class   MainGUIException   :   PelvaNex.Selralia.Framework.Exceptions.FrameworkException
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public   MainGUIException()   :   base() {   }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">The exception message</param>
        public   MainGUIException(   string   message   )   :   base(   message   ) {   }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="innerException">The cause of the exception</param>
        public   MainGUIException(   string   message,   Exception   innerException   )   :   base(   message,   innerException   ) {   }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">The message of the exception</param>
        /// <param name="detail">Any detail of this exception (used for debugging)</param>
        public   MainGUIException(   string   message,   string   detail   )   :   base(   message,   detail   ) {   }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">The error message which appears to the user.</param>
        /// <param name="detail">The detail used for debugging</param>
        /// <param name="innerException">The exception which caused this exception</param>
        public   MainGUIException(   string   message,   string   detail,   Exception   innerException   )   :   base(   message,   detail   ,   innerException   ) {   }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="info">The serialization info</param>
        /// <param name="context">The serialization streaming context</param>
        public   MainGUIException(   System.Runtime.Serialization.SerializationInfo   info,   System.Runtime.Serialization.StreamingContext   context   )   :   base(   info,   context   ) {   }
    }

    /// <summary>
    /// An exception class for exceptions relating to options to create parts.
    /// </summary>
    public class   CreateOptionsException   :   PelvaNex.Selralia.Framework.Exceptions.FrameworkException
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public   CreateOptionsException()   :   base() {   }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">The exception message</param>
        public   CreateOptionsException(   string   message   )   :   base(   message   ) {   }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="innerException">The cause of the exception</param>
        public   CreateOptionsException(   string   message,   Exception   innerException   )   :   base(   message,   innerException   ) {   }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">The message of the exception</param>
        /// <param name="detail">Any detail of this exception (used for debugging)</param>
        public   CreateOptionsException(   string   message,   string   detail   )   :   base(   message,   detail   ) {   }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">The error message which appears to the user.</param>
        /// <param name="detail">The detail used for debugging</param>
        /// <param name="innerException">The exception which caused this exception</param>
        public   CreateOptionsException(   string   message,   string   detail,   Exception   innerException   )   :   base(   message,   detail   ,   innerException   ) {   }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="info">The serialization info</param>
        /// <param name="context">The serialization streaming context</param>
        public   CreateOptionsException(   System.Runtime.Serialization.SerializationInfo   info,   System.Runtime.Serialization.StreamingContext   context   )   :   base(   info,   context   ) {   }
    }

    /// <summary>
    /// An exception class thrown by Display Window instances.
    /// </summary>
    public class DisplayWindowException : FrameworkException
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public DisplayWindowException() : base() { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">The exception message</param>
        public DisplayWindowException(string message) : base(message) { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="innerException">The cause of the exception</param>
        public DisplayWindowException(string message, Exception innerException) :
            base(message, innerException) { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">The message of the exception</param>
        /// <param name="detail">Any detail of this exception (used for debugging)</param>
        public DisplayWindowException(string message, string detail) : base(message, detail) { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">The error message which appears to the user.</param>
        /// <param name="detail">The detail used for debugging</param>
        /// <param name="innerException">The exception which caused this exception</param>
        public DisplayWindowException(string message, string detail, Exception innerException) :
            base(message, detail, innerException) { }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="info">The serialization info</param>
        /// <param name="context">The serialization streaming context</param>
        public DisplayWindowException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
