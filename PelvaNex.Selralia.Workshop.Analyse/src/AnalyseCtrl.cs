/*
 * Shows the entities of the session's active parts as a tree and reports the class and identifier
 * of the picked entity. It also lets the user search for entities, zoom to them, export them to a
 * new window, and open check, statistics, detail and mass-property dialogs. The active parts come
 * from a synchronous "GetActiveParts" plugin event, and every PART_t[] result is merged.
 * BuildAnalyseTree then calls the recursive BuildAnalysisTreeNode for each part, which asks the
 * modeller interface for sub-entities and frees the arrays it returns. Every built node's Tag
 * holds a Pair of the entity value and its class, and all selection, search, context-menu and
 * transform code reads the entity back from that Tag. Errors are wrapped in AnalyseException:
 * public methods and helpers rethrow them, while UI event handlers pass them to the exception
 * manager's RaiseAndRecover.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia;
using PelvaNex.Selralia.PK_.Unsafe;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common;
using PelvaNex.Selralia.Framework.Plugins;
using PelvaNex.Selralia.Framework;
using ExceptionManagerInterface = PelvaNex.Selralia.Framework.ExceptionManager;
using PelvaNex.Selralia.Framework.Exceptions;

namespace PelvaNex.Selralia.Workshop.Analyse
{
    public partial class AnalyseCtrl : System.Windows.Forms.UserControl
    {
        #region Members
        
        /// <summary>
        /// Chooses whether the main panel sits one pixel in from the left or flush left, and which
        /// top corner of the title label is rounded. ResizeCtrl reads it; changing it has no
        /// visible effect on layout until ResizeCtrl runs again.
        /// </summary>
        private bool m_LeftLayout = true;
        private PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession.SelraliaSession m_SelraliaSession = new PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession.SelraliaSession();
        /// <summary>
        /// The node last right-clicked in the tree. NodeMouseClick sets it just before the context
        /// menu opens, and the zoom and export handlers read it later. It is never cleared, so it
        /// keeps pointing at the last right-clicked node after the menu closes.
        /// </summary>
        private TreeNode m_ContextMenuTreeNode;
        /// <summary>
        /// True only while the single-entity SelectEntityInAnalysisTree overload is selecting a
        /// node. SelectEntity checks it and, while it is set, updates the labels without sending
        /// the SelectEntity plugin event. This way a selection requested through that method is not
        /// announced again to the plugins.
        /// </summary>
        private bool m_EntityBeingSelected;

        #endregion

        #region Controls

        /// <summary>
        /// Designer container that owns the context menu strip, which is created with it. Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Miscellaneous.GradientLabel analysisTitleLabel;
        private PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel analysisMainGradientPanel;
        private System.Windows.Forms.Panel borderPanel;
        private System.Windows.Forms.Label entityTypeTextLbl;
        /// <summary>
        /// Multi-select tree used by every handler. The code relies on its LastSelectedNode,
        /// NewlySelectedNodes, SelectedNodes, SelectNode, ClearSelectedNodes and UnselectTreeNode
        /// members.
        /// </summary>
        private PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Miscellaneous.MultiSelectTreeView analyseTreeView;
        private System.Windows.Forms.Label nodeIDLbl;
        private System.Windows.Forms.Label nodeIDTextLbl;
        private System.Windows.Forms.Label entityTypeLbl;
        private System.Windows.Forms.Label bodyCheckTextLbl;
        private System.Windows.Forms.Label moreEntityDetailsTextLbl;
        private System.Windows.Forms.Label bodyStatisticsTextLbl;
        private System.Windows.Forms.Label massPropertiesTextLbl;
        private System.Windows.Forms.Label findEntityLbl;
        private System.Windows.Forms.RadioButton findByTagRadioButton;
        private System.Windows.Forms.RadioButton findByNodeIDRadioButton;
        private System.Windows.Forms.Label searchLbl;
        private System.Windows.Forms.TextBox findEntityTextBox;
        /// <summary>
        /// Context menu opened from analyseTreeView_NodeMouseClick. Its two items are enabled or
        /// disabled there according to the class stored in the clicked node's Tag.
        /// </summary>
        private ContextMenuStrip analyseTreeContextMenuStrip;        
        private ToolStripMenuItem zoomToEntityToolStripMenuItem;
        private ToolStripMenuItem exportEntityToNewWindowToolStripMenuItem;

        #endregion

        #region Constructor

        public AnalyseCtrl()
        {
            // Must run first, because ResizeCtrl and AnalyseActiveView below use the controls
            // created by the designer code.
            InitializeComponent();

            // The SupportsTransparentBackColor style has to be set before Color.Transparent is
            // assigned. Windows Forms throws an ArgumentException for a transparent BackColor on a
            // control without this style. The assignment replaces the SystemColors.Control back
            // colour set in InitializeComponent.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = System.Drawing.Color.Transparent;
            
            // Repositions the panels and sets the control's own size from the main panel's size,
            // replacing the bounds set by the designer. With the designer sizes the control ends
            // up 201 by 446 pixels.
            ResizeCtrl();
            // Fills the tree during construction. AnalyseActiveView rethrows its errors, so a
            // failing GetActiveParts event or tree build makes the constructor itself throw an
            // AnalyseException.
            AnalyseActiveView();
        }

        #endregion

        #region Methods

        // Public Methods

        public void AnalyseActiveView()
        {
            try
            {
                // Every plugin that answers the synchronous event contributes one result. The tree
                // is rebuilt from scratch from the parts in those results, so calling this again
                // refreshes the whole tree and drops the current selection.
                PluginEventResult[] results = PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent("GetActiveParts"));
                if (results != null && results.Length > 0)
                {
                    List<PART_t> activeParts = new List<PART_t>();
                    
                    for (int i = 0; i < results.Length; i++)
                    {
                        // Results of any other type, and null results, are skipped. Parts from
                        // several responders are concatenated in response order and not
                        // de-duplicated. For example, if two plugins both return [P], the tree
                        // shows two top-level nodes for P.
                        if (results[i].ResultType == typeof(PART_t[]) && results[i].Result != null)
                        {
                            PART_t[] currentParts = (PART_t[])results[i].Result;
                            for (int j = 0; j < currentParts.Length; j++)
                            {
                                activeParts.Add(currentParts[j]);
                            }   
                        }
                    }

                    // If plugins answered but none of them returned parts, the array is empty and
                    // BuildAnalyseTree shows the same placeholder node as in the branch below.
                    BuildAnalyseTree(activeParts.ToArray());
                }
                else
                {
                    // No plugin answered, so BuildAnalyseTree receives null and shows only the "no
                    // files open" placeholder node.
                    BuildAnalyseTree(null);
                }
            }
            catch (Exception ex)
            {
                // The error is wrapped and rethrown rather than recovered. Callers, including the
                // constructor, see the AnalyseException.
                throw new Exceptions.AnalyseException(Properties.Resource.CouldNotConstructAnalyseTree, Properties.Resource.CouldNotConstructAnalyseTreeDebug, ex);
            }
        }

        public void ClearSelectedEntitiesInAnalysisTree()
        {
            // Delegates entirely to the tree control. No plugin event and no label update is
            // issued from this method itself.
            analyseTreeView.ClearSelectedNodes();
        }

        public bool LeftLayout
        {
            get { return m_LeftLayout; }
            // The setter only stores the flag and repaints; it does not move any controls. To
            // apply a new layout, set this property and then call UpdateUIElements, which runs
            // ResizeCtrl.
            set { m_LeftLayout = value; Invalidate(); }
        }

        public void SelectEntityInAnalysisTree(ENTITY_t entity)
        {
            try
            {
                // Searches the whole tree. An entity can sit under several nodes: a vertex appears
                // under each edge that reaches it, and a part appears once per instance. Only the
                // first match in depth-first order is selected and expanded.
                TreeNode[] selectableTreeNode = FindNodeByEntity(entity, null);

                if (selectableTreeNode != null && selectableTreeNode.Length > 0)
                {
                    // The flag is set only around SelectNode and Expand. Any SelectEntity call
                    // made during this selection then updates the labels but sends no SelectEntity
                    // plugin event.
                    m_EntityBeingSelected = true;
                    analyseTreeView.SelectNode(selectableTreeNode[0], true);
                    // Expands the selected node so that its sub-entities are visible.
                    selectableTreeNode[0].Expand();
                    m_EntityBeingSelected = false;
                }
            }
            catch (Exception ex)
            {
                throw new Exceptions.AnalyseException(Properties.Resource.CouldNotSelectEntity, Properties.Resource.CouldNotSelectEntityDebug, ex);
            }
        }

        public void SelectEntityInAnalysisTree(ENTITY_t[] entity)
        {
            try
            {
                // Each entity is looked up separately and the first match of each is added to the
                // selection; entities with no node are skipped silently. m_EntityBeingSelected
                // stays false here, so any SelectEntity call triggered by these selections does
                // send the plugin event.
                for (int i = 0; i < entity.Length; i++)
                {
                    TreeNode[] selectableTreeNode = FindNodeByEntity(entity[i], null);

                    if (selectableTreeNode != null && selectableTreeNode.Length > 0)
                    {
                        analyseTreeView.SelectNode(selectableTreeNode[0], true);
                        selectableTreeNode[0].Expand();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exceptions.AnalyseException(Properties.Resource.CouldNotSelectEntity, Properties.Resource.CouldNotSelectEntityDebug, ex);
            }
        }

        public void UnselectEntityInAnalysisTree(ENTITY_t entity)
        {
            try
            {
                // Walks SelectedNodes from the end, so the remaining lower indices stay valid if
                // SelectNode removes an entry from that list during the loop.
                for (int i = analyseTreeView.SelectedNodes.Count - 1; i >= 0; i--)
                {
                    // Matches on the entity value alone, so every selected node holding this
                    // entity is handled. The select methods above act only on the first match.
                    if (((Pair<int, CLASS_t>)analyseTreeView.SelectedNodes[i].Tag).First == entity.Value)
                    {
                        analyseTreeView.SelectedNodes[i].Collapse();
                        analyseTreeView.SelectNode(analyseTreeView.SelectedNodes[i], true);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exceptions.AnalyseException(Properties.Resource.CouldNotUnselectEntity, Properties.Resource.CouldNotUnselectEntityDebug, ex);
            }
        }

        public void UpdateUIElements()
        {
            // Only re-runs ResizeCtrl. Hosts call it after changing LeftLayout so that the new
            // layout takes effect.
            ResizeCtrl();
        }

        // Private Methods

        private unsafe void analyseTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Both start as the null entity. The null transform is obtained by casting the
                // null entity, and a null entity is never passed to SelectEntity.
                ENTITY_t selectedEntity = ENTITY_t.@null;
                PelvaNex.Selralia.PK_.Unsafe.TRANSF_t selectedTransf = (PelvaNex.Selralia.PK_.Unsafe.TRANSF_t)PelvaNex.Selralia.PK_.Unsafe.ENTITY_t.@null;

                if (analyseTreeView.LastSelectedNode != null)
                {
                    if (analyseTreeView.LastSelectedNode.Tag != null)
                    {
                        // The entity value comes from the Tag pair set in BuildAnalysisTreeNode.
                        // GetNodeTransform composes the transforms of the instance nodes above, so
                        // the entity is reported where it sits in the assembly.
                        selectedEntity = new ENTITY_t(((Pair<int, CLASS_t>)analyseTreeView.LastSelectedNode.Tag).First);
                        selectedTransf = GetNodeTransform(analyseTreeView.LastSelectedNode);
                    }
                }

                if (selectedEntity != PelvaNex.Selralia.PK_.Unsafe.ENTITY_t.@null)
                {
                    // Updates the type and identifier labels and, unless m_EntityBeingSelected is
                    // set, sends the SelectEntity plugin event with the entity and its transform.
                    SelectEntity(selectedEntity, selectedTransf);
                }
                else
                {
                    // No tagged node is last selected, for example the placeholder node, so both
                    // labels fall back to "--".
                    entityTypeLbl.Text = "--";
                    nodeIDLbl.Text = "--";
                }

                // Each node newly added to the selection then goes through SelectEntity as well. A
                // multi-selection therefore produces one plugin event per new node, and the last
                // selected node is sent twice if it is also listed here.
                for (int i = 0; i < analyseTreeView.NewlySelectedNodes.Count; i++)
                {
                    if (analyseTreeView.NewlySelectedNodes[i] != null)
                    {
                        if (analyseTreeView.NewlySelectedNodes[i].Tag != null)
                        {
                            selectedEntity = new ENTITY_t(((Pair<int, CLASS_t>)analyseTreeView.NewlySelectedNodes[i].Tag).First);
                            selectedTransf = GetNodeTransform(analyseTreeView.NewlySelectedNodes[i]);
                        }
                    }

                    if (selectedEntity != PelvaNex.Selralia.PK_.Unsafe.ENTITY_t.@null)
                    {
                        SelectEntity(selectedEntity, selectedTransf);
                    }
                }
            }
            catch (Exception ex)
            {
                // Reported through RaiseAndRecover, so a failure while selecting never escapes the
                // tree's event.
                ExceptionManagerInterface.RaiseAndRecover(new Exceptions.AnalyseException(Properties.Resource.CouldNotSelectEntity, Properties.Resource.CouldNotSelectEntityDebug, ex));
            }
        }

        /// <summary>
        /// Handler for the tree's own UnselectTreeNode event. It sends the UnselectEntity plugin
        /// event with the entity alone, without the transform that was sent on selection. Nodes
        /// without a Tag are ignored.
        /// </summary>
        private unsafe void analyseTreeView_UnselectTreeNode(TreeViewEventArgs e)
        {
            try
            {
                ENTITY_t unselectableEntity = ENTITY_t.@null;

                if (e.Node != null)
                {
                    if (e.Node.Tag != null)
                    {
                        unselectableEntity = new ENTITY_t(((Pair<int, CLASS_t>)e.Node.Tag).First);
                        // The event is sent synchronously and its results are ignored; the labels
                        // are left as they were.
                        PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.UnselectEntity, new PluginEventArgument(unselectableEntity)));
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionManagerInterface.RaiseAndRecover(new Exceptions.AnalyseException(Properties.Resource.CouldNotUnselectEntity, Properties.Resource.CouldNotUnselectEntityDebug, ex));
            }
        }

        /// <summary>
        /// Only right clicks are handled here; left-click selection is handled through AfterSelect.
        /// Nodes without a Tag, such as the placeholder, never open the menu.
        /// </summary>
        private void analyseTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Show context menu
            if (e.Button == MouseButtons.Right)
            {
                if (e.Node.Tag != null)
                {
                    // Export is offered only for bodies and assemblies, because the export handler
                    // casts the entity to PART_t and treats it as a whole part.
                    if (((Pair<int, CLASS_t>)e.Node.Tag).Second == CLASS_t.BODY || ((Pair<int, CLASS_t>)e.Node.Tag).Second == CLASS_t.ASSEMBLY)
                    {
                        exportEntityToNewWindowToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        exportEntityToNewWindowToolStripMenuItem.Enabled = false;
                    }

                    // Zoom is offered for assemblies, instances, topology and any class that
                    // EntityUtilities reports as a curve, surface or point. Transforms,
                    // attributes, attribute definitions and groups get the item disabled unless
                    // EntityUtilities classes them as one of those kinds.
                    if (((Pair<int, CLASS_t>)e.Node.Tag).Second == CLASS_t.ASSEMBLY || ((Pair<int, CLASS_t>)e.Node.Tag).Second == CLASS_t.INSTANCE || ((Pair<int, CLASS_t>)e.Node.Tag).Second == CLASS_t.BODY || ((Pair<int, CLASS_t>)e.Node.Tag).Second == CLASS_t.FACE || ((Pair<int, CLASS_t>)e.Node.Tag).Second == CLASS_t.EDGE || ((Pair<int, CLASS_t>)e.Node.Tag).Second == CLASS_t.VERTEX || ((Pair<int, CLASS_t>)e.Node.Tag).Second == CLASS_t.LOOP || EntityUtilities.IsCurve(((Pair<int, CLASS_t>)e.Node.Tag).Second) || EntityUtilities.IsSurface(((Pair<int, CLASS_t>)e.Node.Tag).Second) || EntityUtilities.IsPoint(((Pair<int, CLASS_t>)e.Node.Tag).Second))
                    {
                        zoomToEntityToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        zoomToEntityToolStripMenuItem.Enabled = false;
                    }

                    // Stored before the menu opens, because the menu item handlers run later and
                    // have no other way to know which node was clicked.
                    m_ContextMenuTreeNode = e.Node;
                    // e.Location is in tree client coordinates. It is converted to screen
                    // coordinates because this Show overload places the menu at a screen point.
                    analyseTreeContextMenuStrip.Show(analyseTreeView.PointToScreen(e.Location));
                }
            }
        }

        private void bodyCheckTextLbl_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens a modeless check dialog over all active parts, independent of the tree
                // selection. Null results fall back to Check(null), just as in AnalyseActiveView.
                BodyCheck bodyCheckDialog = new BodyCheck();
                // Make sure the body check dialog is constructed ontop of the parent window:
                bodyCheckDialog.Left = ParentForm.Left + ((ParentForm.Width - bodyCheckDialog.Width) / 2);
                // Centres the dialog on the parent form. For example, with a parent Left of 100
                // and Width of 800 and a dialog Width of 300, Left becomes 100 + (800 - 300) / 2 =
                // 350. If the control is not on a form, ParentForm is null, and the exception is
                // reported by the catch below.
                bodyCheckDialog.Top = ParentForm.Top + ((ParentForm.Height - bodyCheckDialog.Height) / 2);
                
                // The parts are fetched again rather than taken from the tree, so the dialog sees
                // the current active parts even if the tree has not been refreshed.
                PluginEventResult[] results = PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent("GetActiveParts"));
                if (results != null && results.Length > 0)
                {
                    List<PART_t> activeParts = new List<PART_t>();

                    for (int i = 0; i < results.Length; i++)
                    {
                        if (results[i].ResultType == typeof(PART_t[]) && results[i].Result != null)
                        {
                            PART_t[] currentParts = (PART_t[])results[i].Result;
                            for (int j = 0; j < currentParts.Length; j++)
                            {
                                activeParts.Add(currentParts[j]);
                            }
                        }
                    }

                    // Check runs before Show, so the dialog already holds its results when it
                    // first appears. Show is modeless and returns at once.
                    bodyCheckDialog.Check(activeParts.ToArray());
                }
                else
                {
                    bodyCheckDialog.Check(null);
                }
                bodyCheckDialog.Show();
            }
            catch (Exception ex)
            {
                // Any failure, including a missing parent form, is reported and recovered; the
                // control stays usable.
                ExceptionManagerInterface.RaiseAndRecover(new Exceptions.AnalyseException(Properties.Resource.CouldNotCheckActiveAnalyseParts, Properties.Resource.CouldNotCheckActiveAnalysePartsDebug, ex));
            }
        }

        private void bodyStatisticsTextLbl_Click(object sender, EventArgs e)
        {
            try
            {
                // Same flow as the body check: the dialog is centred on the parent form, filled
                // from all active parts, and then shown modelessly.
                BodyStatistics bodyStatisticsDialog = new BodyStatistics();
                // Make sure the body statistics dialog is constructed ontop of the parent window:
                bodyStatisticsDialog.Left = ParentForm.Left + ((ParentForm.Width - bodyStatisticsDialog.Width) / 2);
                bodyStatisticsDialog.Top = ParentForm.Top + ((ParentForm.Height - bodyStatisticsDialog.Height) / 2);
                
                PluginEventResult[] results = PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent("GetActiveParts"));
                if (results != null && results.Length > 0)
                {
                    List<PART_t> activeParts = new List<PART_t>();

                    for (int i = 0; i < results.Length; i++)
                    {
                        if (results[i].ResultType == typeof(PART_t[]) && results[i].Result != null)
                        {
                            PART_t[] currentParts = (PART_t[])results[i].Result;
                            for (int j = 0; j < currentParts.Length; j++)
                            {
                                activeParts.Add(currentParts[j]);
                            }
                        }
                    }

                    // Statistics are built before Show, so the dialog opens already filled.
                    bodyStatisticsDialog.BuildStatstics(activeParts.ToArray());
                }
                else
                {
                    bodyStatisticsDialog.BuildStatstics(null);
                }
                bodyStatisticsDialog.Show();
            }
            catch (Exception ex)
            {
                // Reported and recovered, like the other dialog handlers.
                ExceptionManagerInterface.RaiseAndRecover(new Exceptions.AnalyseException(Properties.Resource.CouldNotGetStatisticsForActiveAnalyseParts, Properties.Resource.CouldNotGetStatisticsForActiveAnalysePartsDebug, ex));
            }
        }

        private void exportEntityToNewWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_ContextMenuTreeNode != null)
                {
                    if (m_ContextMenuTreeNode.Tag != null)
                    {
                        // The entity comes from the node that was right-clicked, not from the tree
                        // selection.
                        ENTITY_t exportableEntity = new ENTITY_t(((Pair<int, CLASS_t>)m_ContextMenuTreeNode.Tag).First);
                        PART_t[] exportableParts = null;
                        ENTITY_t[] exportableBlocks = null;

                        if (((Pair<int, CLASS_t>)m_ContextMenuTreeNode.Tag).Second == CLASS_t.BODY || ((Pair<int, CLASS_t>)m_ContextMenuTreeNode.Tag).Second == CLASS_t.ASSEMBLY)
                        {
                            PART_t[] parts = new PART_t[1];
                            // The cast is valid only because the class was just checked to be BODY
                            // or ASSEMBLY.
                            parts[0] = (PART_t)exportableEntity;
                            exportableParts = parts;
                            // The new window receives a Triple made of a one-element part array, a
                            // null block array and an empty string. The event is synchronous, so
                            // this returns after the plugins have handled it.
                            PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.CreateNewSelraliaWindow, new PluginEventArgument(new Triple<PART_t[], ENTITY_t[], string>(exportableParts, exportableBlocks, ""))));
                        }
                        else
                        {
                            // Other classes are reported and recovered. The menu item is disabled
                            // for them in NodeMouseClick, so this branch is reached only if the
                            // handler runs for such a node some other way.
                            ExceptionManagerInterface.RaiseAndRecover(new Exceptions.AnalyseException(Properties.Resource.ExportEntityIsNotAPart, Properties.Resource.ExportEntityIsNotAPartDebug));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Wraps any failure from the cast or the plugin event and recovers.
                ExceptionManagerInterface.RaiseAndRecover(new Exceptions.AnalyseException(Properties.Resource.CouldNotExportEntityToNewWindow, Properties.Resource.CouldNotExportEntityToNewWindowDebug, ex));
            }
        }

        private void findEntityTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Check if the user pressed the Return or Enter key:
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
            {
                // Pressing Return in the box runs the same search as clicking the Search label. It
                // fires on key release because the handler is attached to KeyUp.
                searchLbl_Click(sender, new EventArgs());
            }
        }
        
        private void moreEntityDetailsTextLbl_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the last selected node, not the context-menu node. EntityDetails receives
                // the raw entity value, while MassProperties below receives the ENTITY_t itself.
                ENTITY_t selectedEntity = ENTITY_t.@null;

                if (analyseTreeView.LastSelectedNode != null)
                {
                    if (analyseTreeView.LastSelectedNode.Tag != null)
                    {
                        selectedEntity = new ENTITY_t(((Pair<int, CLASS_t>)analyseTreeView.LastSelectedNode.Tag).First);
                    }
                }

                if (selectedEntity != PelvaNex.Selralia.PK_.Unsafe.ENTITY_t.@null)
                {
                    EntityDetails entityDetailsDialog = new EntityDetails(selectedEntity.Value);
                    // ShowDialog is modal, so the control waits here until the dialog closes.
                    entityDetailsDialog.ShowDialog();
                }
                else
                {
                    EntityDetails entityDetailsDialog = new EntityDetails();
                    // Without a tagged selection, the dialog is opened with its parameterless
                    // constructor.
                    entityDetailsDialog.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionManagerInterface.RaiseAndRecover(new Exceptions.AnalyseException(Properties.Resource.CouldNotShowMoreAnalyseEntityDetails, Properties.Resource.CouldNotShowMoreAnalyseEntityDetailsDebug, ex));
            }
        }

        private void massPropertiesTextLbl_Click(object sender, EventArgs e)
        {
            try
            {
                // Same selection rule as the details handler: the entity of the last selected
                // tagged node, or the parameterless dialog when there is none.
                ENTITY_t selectedEntity = ENTITY_t.@null;

                if (analyseTreeView.LastSelectedNode != null)
                {
                    if (analyseTreeView.LastSelectedNode.Tag != null)
                    {
                        selectedEntity = new ENTITY_t(((Pair<int, CLASS_t>)analyseTreeView.LastSelectedNode.Tag).First);
                    }
                }

                if (selectedEntity != ENTITY_t.@null)
                {
                    MassProperties massPropertiesDialog = new MassProperties(selectedEntity);
                    // Modal, like the details dialog.
                    massPropertiesDialog.ShowDialog();
                }
                else
                {
                    MassProperties massPropertiesDialog = new MassProperties();
                    massPropertiesDialog.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Reported and recovered.
                ExceptionManagerInterface.RaiseAndRecover(new Exceptions.AnalyseException(Properties.Resource.CouldNotShowAnalyseEntityMassProperties, Properties.Resource.CouldNotShowAnalyseEntityMassPropertiesDebug, ex));
            }
        }

        private void searchLbl_Click(object sender, EventArgs e)
        {
            try
            {
                // Empty text does nothing. Whitespace-only text reaches the parse below, fails it,
                // and also does nothing.
                if (findEntityTextBox.Text != "")
                {
                    // The parse accepts surrounding spaces, a sign, thousands separators, a
                    // decimal point and an exponent, using the invariant culture. For example, "
                    // 42 " gives 42, "1,000" gives 1000, "4.0" gives 4 and "1e3" gives 1000. "4.5"
                    // or a value outside the int range fails, and the search then silently does
                    // nothing.
                    int index = -1;

                    // Check if the text entered into the findEntityBox can be parsed as an integer:
                    if (int.TryParse(findEntityTextBox.Text, System.Globalization.NumberStyles.AllowLeadingWhite |
                                    System.Globalization.NumberStyles.AllowTrailingWhite |
                                    System.Globalization.NumberStyles.AllowLeadingSign |
                                    System.Globalization.NumberStyles.AllowDecimalPoint |
                                    System.Globalization.NumberStyles.AllowThousands |
                                    System.Globalization.NumberStyles.AllowExponent,
                                    System.Globalization.CultureInfo.InvariantCulture, out index) == true)
                    {
                        // Find by ident:
                        if (findByNodeIDRadioButton.Checked)
                        {
                            // Get the current active parts in the session:
                            List<PART_t> activeParts = new List<PART_t>();
                            // The identifier search queries the active parts again rather than
                            // walking the tree, then selects the found entities through
                            // FindNodeByEntity.
                            PluginEventResult[] results = PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent("GetActiveParts"));
                            if (results != null && results.Length > 0)
                            {
                                for (int i = 0; i < results.Length; i++)
                                {
                                    if (results[i].ResultType == typeof(PART_t[]) && results[i].Result != null)
                                    {
                                        PART_t[] currentParts = (PART_t[])results[i].Result;
                                        for (int j = 0; j < currentParts.Length; j++)
                                        {
                                            activeParts.Add(currentParts[j]);
                                        }
                                    }
                                }
                            }
                            
                            // Search each part for the specified entity:
                            List<ENTITY_t> entitiesFound = new List<ENTITY_t>();
                            for (int i = 0; i < activeParts.Count; i++)
                            {
                                // Each part is searched on its own, so the same identifier can
                                // yield one entity per part. All of them are collected and
                                // selected together.
                                ENTITY_t entityFound = EntityUtilities.FindEntityByIdent(activeParts[i], index);
                                
                                if(entityFound != ENTITY_t.@null)
                                    entitiesFound.Add(entityFound);
                            }

                            // If nothing was found the tree selection is left unchanged and no
                            // message is shown.
                            if (entitiesFound.Count > 0)
                                SelectEntityInAnalysisTree(entitiesFound.ToArray());
                        }

                        else if (findByTagRadioButton.Checked)
                        {
                            // By tag, the number itself is used as the entity value. If no node
                            // holds that value, nothing happens.
                            SelectEntityInAnalysisTree(new ENTITY_t(index));
                        }
                        else
                        {
                            // Neither radio button is checked. The exception carries no user
                            // message and is wrapped again by the catch below.
                            throw new Exceptions.AnalyseException("", Properties.Resource.UnknownSearchTypeDebug);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every search failure, including the unknown search type, is reported and
                // recovered.
                ExceptionManagerInterface.RaiseAndRecover(new Exceptions.AnalyseException(Properties.Resource.CouldNotFindEntity, Properties.Resource.CouldNotFindEntityDebug, ex));
            }
        }

        #endregion Methods 

        /// <summary>
        /// Replaces the whole tree. Part nodes come first, followed by one top-level node per
        /// distinct attribute definition found on those parts.
        /// </summary>
        private unsafe void BuildAnalyseTree(PART_t[] parts)
        {
            try
            {
                // Clearing first means repeated calls replace the tree instead of appending to it.
                analyseTreeView.Nodes.Clear();

                if (parts == null || parts.Length == 0)
                {
                    // The placeholder node has no Tag, which every handler checks before reading
                    // an entity.
                    analyseTreeView.Nodes.Add(Properties.Resource.NoFilesOpen);
                }
                else
                {
                    // Build the tree nodes for the selected part files:
                    for (int i = 0; i < parts.Length; i++)
                    {
                        // BuildAnalysisTreeNode returns null for the null entity, and such parts
                        // are left out.
                        TreeNode currentNode = BuildAnalysisTreeNode(parts[i]);
                        if (currentNode != null)
                            analyseTreeView.Nodes.Add(currentNode);
                    }

                    // Add new tree nodes for those attribute definitions that are not shared amongst the selected parts:
                    try
                    {
                        // Walk the attdefs of the selected parts and store them:
                        int arraySize = 0;
                        // Filled by the modeller with a newly allocated array. It is copied into
                        // the managed list and then freed for each part or body.
                        ATTDEF_t* attdefsArray;
                        ERROR.code_t error = ERROR.code_t.no_errors;
                        List<ATTDEF_t> attdefs = new List<ATTDEF_t>();

                        for (int i = 0; i < parts.Length; i++)
                        {
                            // Check if the part is an assembly:
                            bool isAssembly = EntityUtilities.IsEntityOfClass(parts[i], CLASS_t.ASSEMBLY);

                            // Assembly attribute definitions are not asked for directly. Instead
                            // each body taken from the assembly is queried as a part.
                            if (isAssembly)
                            {
                                // Get all the bodies out of the assembly:
                                    
                                BODY_t[] bodies = EntityUtilities.GetBodiesFromAssembly((ASSEMBLY_t)parts[i]);

                                foreach(BODY_t body in bodies)
                                {
                                    // Find all the attdefs for the body:
                                    error = PART.ask_all_attdefs((PART_t)body, &arraySize, &attdefsArray);

                                    // SHOULD be ok for a body to have no attdefs, so don't raise an exception
                                    if (error != ERROR.code_t.no_errors) 
                                        throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotGetAttributeDefinitionsDebug);
                                
                                    // The handles are copied out before the array is freed.
                                    // arraySize is overwritten by every query, so it always
                                    // describes the most recent array.
                                    for (int j = 0; j < arraySize; j++)
                                    {
                                        attdefs.Add(attdefsArray[j]);
                                    }

                                    // Only need to free memory if we we actually found any attdefs:
                                    if (arraySize > 0)
                                    {
                                        // Freed only when something was returned, and a failed
                                        // free stops the tree build.
                                        error = MEMORY.free(attdefsArray);
                                        if (error != ERROR.code_t.no_errors) throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotFreeAnalyseMemoryDebug);
                                    }
                                }
                            }
                            else
                            {
                                // Non-assembly parts are queried directly, with the same
                                // copy-then-free steps as for the assembly bodies.
                                error = PART.ask_all_attdefs(parts[i], &arraySize, &attdefsArray);

                                // SHOULD be ok for a body to have no attdefs, so don't raise an exception
                                if (error != ERROR.code_t.no_errors) throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotGetAttributeDefinitionsDebug);
                            
                                for (int j = 0; j < arraySize; j++)
                                {
                                    attdefs.Add(attdefsArray[j]);
                                }

                                // Only need to free memory if we we actually found any attdefs:
                                if (arraySize > 0)
                                {
                                    error = MEMORY.free(attdefsArray);
                                    if (error != ERROR.code_t.no_errors) throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotFreeAnalyseMemoryDebug);
                                }
                            }
                        }

                        // Remove any duplicate attdefs:
                        HashSet<ATTDEF_t> filteredAttdefs = new HashSet<ATTDEF_t>(attdefs);
                        
                        // Add nodes for the attdefs:
                        foreach (ATTDEF_t attdef in filteredAttdefs)
                        {
                            // The HashSet keeps each attribute definition once. For example, part
                            // A with {X, Y} and part B with {Y, Z} gives nodes X, Y and Z. These
                            // nodes follow HashSet enumeration order, which is not the order in
                            // which the definitions were found.
                            TreeNode currentNode = BuildAnalysisTreeNode(attdef);
                            if (currentNode != null)
                                analyseTreeView.Nodes.Add(currentNode);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Wrapped here without a user message, and then wrapped again by the outer
                        // catch with the user-facing message.
                        throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotConstructAnalyseTreeDebug, ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrown, not recovered; AnalyseActiveView wraps it once more.
                throw new Exceptions.AnalyseException(Properties.Resource.CouldNotConstructAnalyseTree, Properties.Resource.CouldNotConstructAnalyseTreeDebug, ex);
            }
        }
        
        /// <summary>
        /// This method builds the tree recursively, finds all of the sub-entities and adds them to
        /// the tree as sub nodes.
        /// </summary>
        /// <param name="entity">The entity to find the sub entities from</param>
        /// <returns>The tree node for the entity, or null if the entity is null</returns>
        private unsafe TreeNode BuildAnalysisTreeNode(ENTITY_t entity)
        {
            // The whole body is in one try. Because child nodes are built by recursion, a failure
            // deep in the tree is wrapped once per level on its way out.
            try
            {
            // If the incoming entity is null then there is an error somewhere, return null:
            if (entity == PelvaNex.Selralia.PK_.Unsafe.ENTITY_t.@null) { return null; }

            // Create some variables for us to use later:
            TreeNode node = null;
            // Holds each child node as it is built; a null child is skipped before it is added.
            TreeNode tmpNode = null;
            ERROR.code_t error = PelvaNex.Selralia.PK_.Unsafe.ERROR.code_t.no_errors;

            // Get the class of the incoming entity:
            PelvaNex.Selralia.PK_.Unsafe.CLASS_t entityClass;
            // The class chooses the branch below and is also stored in the node's Tag at the end.
            error = PelvaNex.Selralia.PK_.Unsafe.ENTITY.ask_class(entity, &entityClass);
            if (error != PelvaNex.Selralia.PK_.Unsafe.ERROR.code_t.no_errors) { throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotGetEntityClassDebug); }

            // =============================
            // ASSEMBLY
            // =============================
            if (entityClass == CLASS_t.ASSEMBLY)
            {
                // Labels are the resource prefix for the class followed by the entity value. The
                // same text also becomes the node Name at the end.
                node = new TreeNode(Properties.Resource.AssemblyEntityPrefix + entity.Value.ToString());
                
                // Assemblies only have a bunch of INSTANCES as sub-entities so we need to get them:
                int num_instances = 0;
                INSTANCE_t* instances = null;
                // Returns a newly allocated array of the assembly's instances, which is freed
                // after the children are built.
                error = PelvaNex.Selralia.PK_.Unsafe.ASSEMBLY.ask_instances((ASSEMBLY_t)entity, &num_instances, &instances);
                
                if(error != ERROR.code_t.no_errors) 
                    throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotGetAssemblyInstancesDebug);

                // Each instance is expanded recursively, so a part placed through several
                // instances appears once under each of them.
                for(int i = 0; i < num_instances; i++)
                {
                    tmpNode =  BuildAnalysisTreeNode(instances[i]);
                    if (tmpNode != null)
                        node.Nodes.Add(tmpNode);
                }
                
                // Only need to free memory if we we actually found any instances:
                if (num_instances > 0)
                {
                    // Freed only after the loop, because the loop reads from the array.
                    error = MEMORY.free(instances);
                    if(error != ERROR.code_t.no_errors) throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotFreeAnalyseMemoryDebug);
                }
            }
            // =============================
            // INSTANCE
            // =============================
            else if (entityClass == CLASS_t.INSTANCE)
            {
                node = new TreeNode(Properties.Resource.InstanceEntityPrefix + entity.Value.ToString());

                
                PelvaNex.Selralia.PK_.Unsafe.INSTANCE_sf_t instanceSF = new PelvaNex.Selralia.PK_.Unsafe.INSTANCE_sf_t();
                // The instance standard form supplies the instanced part and the instance's
                // transform. Both become child nodes.
                error = PelvaNex.Selralia.PK_.Unsafe.INSTANCE.ask(new INSTANCE_t(entity.Value), &instanceSF);
                
                if (error != ERROR.code_t.no_errors) 
                    throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotGetInstanceStandardFormDebug);
                
                // The instanced part is expanded in full under the instance node.
                tmpNode = BuildAnalysisTreeNode(instanceSF.part);
                if (tmpNode != null)
                    node.Nodes.Add(tmpNode);

                // A null transform yields no node, because the recursion returns null for the null
                // entity.
                tmpNode = BuildAnalysisTreeNode(instanceSF.transf);
                if (tmpNode != null)
                    node.Nodes.Add(tmpNode);
            }
            // =============================
            // BODY
            // =============================
            else if (entityClass == CLASS_t.BODY)
            {
                node = new TreeNode(Properties.Resource.BodyEntityPrefix + entity.Value.ToString());

                //find out what type of body this is
                BODY.type_t bodyType;
                // The body type decides which edges and vertices are listed directly under the
                // body: sheet and wire bodies list every edge; wire and general bodies list every
                // vertex; solids list only edges without faces and vertices without edges.
                error = BODY.ask_type((BODY_t)entity, &bodyType);
                
                if (error != ERROR.code_t.no_errors) 
                    throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotGetBodyTypeDebug);

                // Each body can have a set of faces as subentities:
                int num_faces = 0;
                FACE_t* faces = null;
                // Faces are listed first, and each face node expands into its loops, edges,
                // vertices and surface.
                error = PelvaNex.Selralia.PK_.Unsafe.BODY.ask_faces((BODY_t)entity, &num_faces, &faces);
                
                if (error != ERROR.code_t.no_errors) 
                    throw new Exceptions.AnalyseException("", "Could not get the faces from the body.");
                
                for (int i = 0; i < num_faces; i++)
                {
                    tmpNode = BuildAnalysisTreeNode(faces[i]);
                    if (tmpNode != null)
                        node.Nodes.Add(tmpNode);
                }

                // The faces array is freed before the edge loop, which reuses num_faces as an
                // output of EDGE.ask_faces. Keep this order, because after that point num_faces no
                // longer describes the faces array.
                if (num_faces > 0)
                    MEMORY.free(faces);

                //
                // Get the edges of the body:
                //
                int num_edges = 0;
                EDGE_t* edges = null;
                // All edges of the body are fetched, and the loop below picks which ones to show
                // at body level.
                error = PelvaNex.Selralia.PK_.Unsafe.BODY.ask_edges((BODY_t)entity, &num_edges, &edges);
                
                if (error != ERROR.code_t.no_errors) 
                    throw new Exceptions.AnalyseException("", "Could not get the edges from the body.");
                
                for (int i = 0; i < num_edges; i++)
                {
                    // Sheet and wire bodies show all of their edges:
                    if (bodyType == BODY.type_t.sheet || bodyType == BODY.type_t.wire)
                    {
                        // Sheet and wire bodies show every edge directly. General bodies show none
                        // at this level; their edges appear only under faces and loops.
                        tmpNode = BuildAnalysisTreeNode(edges[i]);
                        if (tmpNode != null)
                            node.Nodes.Add(tmpNode);
                    }
                    // Solid bodies only show the edges that have no faces:
                    else if (bodyType == BODY.type_t.solid)
                    {
                        // Passing null for the array asks only for the count. num_faces is reused
                        // as that count.
                        EDGE.ask_faces(edges[i], &num_faces, null);

                        // On a solid, an edge with faces is already reached through a face's
                        // loops, so only edges without faces are added here.
                        if (num_faces == 0)
                        {
                            tmpNode = BuildAnalysisTreeNode(edges[i]);
                            if (tmpNode != null)
                                node.Nodes.Add(tmpNode);
                        }
                    }
                }

                // Freed before the vertex loop, which reuses num_edges as an output.
                if (num_edges > 0)
                    MEMORY.free(edges);
                
                //
                // Get the vertices of the body:
                //
                int num_vertices = 0;
                VERTEX_t* vertices = null;
                // All vertices of the body are fetched, and the loop below chooses which ones to
                // show at body level.
                error = PelvaNex.Selralia.PK_.Unsafe.BODY.ask_vertices((BODY_t)entity, &num_vertices, &vertices);
                
                if (error != ERROR.code_t.no_errors) 
                    throw new Exceptions.AnalyseException("", "Could not get the vertices from the body.");
                
                for (int i = 0; i < num_vertices; i++)
                {
                    // Wire and general bodies show all of their vertices:
                    if (bodyType == BODY.type_t.wire  || bodyType == BODY.type_t.general)
                    {
                        // Wire and general bodies show every vertex directly. Sheet bodies show
                        // none at this level.
                        tmpNode = BuildAnalysisTreeNode(vertices[i]);
                        if (tmpNode != null)
                            node.Nodes.Add(tmpNode);
                    }
                    // Solid bodies only show the vertices that have no edges:
                    else if (bodyType == BODY.type_t.solid)
                    {
                        // Only the count of oriented edges is requested; both array outputs are
                        // passed as null.
                        VERTEX.ask_oriented_edges(vertices[i], &num_edges, null, null);

                        // A vertex with edges is already reached through an edge node, so only
                        // vertices with no edges are added for a solid.
                        if (num_edges == 0)
                        {
                            tmpNode = BuildAnalysisTreeNode(vertices[i]);
                            if (tmpNode != null)
                                node.Nodes.Add(tmpNode);
                        }
                    }
                }

                // The vertex array is freed only when it is non-empty.
                if (num_vertices > 0)
                    MEMORY.free(vertices);
            }
            // =============================
            // LOOP
            // =============================
            else if (entityClass == CLASS_t.LOOP)
            {
                // A loop lists its edges. When it has none, it lists its vertices instead.
                node = new TreeNode(Properties.Resource.LoopEntityPrefix + entity.Value.ToString());

                // What can be found on loops is a set of edges:
                int num_edges = 0;
                EDGE_t* edges = null;
                // The edge array is allocated by the modeller and freed below once the child nodes
                // are built.
                error = PelvaNex.Selralia.PK_.Unsafe.LOOP.ask_edges((LOOP_t)entity, &num_edges, &edges);
                
                if (error != ERROR.code_t.no_errors) 
                    throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotGetEdgesFromLoopDebug);
                
                // Process these edges if we found any, else get any vertices:
                if (num_edges > 0)
                {
                    for (int i = 0; i < num_edges; i++)
                    {
                        // Each edge expands into its vertices, its curve and its fins, so the same
                        // vertex can appear under several edges.
                        tmpNode = BuildAnalysisTreeNode(edges[i]);
                        if (tmpNode != null)
                            node.Nodes.Add(tmpNode);
                    }
                    
                    // Only need to free memory if we we actually found any edges:
                    error = MEMORY.free(edges);
                    // A failed free stops the build of this node and of all nodes above it.
                    if (error != ERROR.code_t.no_errors) 
                    throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotFreeAnalyseMemoryDebug);
                }
                else
                {
                    // Reached when the loop has no edges; its vertices are listed directly
                    // instead.
                    int num_vertices = 0;
                    VERTEX_t* vertices = null;
                    error = PelvaNex.Selralia.PK_.Unsafe.LOOP.ask_vertices((LOOP_t)entity, &num_vertices, &vertices);
                    
                    if (error != ERROR.code_t.no_errors) 
                        throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotGetVerticesFromLoopDebug);
                    
                    if (num_vertices > 0)
                    {
                        for (int i = 0; i < num_vertices; i++)
                        {
                            // Each vertex expands into its point.
                            tmpNode = BuildAnalysisTreeNode(vertices[i]);
                            if (tmpNode != null)
                                node.Nodes.Add(tmpNode);
                        }
                        
                        // Only need to free memory if we we actually found any vertices:
                        error = MEMORY.free(vertices);
                        if (error != ERROR.code_t.no_errors) throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotFreeAnalyseMemoryDebug);
                    }
                }
            }
            // =============================
            // FACE
            // =============================
            else if (entityClass == CLASS_t.FACE)
            {
                // A face lists its loops first, then its surface.
                node = new TreeNode(Properties.Resource.FaceEntityPrefix + entity.Value.ToString());

                int num_loops = 0;
                LOOP_t* loops = null;
                // The loop array is freed after its child nodes are built.
                error = PelvaNex.Selralia.PK_.Unsafe.FACE.ask_loops((FACE_t)entity, &num_loops, &loops);
                
                if (error != ERROR.code_t.no_errors)
                    throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotGetLoopsFromFaceDebug);
                
                for (int i = 0; i < num_loops; i++)
                {
                    // Each loop expands into its edges, or into its vertices when it has no edges.
                    tmpNode = BuildAnalysisTreeNode(loops[i]);
                    if (tmpNode != null)
                        node.Nodes.Add(tmpNode);
                }

                // Only need to free memory if we we actually found any loops:
                if (num_loops > 0)
                {
                    // The loop array is freed only when it is non-empty.
                    error = MEMORY.free(loops);
                    if (error != ERROR.code_t.no_errors) throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotFreeAnalyseMemoryDebug);
                }
                
                //
                // Finally get the surface that describes this face:
                //
                SURF_t surface = (SURF_t)ENTITY_t.@null;
                // Asked after the loops, so the surface node is added after the loop nodes.
                error = PelvaNex.Selralia.PK_.Unsafe.FACE.ask_surf((FACE_t)entity, &surface);
                
                if(error != ERROR.code_t.no_errors) 
                    throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotGetSurfaceFromFaceDebug);
                
                // A face without a surface simply gets no surface child.
                if(surface != (SURF_t)PelvaNex.Selralia.PK_.Unsafe.ENTITY_t.@null)
                {
                    tmpNode = BuildAnalysisTreeNode(surface);
                    if (tmpNode != null)
                        node.Nodes.Add(tmpNode);
                }
            }
            // =============================
            // EDGE
            // =============================
            else if (entityClass == CLASS_t.EDGE)
            {
                // An edge lists up to two vertices, then its curve, then its fins.
                node = new TreeNode(Properties.Resource.EdgeEntityPrefix + entity.Value.ToString());

                //
                // Add the edge vertices, do this first since unless its a closed edge then there will be more than one vertex.
                //
                VERTEX_t[] vertices = new VERTEX_t[2];
                // fixed pins the two-element managed array so the native call can write both end
                // vertices into it. The array must keep room for two handles.
                unsafe
                {
                    fixed (VERTEX_t* vertices_ptr = vertices)
                    {
                        error = PelvaNex.Selralia.PK_.Unsafe.EDGE.ask_vertices((EDGE_t)entity, vertices_ptr);
                    }
                }

                if (error != ERROR.code_t.no_errors) 
                        throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotGetVerticesFromEdgeDebug);
                
                // The array was allocated above, so this condition holds whenever the call
                // succeeded.
                if (vertices != null)
                {
                    // A null first vertex is skipped.
                    if (vertices[0] != (VERTEX_t)PelvaNex.Selralia.PK_.Unsafe.ENTITY_t.@null)
                    {
                        tmpNode = BuildAnalysisTreeNode(vertices[0]);
                        if (tmpNode != null)
                            node.Nodes.Add(tmpNode);
                    }
                    
                    // Sometimes wires return a null pointer for one of the vertices, so don't add this node if that's the case:
                    if (vertices[1] != (VERTEX_t)PelvaNex.Selralia.PK_.Unsafe.ENTITY_t.@null && vertices[0] != vertices[1])
                    {
                        // The second vertex is skipped when it is null or equal to the first. A
                        // closed edge that starts and ends at the same vertex therefore shows that
                        // vertex only once.
                        tmpNode = BuildAnalysisTreeNode(vertices[1]);
                        if (tmpNode != null)
                            node.Nodes.Add(tmpNode);
                    }
                }
                
                //
                // Find the curve geometry (if any) that this edge relies upon:
                //
                PelvaNex.Selralia.PK_.Unsafe.CURVE_t curve_geom = (PelvaNex.Selralia.PK_.Unsafe.CURVE_t)PelvaNex.Selralia.PK_.Unsafe.ENTITY_t.@null;
                // The edge's own curve is asked for first.
                error = PelvaNex.Selralia.PK_.Unsafe.EDGE.ask_curve((EDGE_t)entity, &curve_geom);
                
                if (error != ERROR.code_t.no_errors) 
                    throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotGetCurveFromEdgeDebug);
                
                // Query edge_ask_curve_nmnl only if no curve was actually found:
                if (curve_geom == (PelvaNex.Selralia.PK_.Unsafe.CURVE_t)PelvaNex.Selralia.PK_.Unsafe.ENTITY_t.@null)
                {
                    // Only when the edge has no curve of its own is its nominal curve asked for
                    // and shown in its place.
                    error = PelvaNex.Selralia.PK_.Unsafe.EDGE.ask_curve_nmnl((EDGE_t)entity, &curve_geom);
                    
                    if (error != ERROR.code_t.no_errors) 
                        throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotGetCurveFromEdgeDebug);
                }

                // If neither query gives a curve, no curve node is added.
                if (curve_geom != (PelvaNex.Selralia.PK_.Unsafe.CURVE_t)PelvaNex.Selralia.PK_.Unsafe.ENTITY_t.@null)
                {
                    tmpNode = BuildAnalysisTreeNode(curve_geom);
                    if (tmpNode != null)
                        node.Nodes.Add(tmpNode);
                }

                //
                // Finally find the fins of the edge if any:
                //
                int num_fins = 0;
                FIN_t* fins = null;
                // The fins array is allocated by the modeller and freed after the child nodes are
                // built.
                error = PelvaNex.Selralia.PK_.Unsafe.EDGE.ask_fins((EDGE_t)entity, &num_fins, &fins);
                
                if (error != ERROR.code_t.no_errors) 
                    throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotGetFinsFromEdgeDebug);
                
                for (int i = 0; i < num_fins; i++)
                {
                    // Each fin node shows the fin's curve, if it has one.
                    tmpNode = BuildAnalysisTreeNode(fins[i]);
                    if (tmpNode != null)
                        node.Nodes.Add(tmpNode);
                }

                // Only need to free memory if we we actually found any fins:
                if (num_fins > 0)
                {
                    // The fins array is freed only when it is non-empty.
                    error = MEMORY.free(fins);
                    if (error != ERROR.code_t.no_errors) throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotFreeAnalyseMemoryDebug);
                }
            }
            // =============================
            // FIN
            // =============================
            else if (entityClass == CLASS_t.FIN)
            {
                // A fin lists only its curve, if it has one.
                node = new TreeNode(Properties.Resource.FinEntityPrefix + entity.Value.ToString());

                //
                // Find the curve geometry (if any) that this fin relies upon:
                //
                PelvaNex.Selralia.PK_.Unsafe.CURVE_t curve_geom = (PelvaNex.Selralia.PK_.Unsafe.CURVE_t)PelvaNex.Selralia.PK_.Unsafe.ENTITY_t.@null;
                // The fin's curve is asked for directly, with no nominal-curve fallback as in the
                // edge branch.
                error = PelvaNex.Selralia.PK_.Unsafe.FIN.ask_curve((FIN_t)entity, &curve_geom);
                
                if (error != ERROR.code_t.no_errors) 
                    throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotGetCurveFromFinDebug);

                if (curve_geom != (PelvaNex.Selralia.PK_.Unsafe.CURVE_t)PelvaNex.Selralia.PK_.Unsafe.ENTITY_t.@null)
                {
                    tmpNode = BuildAnalysisTreeNode(curve_geom);
                    if (tmpNode != null)
                        node.Nodes.Add(tmpNode);
                }
            }
            // =============================
            // SURFACES - ZERO SUB-ENTITIES
            // =============================
            else if (entityClass == CLASS_t.SURFACE ||
                     entityClass == CLASS_t.OFFSET ||
                     entityClass == CLASS_t.B_SURFACE ||
                     entityClass == CLASS_t.CONE ||
                     entityClass == CLASS_t.CYLINDER ||
                     entityClass == CLASS_t.FOREIGN_SURFACE ||
                     entityClass == CLASS_t.SWEPT ||
                     entityClass == CLASS_t.PLANE ||
                     entityClass == CLASS_t.SPHERE ||
                     entityClass == CLASS_t.BLEND_SURFACE ||
                     entityClass == CLASS_t.SPUN ||
                     entityClass == CLASS_t.TORUS)
            {
                // Every surface class gets the same label prefix and no children from this branch.
                // Owning groups and attributes are still added by the steps after the branches.
                node = new TreeNode(Properties.Resource.SurfaceEntityPrefix + entity.Value.ToString());
            }
            // =============================
            // CURVES - ZERO SUB-ENTITIES
            // =============================
            else if (entityClass == CLASS_t.CURVE ||
                     entityClass == CLASS_t.B_CURVE ||
                     entityClass == CLASS_t.CIRCLE ||
                     entityClass == CLASS_t.SP_CURVE ||
                     entityClass == CLASS_t.ELLIPSE ||
                     entityClass == CLASS_t.FOREIGN_CURVE ||
                     entityClass == CLASS_t.PCURVE ||
                     entityClass == CLASS_t.STRAIGHT ||
                     entityClass == CLASS_t.INTERSECTION ||
                     entityClass == CLASS_t.TRANS_CURVE)
            {
                // Every curve class gets the same label prefix and no children from this branch.
                node = new TreeNode(Properties.Resource.CurveEntityPrefix + entity.Value.ToString());
            }
            // =============================
            // VERTEX
            // =============================
            else if (entityClass == CLASS_t.VERTEX)
            {
                // A vertex lists its point.
                node = new TreeNode(Properties.Resource.VertexEntityPrefix + entity.Value.ToString());

                PelvaNex.Selralia.PK_.Unsafe.POINT_t vertex_point_geom = (PelvaNex.Selralia.PK_.Unsafe.POINT_t)PelvaNex.Selralia.PK_.Unsafe.ENTITY_t.@null;
                // A failed query throws; a null point simply produces no child, because the
                // recursion returns null for it.
                error = PelvaNex.Selralia.PK_.Unsafe.VERTEX.ask_point((VERTEX_t)entity, &vertex_point_geom);
                
                if (error != ERROR.code_t.no_errors) 
                    throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotGetPointFromVertexDebug);
                
                // The point node becomes the vertex's only child from this branch.
                tmpNode = BuildAnalysisTreeNode(vertex_point_geom);
                if (tmpNode != null)
                    node.Nodes.Add(tmpNode);
            }
            // =============================
            // POINT - ZERO SUB-ENTITIES
            // =============================
            else if (entityClass == CLASS_t.POINT)
            {
                // Points have no sub-entities.
                node = new TreeNode(Properties.Resource.PointEntityPrefix + entity.Value.ToString());
            }
            // =============================
            // TRANSFORM - ZERO SUB-ENTITIES
            // =============================
            else if (entityClass == CLASS_t.TRANSFORM)
            {
                // Transforms appear under instance nodes and have no sub-entities.
                node = new TreeNode(Properties.Resource.TransformEntityPrefix + entity.Value.ToString());
            }
            // =============================
            // ATTRIBUTE
            // =============================
            else if (entityClass == CLASS_t.ATTRIB)
            {
                // An attribute's details go into the node's tooltip. If the definition or its
                // standard form cannot be read, the node is still added, just without a tooltip.
                node = new TreeNode(Properties.Resource.AttributeEntityPrefix + entity.Value.ToString());

                //
                // Get the attribute definition:
                //
                ATTDEF_t attdef = (ATTDEF_t)PelvaNex.Selralia.PK_.Unsafe.ENTITY_t.@null;
                // Unlike the topology queries, a failure here does not throw; it only skips the
                // tooltip.
                error = PelvaNex.Selralia.PK_.Unsafe.ATTRIB.ask_attdef((ATTRIB_t)entity, &attdef);

                if (error == ERROR.code_t.no_errors)
                {
                    PelvaNex.Selralia.PK_.Unsafe.ATTDEF.sf_2_t attdef_sf;
                    
                    // The standard form gives the definition's name, number of fields and field
                    // types.
                    error = PelvaNex.Selralia.PK_.Unsafe.ATTDEF.ask_2(attdef, &attdef_sf);
                    if (error == ERROR.code_t.no_errors)
                    {
                        // Turns the native name into the string used in the tooltip.
                        string attdefName = StringUtilities.ByteArrayToString(attdef_sf.name);

                        // Set the tool tip text so that it shows the attribute definition details on mouse over:
                        node.ToolTipText = "Attdef Name: " + attdefName;

                        //
                        // Get the values in the attribute fields:
                        //
                        for (int i = 0; i < attdef_sf.n_fields; i++)
                        {
                            // Each field starts empty. Field types not handled below stay empty
                            // but still get a tooltip line.
                            string fieldText = "";

                            if (attdef_sf.field_types[i] == PelvaNex.Selralia.PK_.Unsafe.ATTDEF.field_type_t.string_field)
                            {
                                byte* fieldValue = null;
                                // The string returned for a string field is converted and then
                                // freed.
                                error = PelvaNex.Selralia.PK_.Unsafe.ATTRIB.ask_string((ATTRIB_t)entity, i, &fieldValue);
                                if (error == ERROR.code_t.no_errors && fieldValue != null)
                                {
                                    fieldText = StringUtilities.ByteArrayToString(fieldValue);
                                    MEMORY.free(fieldValue);
                                }
                            }
                            else if (attdef_sf.field_types[i] == PelvaNex.Selralia.PK_.Unsafe.ATTDEF.field_type_t.int_field)
                            {
                                int num_elements;
                                int* values;
                                // Integer values are joined with ", ". For example, values 3, 5
                                // and 8 give "3, 5, 8".
                                error = PelvaNex.Selralia.PK_.Unsafe.ATTRIB.ask_ints((ATTRIB_t)entity, i, &num_elements, &values);
                                if (error == ERROR.code_t.no_errors)
                                {
                                    for (int j = 0; j < num_elements; j++)
                                    {
                                        // Each integer value is appended in turn.
                                        fieldText += values[j];

                                        // No separator follows the last value.
                                        if (j < num_elements - 1) fieldText += ", ";

                                    }
                                    // The values array is freed only when it is non-empty.
                                    if (num_elements > 0) MEMORY.free(values);
                                }
                            }
                            else if (attdef_sf.field_types[i] == PelvaNex.Selralia.PK_.Unsafe.ATTDEF.field_type_t.float_field)
                            {
                                int num_elements;
                                double* values;
                                // Doubles are concatenated with the current culture's default
                                // formatting, so 0.5 can appear as "0,5" under a culture that uses
                                // a decimal comma.
                                error = PelvaNex.Selralia.PK_.Unsafe.ATTRIB.ask_doubles((ATTRIB_t)entity, i, &num_elements, &values);
                                if (error == ERROR.code_t.no_errors)
                                {
                                    for (int j = 0; j < num_elements; j++)
                                    {
                                        fieldText += values[j];

                                        if (j < num_elements - 1) fieldText += ", ";
                                    }
                                    if (num_elements > 0) MEMORY.free(values);
                                }
                            }
                            else if (attdef_sf.field_types[i] == PelvaNex.Selralia.PK_.Unsafe.ATTDEF.field_type_t.unicode_string_field)
                            {
                                char* fieldValue = null;
                                // The returned wide string is read up to its null terminator by
                                // the string constructor, then freed.
                                error = PelvaNex.Selralia.PK_.Unsafe.ATTRIB._ask_ustring((ATTRIB_t)entity, i, &fieldValue);
                                if (error == ERROR.code_t.no_errors && fieldValue != null)
                                {
                                    fieldText = new string(fieldValue);
                                    MEMORY.free(fieldValue);
                                }
                            }
                            
                            // Each field adds a line. For example, a definition named N with one
                            // integer field holding 3 and 5 gives the tooltip "Attdef Name: N",
                            // then a new line, then "Field 0: 3, 5".
                            node.ToolTipText += System.Environment.NewLine + "Field " + i + ": " + fieldText;
                        }
                    }
                }
            }
            // =============================
            // ATTDEF
            // =============================
            else if (entityClass == CLASS_t.ATTDEF)
            {
                // An attribute definition shows its name and class in a tooltip. If its standard
                // form cannot be read, there is no tooltip.
                node = new TreeNode(Properties.Resource.AttdefEntityPrefix + entity.Value.ToString());

                //set the tool tip text so that it shows the attribute definition details on mouse over:
                PelvaNex.Selralia.PK_.Unsafe.ATTDEF.sf_2_t attdefSF;
                // The standard form read here supplies both the name and the class shown in the
                // tooltip.
                error = PelvaNex.Selralia.PK_.Unsafe.ATTDEF.ask_2((ATTDEF_t)entity, &attdefSF);

                if (error == ERROR.code_t.no_errors)
                {
                    string attdefName = StringUtilities.ByteArrayToString(attdefSF.name);

                    // Find out what the class of this attdef is:
                    string attdefClass = "";
                    // Maps the definition class to a short label. Any class not listed falls
                    // through to "Unknown".
                    if (attdefSF.attdef_class == PelvaNex.Selralia.PK_.Unsafe.ATTDEF.class_t.ps_public_class)
                    {
                        attdefClass = "1";
                    }
                    else if (attdefSF.attdef_class == PelvaNex.Selralia.PK_.Unsafe.ATTDEF.class_t.ug_public_class)
                    {
                        attdefClass = "2";
                    }
                    else if (attdefSF.attdef_class == PelvaNex.Selralia.PK_.Unsafe.ATTDEF.class_t.ug_to_pstran_class)
                    {
                        attdefClass = "3";
                    }
                    else if (attdefSF.attdef_class == PelvaNex.Selralia.PK_.Unsafe.ATTDEF.class_t.ps_to_ug_class)
                    {
                        attdefClass = "4";
                    }
                    else if (attdefSF.attdef_class == PelvaNex.Selralia.PK_.Unsafe.ATTDEF.class_t.ug_future_class)
                    {
                        attdefClass = "5";
                    }

                    else if (attdefSF.attdef_class == PelvaNex.Selralia.PK_.Unsafe.ATTDEF.class_t.ug_to_ps_class)
                    {
                        attdefClass = "6";
                    }
                    else if (attdefSF.attdef_class == PelvaNex.Selralia.PK_.Unsafe.ATTDEF.class_t.any_class)
                    {
                        attdefClass = "7";
                    }
                    else if (attdefSF.attdef_class == PelvaNex.Selralia.PK_.Unsafe.ATTDEF.class_t.internal_class)
                    {
                        attdefClass = "Internal";
                    }
                    else
                    {
                        attdefClass = "Unknown";
                    }
                    
                    // The tooltip has two lines, name and class, assigned in that order.
                    node.ToolTipText = "Attdef Name: " + attdefName;
                    node.ToolTipText += System.Environment.NewLine;
                    node.ToolTipText += "Class: " + attdefClass;
                }
            }
            // =============================
            // GROUP
            // =============================
            else if (entityClass == CLASS_t.GROUP)
            {
                // Group members are not listed. Instead a group node appears under each entity
                // that belongs to the group, through the owning-groups step below.
                node = new TreeNode(Properties.Resource.GroupEntityPrefix + entity.Value.ToString());
            }

            // =============================
            // POST PROCESSING CHECKS
            // =============================

            // Assemblies and bodies can hold construction geometry, so add it to the tree:
            if (entityClass == CLASS_t.ASSEMBLY || entityClass == CLASS_t.BODY)
            {
                // See if there are any construction curves on the current part:
                int numConstructionCurves = 0;
                // Runs for assemblies and bodies only. The entity is cast to PART_t to query its
                // construction curves, surfaces and points, which are added after the branch's own
                // children.
                CURVE_t* constructionCurves;
                // The curves array is allocated by the modeller; a failed query throws.
                error = PelvaNex.Selralia.PK_.Unsafe.PART.ask_construction_curves((PART_t)entity, &numConstructionCurves, &constructionCurves);

                if (error != ERROR.code_t.no_errors) 
                    throw new Exceptions.AnalyseException("", "Could not get the construction curves from the body.");

                // Add them to the tree:
                for (int i = 0; i < numConstructionCurves; i++)
                {
                    tmpNode = BuildAnalysisTreeNode(constructionCurves[i]);
                    if (tmpNode != null)
                        node.Nodes.Add(tmpNode);
                }

                // Only need to free memory if we we actually found any curves:
                if (numConstructionCurves > 0)
                {
                    // Freed only when non-empty. The result of the free is not checked, unlike
                    // most other frees here.
                    MEMORY.free(constructionCurves);
                }

                // See if there are any construction surfaces on the current part:
                int numConstructionSurfaces = 0;
                SURF_t* constructionSurfaces;
                // Construction surfaces, handled in the same way as the construction curves.
                error = PelvaNex.Selralia.PK_.Unsafe.PART.ask_construction_surfs((PART_t)entity, &numConstructionSurfaces, &constructionSurfaces);

                if (error != ERROR.code_t.no_errors) 
                    throw new Exceptions.AnalyseException("", "Could not get the construction surfaces from the body.");

                // Add them to the tree:
                for (int i = 0; i < numConstructionSurfaces; i++)
                {
                    tmpNode = BuildAnalysisTreeNode(constructionSurfaces[i]);
                    if (tmpNode != null)
                        node.Nodes.Add(tmpNode);
                }

                // Only need to free memory if we we actually found any surfaces:
                if (numConstructionSurfaces > 0)
                {
                    MEMORY.free(constructionSurfaces);
                }

                // See if there are any construction points on the current part:
                int numConstructionPoints = 0;
                POINT_t* constructionPoints;
                // Construction points, handled in the same way as the construction curves.
                error = PelvaNex.Selralia.PK_.Unsafe.PART.ask_construction_points((PART_t)entity, &numConstructionPoints, &constructionPoints);

                if (error != ERROR.code_t.no_errors) 
                    throw new Exceptions.AnalyseException("", "Could not get the construction points from the body.");

                // Add them to the tree:
                for (int i = 0; i < numConstructionPoints; i++)
                {
                    tmpNode = BuildAnalysisTreeNode(constructionPoints[i]);
                    if (tmpNode != null)
                        node.Nodes.Add(tmpNode);
                }

                // Only need to free memory if we we actually found any points:
                if (numConstructionPoints > 0)
                {
                    MEMORY.free(constructionPoints);
                }
            }

            {
                // Runs for every class, so any entity that belongs to a group gets a child node
                // per owning group.
                int numOwningGroups = 0;
                GROUP_t* owningGroups;
                // The owning-groups array is allocated by the modeller; a failed query throws.
                error = ENTITY.ask_owning_groups(entity, &numOwningGroups, &owningGroups);

                if (error != ERROR.code_t.no_errors) throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotGetGroupsDebug);

                for (int i = 0; i < numOwningGroups; i++)
                {
                    tmpNode = BuildAnalysisTreeNode(owningGroups[i]);
                    if (tmpNode != null)
                        node.Nodes.Add(tmpNode);
                }

                // Only need to free memory if we we actually found any groups:
                if (numOwningGroups > 0)
                {
                    error = MEMORY.free(owningGroups);
                    if (error != ERROR.code_t.no_errors) throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotFreeAnalyseMemoryDebug);
                }
            }

            {
                // Also runs for every class. Attribute nodes are the last children added, after
                // the groups.
                int numAttributes = 0;
                ATTRIB_t* attributes;
                error = ENTITY.ask_attribs(entity, (ATTDEF_t)PelvaNex.Selralia.PK_.Unsafe.ENTITY_t.@null, &numAttributes, &attributes);

                if (error != ERROR.code_t.no_errors) throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotGetAttributesDebug);

                // Each attribute becomes a child node with its own field tooltip.
                for (int i = 0; i < numAttributes; i++)
                {
                    tmpNode = BuildAnalysisTreeNode(attributes[i]);
                    if (tmpNode != null)
                        node.Nodes.Add(tmpNode);
                }

                // Only have to free memory if we we actually found any attributes:
                if (numAttributes > 0)
                {
                    error = MEMORY.free(attributes);
                    if (error != ERROR.code_t.no_errors) throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotFreeAnalyseMemoryDebug);
                }

                // set the name of the node so that it is easier to search for:
                node.Name = node.Text;

                // Associate the entity with this tree node by storing it as a tag:
                node.Tag = new Pair<int, CLASS_t>(entity.Value, entityClass);

                // Name and Tag are assigned just above, after all children are built, and only on
                // this path. Every handler in the control reads the entity value and class back
                // from this Tag pair.
                return node;
            }
            }
            catch (Exception ex)
            {
                // Wrapped once per recursion level on the way out.
                throw new Exceptions.AnalyseException(Properties.Resource.CouldNotConstructAnalyseTree, Properties.Resource.CouldNotConstructAnalyseTreeDebug, ex);
            }
        }

        /// <summary>
        /// Finds all the tree nodes below the given parent (or the whole tree if the parent is null) that hold the given entity.
        /// </summary>
        private TreeNode[] FindNodeByEntity(ENTITY_t entity, TreeNode parent)
        {            
            // Depth-first, pre-order search. Callers take element 0, which is the first match in
            // tree order.
            try
            {
                List<TreeNode> treeNodes = new List<TreeNode>();

                if (parent == null)
                {
                    // A null parent means the search covers every root node.
                    for (int i = 0; i < analyseTreeView.Nodes.Count; i++)
                    {
                        TreeNode[] currentNodes = FindNodeByEntity(entity, analyseTreeView.Nodes[i]);
                        if (currentNodes != null)
                        {
                            for (int j = 0; j < currentNodes.Length; j++)
                            {
                                treeNodes.Add(currentNodes[j]);
                            }
                        }
                    }
                }
                else
                {
                    // Matches on the entity value alone, not on the class. Untagged nodes such as
                    // the placeholder never match.
                    if (parent.Tag != null && ((Pair<int, CLASS_t>)parent.Tag).First == entity.Value)
                    {
                        treeNodes.Add(parent);
                    }

                    // Children are searched after the parent, so a parent match comes before any
                    // match below it.
                    for (int i = 0; i < parent.Nodes.Count; i++)
                    {
                        TreeNode[] currentNodes = FindNodeByEntity(entity, parent.Nodes[i]);
                        if (currentNodes != null)
                        {
                            for (int j = 0; j < currentNodes.Length; j++)
                            {
                                treeNodes.Add(currentNodes[j]);
                            }
                        }
                    }
                }

                // Returns an empty array, never null, when nothing matches.
                return treeNodes.ToArray();
            }
            catch (Exception ex)
            {
                throw new Exceptions.AnalyseException(Properties.Resource.CouldNotFindNodeByEntity, Properties.Resource.CouldNotFindNodeByEntityDebug, ex);
            }
        }

        /// <summary>
        /// Composes the transforms of the instance nodes above the given node, innermost first, so
        /// that an entity reached through assembly instances is placed as in the assembly.
        /// </summary>
        /// <returns>The composed transform, or the null transform if no instance above the node has one</returns>
        private unsafe TRANSF_t GetNodeTransform(TreeNode node)
        {
            try
            {
                ERROR.code_t error = ERROR.code_t.no_errors;
                TRANSF_t nodeTransf = (TRANSF_t)ENTITY_t.@null;
                bool isComposedTransf = false;

                // Walks from the node's parent up to the root, so the node's own Tag is never
                // read.
                for (TreeNode parent = node.Parent; parent != null; parent = parent.Parent)
                {
                    // Ancestors that are not instances, such as bodies, faces and loops, add
                    // nothing.
                    if (parent.Tag == null || ((Pair<int, CLASS_t>)parent.Tag).Second != CLASS_t.INSTANCE)
                        continue;

                    INSTANCE_sf_t instanceSF = new INSTANCE_sf_t();
                    // The transform is read from the instance's standard form each time rather
                    // than stored in the tree.
                    error = INSTANCE.ask(new INSTANCE_t(((Pair<int, CLASS_t>)parent.Tag).First), &instanceSF);
                    if (error != ERROR.code_t.no_errors)
                        throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotGetInstanceStandardFormDebug);

                    // An instance without a transform places its part unchanged.
                    if (instanceSF.transf == ENTITY_t.@null)
                        continue;

                    // The first transform found is used as it is; it belongs to its instance and
                    // is never deleted here.
                    if (nodeTransf == ENTITY_t.@null)
                    {
                        nodeTransf = instanceSF.transf;
                    }
                    else
                    {
                        // The inner transform is applied first, then the one of the enclosing instance:
                        TRANSF_t combinedTransf = (TRANSF_t)ENTITY_t.@null;
                        // Example: an entity under instance I1 with transform t1, itself inside an
                        // assembly under instance I2 with t2. First t1 is taken, then combined =
                        // transform(t1, t2). A third instance I3 with t3 gives transform(combined,
                        // t3), and the earlier combined transform is then deleted.
                        error = TRANSF.transform(nodeTransf, instanceSF.transf, &combinedTransf);
                        if (error != ERROR.code_t.no_errors)
                            throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotCombineTransformsDebug);

                        // A transform composed on the way up is temporary once it has been combined again:
                        if (isComposedTransf)
                        {
                            // Only transforms created by this method are deleted; transforms owned
                            // by instances never are.
                            ENTITY_t[] temporaryTransfs = new ENTITY_t[] { nodeTransf };
                            fixed (ENTITY_t* temporaryTransfsPtr = temporaryTransfs)
                            {
                                error = ENTITY.delete(1, temporaryTransfsPtr);
                            }
                            if (error != ERROR.code_t.no_errors)
                                throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotDeleteTemporaryEntitiesDebug);
                        }

                        nodeTransf = combinedTransf;
                        isComposedTransf = true;
                    }
                }

                // Returns the null transform, an instance's own transform, or a new composed
                // transform created here. In both callers, the result goes into a plugin event.
                return nodeTransf;
            }
            catch (Exception ex)
            {
                // Rethrown wrapped; the calling handlers report and recover.
                throw new Exceptions.AnalyseException(Properties.Resource.CouldNotGetNodeTransform, Properties.Resource.CouldNotGetNodeTransformDebug, ex);
            }
        }

        /// <summary>
        /// Resizes the bounds of the control so that it is positioned in the top left of the screen.
        /// </summary>
        private void ResizeCtrl()
        {
            try
            {
                if (m_LeftLayout)
                {
                    // With the designer sizes, the 200-pixel panel inside a border panel 201
                    // pixels wide leaves one white pixel on the left in left layout, or on the
                    // right otherwise.
                    analysisMainGradientPanel.Left = 1;
                }
                else
                {
                    analysisMainGradientPanel.Left = 0;
                }

                analysisMainGradientPanel.Top = 1;

                // The border panel is sized from the main panel: the designer height of 408 gives
                // 410 and the width of 200 gives 201.
                borderPanel.Height = analysisMainGradientPanel.Height + 2;
                borderPanel.Width = analysisMainGradientPanel.Width + 1;

                analysisTitleLabel.Left = 0;
                // The title label is placed 14 pixels down and made as wide as the border panel.
                analysisTitleLabel.Top = 14;
                analysisTitleLabel.Width = borderPanel.Width;

                // The rounded title corner follows the layout side: top left for the left layout,
                // top right otherwise.
                if(m_LeftLayout)
                    analysisTitleLabel.RoundedCorners = new Corner[] { Corner.TopLeft };
                else
                    analysisTitleLabel.RoundedCorners = new Corner[] { Corner.TopRight };
                
                // The border panel starts directly under the title label: 22 + 14 = 36 with the
                // designer label height.
                borderPanel.Left = 0; borderPanel.Top = analysisTitleLabel.Height + analysisTitleLabel.Top;

                this.Width = borderPanel.Width;
                // The control's own size is derived from its parts: 201 wide and 410 + 22 + 14 =
                // 446 high with the designer sizes.
                this.Height = borderPanel.Height + analysisTitleLabel.Height + analysisTitleLabel.Top;
            }
            catch (Exception ex)
            {
                // Rethrown; the constructor and UpdateUIElements let it propagate.
                throw new Exceptions.AnalyseException(Properties.Resource.CouldNotResizeAnalyseControl, Properties.Resource.CouldNotResizeAnalyseControlDebug, ex);
            }
        }

        private unsafe void SelectEntity(ENTITY_t selectedEntity, TRANSF_t selectedTransf)
        {
            try
            {
                // Shows the entity's class name, passed through the current culture's ToTitleCase,
                // and its identifier in the labels. Unless m_EntityBeingSelected is set, it then
                // sends the SelectEntity plugin event with the entity and its transform.
                PelvaNex.Selralia.PK_.Unsafe.ERROR.code_t error = PelvaNex.Selralia.PK_.Unsafe.ERROR.code_t.no_errors;

                if (selectedEntity != PelvaNex.Selralia.PK_.Unsafe.ENTITY_t.@null)
                {
                    // Get the class of the current entity:
                    PelvaNex.Selralia.PK_.Unsafe.CLASS_t entityClass;
                    // The class is asked for again from the modeller rather than taken from the
                    // node's Tag.
                    error = PelvaNex.Selralia.PK_.Unsafe.ENTITY.ask_class(selectedEntity, &entityClass);
                    if (error != PelvaNex.Selralia.PK_.Unsafe.ERROR.code_t.no_errors) { throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotGetEntityClassDebug); }

                    // Update the entity type field:
                    entityTypeLbl.Text = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(entityClass.ToString());

                    // Get the ident of the current entity:
                    int nodeIdent = 0;
                    // The identifier goes into nodeIDLbl; a failed query throws before any plugin
                    // event is sent.
                    error = PelvaNex.Selralia.PK_.Unsafe.ENTITY.ask_identifier(selectedEntity, &nodeIdent);
                    if (error != PelvaNex.Selralia.PK_.Unsafe.ERROR.code_t.no_errors)
                    { throw new Exceptions.AnalyseException("", Properties.Resource.CouldNotGetEntityNodeIDDebug); }

                    // Set the node ID if there is one:
                    if (nodeIdent != 0)
                    {
                        // A non-zero identifier is shown as a number; zero is shown as "--".
                        nodeIDLbl.Text = nodeIdent.ToString();
                    }
                    else
                    {
                        nodeIDLbl.Text = "--";
                    }

                    // Raise an entity selected plugin event for live picking:
                    if(!m_EntityBeingSelected)
                        PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.SelectEntity, new PluginEventArgument(new Pair<ENTITY_t, TRANSF_t>(selectedEntity, selectedTransf))));
                }
                else
                {
                    // A null entity resets both labels and sends no event.
                    entityTypeLbl.Text = "--";
                    nodeIDLbl.Text = "--";
                }
            }
            catch (Exception ex)
            {
                // Rethrown; the AfterSelect handler reports and recovers.
                throw new Exceptions.AnalyseException(Properties.Resource.CouldNotSelectEntity, Properties.Resource.CouldNotSelectEntityDebug, ex);
            }
        }

        private void zoomToEntityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_ContextMenuTreeNode != null)
                {
                    if (m_ContextMenuTreeNode.Tag != null)
                    {
                        // Like export, this acts on the right-clicked node, not on the tree
                        // selection. GetNodeTransform is called at click time, so the transform
                        // reflects the node's current place in the tree.
                        ENTITY_t zoomableEntity = new ENTITY_t(((Pair<int, CLASS_t>)m_ContextMenuTreeNode.Tag).First);
                        // ZoomToEntity receives the entity with the transform of its place in the tree.
                        PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.ZoomToEntity, new PluginEventArgument(new Pair<ENTITY_t, TRANSF_t>(zoomableEntity, GetNodeTransform(m_ContextMenuTreeNode)))));
                    }
                }
            }
            catch (Exception ex)
            {
                // Reported and recovered, including failures while composing the transform.
                ExceptionManagerInterface.RaiseAndRecover(new Exceptions.AnalyseException(Properties.Resource.CouldNotZoomToSelectedAnalyseEntity, Properties.Resource.CouldNotZoomToSelectedAnalyseEntityDebug, ex));
            }
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            // Only the designer components are disposed. The SelraliaSession field is not touched
            // here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call disposes the child controls and releases the control's handle.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated setup, and the only place where the event handlers are attached. It
        /// starts the tree with a "No Files Open" node that has no Tag and loads the tree's
        /// SelectedNodes list from the resource file. The positions set here are partly overridden
        /// by ResizeCtrl in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("No Files Open");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalyseCtrl));
            this.borderPanel = new System.Windows.Forms.Panel();
            this.analysisMainGradientPanel = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel();
            this.findEntityTextBox = new System.Windows.Forms.TextBox();
            this.searchLbl = new System.Windows.Forms.Label();
            this.findEntityLbl = new System.Windows.Forms.Label();
            this.findByTagRadioButton = new System.Windows.Forms.RadioButton();
            this.findByNodeIDRadioButton = new System.Windows.Forms.RadioButton();
            this.massPropertiesTextLbl = new System.Windows.Forms.Label();
            this.bodyCheckTextLbl = new System.Windows.Forms.Label();
            this.moreEntityDetailsTextLbl = new System.Windows.Forms.Label();
            this.bodyStatisticsTextLbl = new System.Windows.Forms.Label();
            this.nodeIDLbl = new System.Windows.Forms.Label();
            this.nodeIDTextLbl = new System.Windows.Forms.Label();
            this.entityTypeLbl = new System.Windows.Forms.Label();
            this.entityTypeTextLbl = new System.Windows.Forms.Label();
            this.analyseTreeView = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Miscellaneous.MultiSelectTreeView();
            this.analyseTreeContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.zoomToEntityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportEntityToNewWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analysisTitleLabel = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Miscellaneous.GradientLabel();
            this.borderPanel.SuspendLayout();
            this.analysisMainGradientPanel.SuspendLayout();
            this.analyseTreeContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // borderPanel
            // 
            this.borderPanel.BackColor = System.Drawing.Color.White;
            this.borderPanel.Controls.Add(this.analysisMainGradientPanel);
            this.borderPanel.Location = new System.Drawing.Point(0, 25);
            this.borderPanel.Name = "borderPanel";
            this.borderPanel.Size = new System.Drawing.Size(209, 412);
            this.borderPanel.TabIndex = 3;
            // 
            // analysisMainGradientPanel
            // 
            this.analysisMainGradientPanel.Angle = 90F;
            this.analysisMainGradientPanel.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.analysisMainGradientPanel.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(208)))), ((int)(((byte)(241)))));
            this.analysisMainGradientPanel.Controls.Add(this.findEntityTextBox);
            this.analysisMainGradientPanel.Controls.Add(this.searchLbl);
            this.analysisMainGradientPanel.Controls.Add(this.findEntityLbl);
            this.analysisMainGradientPanel.Controls.Add(this.findByTagRadioButton);
            this.analysisMainGradientPanel.Controls.Add(this.findByNodeIDRadioButton);
            this.analysisMainGradientPanel.Controls.Add(this.massPropertiesTextLbl);
            this.analysisMainGradientPanel.Controls.Add(this.bodyCheckTextLbl);
            this.analysisMainGradientPanel.Controls.Add(this.moreEntityDetailsTextLbl);
            this.analysisMainGradientPanel.Controls.Add(this.bodyStatisticsTextLbl);
            this.analysisMainGradientPanel.Controls.Add(this.nodeIDLbl);
            this.analysisMainGradientPanel.Controls.Add(this.nodeIDTextLbl);
            this.analysisMainGradientPanel.Controls.Add(this.entityTypeLbl);
            this.analysisMainGradientPanel.Controls.Add(this.entityTypeTextLbl);
            this.analysisMainGradientPanel.Controls.Add(this.analyseTreeView);
            this.analysisMainGradientPanel.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Linear;
            this.analysisMainGradientPanel.Location = new System.Drawing.Point(1, 1);
            this.analysisMainGradientPanel.Name = "analysisMainGradientPanel";
            this.analysisMainGradientPanel.RadialCentre = new System.Drawing.Point(0, 0);
            this.analysisMainGradientPanel.Size = new System.Drawing.Size(200, 408);
            this.analysisMainGradientPanel.TabIndex = 2;
            // 
            // findEntityTextBox
            // 
            this.findEntityTextBox.Location = new System.Drawing.Point(3, 337);
            this.findEntityTextBox.Name = "findEntityTextBox";
            this.findEntityTextBox.Size = new System.Drawing.Size(144, 20);
            this.findEntityTextBox.TabIndex = 17;
            this.findEntityTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.findEntityTextBox_KeyUp);
            // 
            // searchLbl
            // 
            this.searchLbl.AutoSize = true;
            this.searchLbl.BackColor = System.Drawing.Color.Transparent;
            this.searchLbl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.searchLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.searchLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.searchLbl.Location = new System.Drawing.Point(153, 339);
            this.searchLbl.Name = "searchLbl";
            this.searchLbl.Size = new System.Drawing.Size(40, 13);
            this.searchLbl.TabIndex = 16;
            this.searchLbl.Text = "Search";
            this.searchLbl.Click += new System.EventHandler(this.searchLbl_Click);
            // 
            // findEntityLbl
            // 
            this.findEntityLbl.AutoSize = true;
            this.findEntityLbl.BackColor = System.Drawing.Color.Transparent;
            this.findEntityLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.findEntityLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.findEntityLbl.Location = new System.Drawing.Point(3, 321);
            this.findEntityLbl.Name = "findEntityLbl";
            this.findEntityLbl.Size = new System.Drawing.Size(62, 13);
            this.findEntityLbl.TabIndex = 15;
            this.findEntityLbl.Text = "Find Entity:";
            // 
            // findByTagRadioButton
            // 
            this.findByTagRadioButton.AutoSize = true;
            this.findByTagRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.findByTagRadioButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.findByTagRadioButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.findByTagRadioButton.Location = new System.Drawing.Point(89, 360);
            this.findByTagRadioButton.Margin = new System.Windows.Forms.Padding(2);
            this.findByTagRadioButton.Name = "findByTagRadioButton";
            this.findByTagRadioButton.Size = new System.Drawing.Size(58, 17);
            this.findByTagRadioButton.TabIndex = 14;
            this.findByTagRadioButton.Text = "By Tag";
            this.findByTagRadioButton.UseVisualStyleBackColor = false;
            // 
            // findByNodeIDRadioButton
            // 
            this.findByNodeIDRadioButton.AutoSize = true;
            this.findByNodeIDRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.findByNodeIDRadioButton.Checked = true;
            this.findByNodeIDRadioButton.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.findByNodeIDRadioButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.findByNodeIDRadioButton.Location = new System.Drawing.Point(5, 360);
            this.findByNodeIDRadioButton.Margin = new System.Windows.Forms.Padding(2);
            this.findByNodeIDRadioButton.Name = "findByNodeIDRadioButton";
            this.findByNodeIDRadioButton.Size = new System.Drawing.Size(84, 17);
            this.findByNodeIDRadioButton.TabIndex = 13;
            this.findByNodeIDRadioButton.TabStop = true;
            this.findByNodeIDRadioButton.Text = "By Identifier";
            this.findByNodeIDRadioButton.UseVisualStyleBackColor = false;
            // 
            // massPropertiesTextLbl
            // 
            this.massPropertiesTextLbl.AutoSize = true;
            this.massPropertiesTextLbl.BackColor = System.Drawing.Color.Transparent;
            this.massPropertiesTextLbl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.massPropertiesTextLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.massPropertiesTextLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.massPropertiesTextLbl.Location = new System.Drawing.Point(3, 289);
            this.massPropertiesTextLbl.Name = "massPropertiesTextLbl";
            this.massPropertiesTextLbl.Size = new System.Drawing.Size(95, 13);
            this.massPropertiesTextLbl.TabIndex = 8;
            this.massPropertiesTextLbl.Text = "Mass Properties...";
            this.massPropertiesTextLbl.Click += new System.EventHandler(this.massPropertiesTextLbl_Click);
            // 
            // bodyCheckTextLbl
            // 
            this.bodyCheckTextLbl.AutoSize = true;
            this.bodyCheckTextLbl.BackColor = System.Drawing.Color.Transparent;
            this.bodyCheckTextLbl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bodyCheckTextLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bodyCheckTextLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.bodyCheckTextLbl.Location = new System.Drawing.Point(3, 274);
            this.bodyCheckTextLbl.Name = "bodyCheckTextLbl";
            this.bodyCheckTextLbl.Size = new System.Drawing.Size(75, 13);
            this.bodyCheckTextLbl.TabIndex = 7;
            this.bodyCheckTextLbl.Text = "Body Check...";
            this.bodyCheckTextLbl.Click += new System.EventHandler(this.bodyCheckTextLbl_Click);
            // 
            // moreEntityDetailsTextLbl
            // 
            this.moreEntityDetailsTextLbl.AutoSize = true;
            this.moreEntityDetailsTextLbl.BackColor = System.Drawing.Color.Transparent;
            this.moreEntityDetailsTextLbl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.moreEntityDetailsTextLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.moreEntityDetailsTextLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.moreEntityDetailsTextLbl.Location = new System.Drawing.Point(3, 259);
            this.moreEntityDetailsTextLbl.Name = "moreEntityDetailsTextLbl";
            this.moreEntityDetailsTextLbl.Size = new System.Drawing.Size(109, 13);
            this.moreEntityDetailsTextLbl.TabIndex = 6;
            this.moreEntityDetailsTextLbl.Text = "More Entity Details...";
            this.moreEntityDetailsTextLbl.Click += new System.EventHandler(this.moreEntityDetailsTextLbl_Click);
            // 
            // bodyStatisticsTextLbl
            // 
            this.bodyStatisticsTextLbl.AutoSize = true;
            this.bodyStatisticsTextLbl.BackColor = System.Drawing.Color.Transparent;
            this.bodyStatisticsTextLbl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bodyStatisticsTextLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bodyStatisticsTextLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.bodyStatisticsTextLbl.Location = new System.Drawing.Point(3, 244);
            this.bodyStatisticsTextLbl.Name = "bodyStatisticsTextLbl";
            this.bodyStatisticsTextLbl.Size = new System.Drawing.Size(89, 13);
            this.bodyStatisticsTextLbl.TabIndex = 5;
            this.bodyStatisticsTextLbl.Text = "Body Statistics...";
            this.bodyStatisticsTextLbl.Click += new System.EventHandler(this.bodyStatisticsTextLbl_Click);
            // 
            // nodeIDLbl
            // 
            this.nodeIDLbl.BackColor = System.Drawing.Color.Transparent;
            this.nodeIDLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nodeIDLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.nodeIDLbl.Location = new System.Drawing.Point(77, 230);
            this.nodeIDLbl.Name = "nodeIDLbl";
            this.nodeIDLbl.Size = new System.Drawing.Size(117, 13);
            this.nodeIDLbl.TabIndex = 4;
            this.nodeIDLbl.Text = "--";
            // 
            // nodeIDTextLbl
            // 
            this.nodeIDTextLbl.AutoSize = true;
            this.nodeIDTextLbl.BackColor = System.Drawing.Color.Transparent;
            this.nodeIDTextLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nodeIDTextLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.nodeIDTextLbl.Location = new System.Drawing.Point(3, 230);
            this.nodeIDTextLbl.Name = "nodeIDTextLbl";
            this.nodeIDTextLbl.Size = new System.Drawing.Size(55, 13);
            this.nodeIDTextLbl.TabIndex = 3;
            this.nodeIDTextLbl.Text = "Identifier:";
            // 
            // entityTypeLbl
            // 
            this.entityTypeLbl.BackColor = System.Drawing.Color.Transparent;
            this.entityTypeLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.entityTypeLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.entityTypeLbl.Location = new System.Drawing.Point(77, 214);
            this.entityTypeLbl.Name = "entityTypeLbl";
            this.entityTypeLbl.Size = new System.Drawing.Size(120, 13);
            this.entityTypeLbl.TabIndex = 2;
            this.entityTypeLbl.Text = "--";
            // 
            // entityTypeTextLbl
            // 
            this.entityTypeTextLbl.AutoSize = true;
            this.entityTypeTextLbl.BackColor = System.Drawing.Color.Transparent;
            this.entityTypeTextLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.entityTypeTextLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.entityTypeTextLbl.Location = new System.Drawing.Point(3, 214);
            this.entityTypeTextLbl.Name = "entityTypeTextLbl";
            this.entityTypeTextLbl.Size = new System.Drawing.Size(66, 13);
            this.entityTypeTextLbl.TabIndex = 1;
            this.entityTypeTextLbl.Text = "Entity Type:";
            // 
            // analyseTreeView
            // 
            this.analyseTreeView.HideSelection = false;
            this.analyseTreeView.Location = new System.Drawing.Point(3, 3);
            this.analyseTreeView.Name = "analyseTreeView";
            treeNode1.BackColor = System.Drawing.SystemColors.Window;
            treeNode1.ForeColor = System.Drawing.SystemColors.WindowText;
            treeNode1.Name = "Node0";
            treeNode1.Text = "No Files Open";
            this.analyseTreeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.analyseTreeView.SelectedNodes = ((System.Collections.Generic.List<System.Windows.Forms.TreeNode>)(resources.GetObject("analyseTreeView.SelectedNodes")));
            this.analyseTreeView.ShowNodeToolTips = true;
            this.analyseTreeView.Size = new System.Drawing.Size(194, 204);
            this.analyseTreeView.TabIndex = 0;
            this.analyseTreeView.UnselectTreeNode += new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Miscellaneous.UnselectTreeNodeEventHandler(this.analyseTreeView_UnselectTreeNode);
            this.analyseTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.analyseTreeView_AfterSelect);
            this.analyseTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.analyseTreeView_NodeMouseClick);
            // 
            // analyseTreeContextMenuStrip
            // 
            this.analyseTreeContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomToEntityToolStripMenuItem,
            this.exportEntityToNewWindowToolStripMenuItem});
            this.analyseTreeContextMenuStrip.Name = "analyseTreeContextMenuStrip";
            this.analyseTreeContextMenuStrip.Size = new System.Drawing.Size(229, 48);
            // 
            // zoomToEntityToolStripMenuItem
            // 
            this.zoomToEntityToolStripMenuItem.Name = "zoomToEntityToolStripMenuItem";
            this.zoomToEntityToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.zoomToEntityToolStripMenuItem.Text = "&Zoom To Entity";
            this.zoomToEntityToolStripMenuItem.Click += new System.EventHandler(this.zoomToEntityToolStripMenuItem_Click);
            // 
            // exportEntityToNewWindowToolStripMenuItem
            // 
            this.exportEntityToNewWindowToolStripMenuItem.Name = "exportEntityToNewWindowToolStripMenuItem";
            this.exportEntityToNewWindowToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.exportEntityToNewWindowToolStripMenuItem.Text = "&Export Entity To New Window";
            this.exportEntityToNewWindowToolStripMenuItem.Click += new System.EventHandler(this.exportEntityToNewWindowToolStripMenuItem_Click);
            // 
            // analysisTitleLabel
            // 
            this.analysisTitleLabel.Angle = 0F;
            this.analysisTitleLabel.BackColor = System.Drawing.Color.Transparent;
            this.analysisTitleLabel.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(248)))));
            this.analysisTitleLabel.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(144)))), ((int)(((byte)(224)))));
            this.analysisTitleLabel.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.analysisTitleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(45)))), ((int)(((byte)(134)))));
            this.analysisTitleLabel.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Linear;
            this.analysisTitleLabel.Location = new System.Drawing.Point(3, 0);
            this.analysisTitleLabel.Name = "analysisTitleLabel";
            this.analysisTitleLabel.RadialCentre = new System.Drawing.Point(0, 0);
            this.analysisTitleLabel.RoundedCorners = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.Corner[] {
            PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.Corner.TopLeft};
            this.analysisTitleLabel.Size = new System.Drawing.Size(206, 22);
            this.analysisTitleLabel.TabIndex = 1;
            this.analysisTitleLabel.Text = "Analysis";
            this.analysisTitleLabel.UseRoundedCorners = true;
            // 
            // AnalyseCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.borderPanel);
            this.Controls.Add(this.analysisTitleLabel);
            this.Name = "AnalyseCtrl";
            this.Size = new System.Drawing.Size(223, 440);
            this.borderPanel.ResumeLayout(false);
            this.analysisMainGradientPanel.ResumeLayout(false);
            this.analysisMainGradientPanel.PerformLayout();
            this.analyseTreeContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
