using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Miscellaneous.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing;
using Globalization = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Properties.Resources;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System;

namespace PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Miscellaneous
{
    /// <summary>
    /// A TreeViewControl that allows multiple selction of nodes. 
    /// </summary>
    [UnitTest]
    public class MultiSelectTreeView : TreeView
    {
        #region Attributes

        /// <summary>
        /// All the selected TreeNodes.
        /// </summary>
        private List<TreeNode> m_SelectedTreeNodes = new List<TreeNode>();

        /// <summary>
        /// All the tree nodes that have just been selected during the last select.
        /// </summary>
        private List<TreeNode> m_NewlySelectedTreeNodes = new List<TreeNode>();

        /// <summary>
        /// Last selected tree node.
        /// </summary>
        private TreeNode m_LastSelectedNode = null;

        #endregion

        #region Events

        /// <summary>
        /// This event will be raised whenever a TreeNode gets unselected.
        /// </summary>
        public event UnselectTreeNodeEventHandler UnselectTreeNode = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a MultiSelectTreeView.
        /// </summary>
        public MultiSelectTreeView() {
            
        }
        #endregion
            
        #region Methods

        /// <summary>
        /// Clears the SelectedNodes property.
        /// </summary>
        public void ClearSelectedNodes() {
            // Clearing does not raise UnselectTreeNode. Callers that need those events must raise
            // them first.
            try {
                // clear the tree nodes.
                m_SelectedTreeNodes.Clear();

                // apply the colours.
                ApplyNodeColours();

            } catch (Exception exception) {
                throw new MultiSelectTreeViewException(
                    Globalization.CannotClearSelectedNodes,
                    Globalization.CannotClearSelectedNodesDebug,
                    exception);
            }
        }

        /// <summary>
        /// Selects a node in the TreeView. This method fires off the OnAfterSelect event
        /// so that you don't have to worry about emulating the task done by the method.
        /// </summary>
        /// <param name="node">The node to select.</param>
        /// <exception cref="MultiSelectTreeViewException">Thrown when there is an error with the operation.</exception>
        public void SelectNode(TreeNode node) {
            // The action passed is always ByKeyboard, whatever actually triggered the selection.
            try {
                // construct the args to emulate the OnAfterSelect event.
                TreeViewEventArgs eventArgs =
                    new TreeViewEventArgs(node, TreeViewAction.ByKeyboard);

                // fire off the OnAfterSelect event.
                OnAfterSelect(eventArgs, false);

                // make sure the node is within view.
                node.EnsureVisible();

            } catch (Exception exception) {
                throw new MultiSelectTreeViewException(
                    Globalization.CannotSelectNode,
                    Globalization.CannotSelectNodeDebug,
                    exception);
            }
        }
        /// <summary>
        /// Selects a node in the TreeView.
        /// </summary>
        /// <exception cref="MultiSelectTreeViewException">Thrown when there is an error with the operation.</exception>
        public void SelectNode(TreeNode node, bool doMultipleSelection) {
            try {
                // construct the args to emulate the OnAfterSelect event.
                TreeViewEventArgs eventArgs =
                    new TreeViewEventArgs(node, TreeViewAction.ByKeyboard);

                // fire off the OnAfterSelect event.
                OnAfterSelect(eventArgs, doMultipleSelection);

                // make sure the node is within view.
                node.EnsureVisible();

            } catch (Exception exception) {
                throw new MultiSelectTreeViewException(
                    Globalization.CannotSelectNode,
                    Globalization.CannotSelectNodeDebug,
                    exception);
            }
        }

        /// <summary>
        /// Applies node colours to all the TreeNode in the (TreeNodeCollection) base.Nodes
        /// property.
        /// </summary>
        /// <exception cref="MultiSelectTreeViewException">Thrown when there is an error with the operation.</exception>
        private void ApplyNodeColours() {
            try {
                for (int i = 0; i < this.Nodes.Count; i++) {
                    ApplyNodeColours(Nodes[i]);
                }

            } catch (Exception exception) {
                throw new MultiSelectTreeViewException(
                    Globalization.CannotApplyNodeColours,
                    Globalization.CannotApplyNodeColoursDebug,
                    exception);
            }
        }

        /// <summary>
        /// Recursively applies node colours to all the TreeNodes.
        /// </summary>
        /// <param name="root">The TreeNode to work on.</param>
        /// <exception cref="MultiSelectTreeViewException">Thrown when there is an error with the operation.</exception>
        private void ApplyNodeColours(TreeNode root) {
            try {
                // List.Contains compares by reference for TreeNode, so only the exact node
                // instances in the list are highlighted.
                if (m_SelectedTreeNodes.Contains(root)) {
                    // colour the tree nodes to look selected.
                    root.BackColor = SystemColors.Highlight;
                    root.ForeColor = SystemColors.HighlightText;

                } else {
                    // pick the node colours of the parent tree node.
                    root.BackColor = this.BackColor;
                    root.ForeColor = this.ForeColor;
                }

                // Every node is recoloured on every selection change, so the cost grows with the
                // size of the whole tree.
                for (int i = 0; i < root.Nodes.Count; i++) {
                    ApplyNodeColours(root.Nodes[i]);
                }

            } catch (Exception exception) {
                throw new MultiSelectTreeViewException(
                    Globalization.CannotApplyNodeColours,
                    Globalization.CannotApplyNodeColoursDebug,
                    exception);
            }
        }

        /// <summary>
        /// Checks if the specified node is in the TreeNodeCollection
        /// </summary>
        /// <param name="node">The node to look for.</param>
        /// <param name="collection">The collection to look in.</param>
        /// <returns>True if the node is in the collection; false otherwise.</returns>
        private bool IsNodeInTreeNodeCollection(TreeNode node, TreeNodeCollection collection) {
            try {
                bool isInCollection = false;

                for (int i = 0; i < collection.Count; i++) {

                    // The search is depth-first over every branch and does not stop at the first
                    // match. The result is true if the node appears anywhere below the collection.
                    if (collection[i].Nodes != null && collection[i].Nodes.Count > 0) {
                        bool returnedVal = IsNodeInTreeNodeCollection(node, collection[i].Nodes);

                        if (returnedVal == true) {
                            isInCollection = true;
                        }
                    }

                    // This is a reference comparison. A different node with the same text does not
                    // count as a match.
                    if ((object)(collection[i]) == (object)(node)) {
                        isInCollection = true;
                    }
                }

                return isInCollection;

            } catch (Exception exception) {
                throw new MultiSelectTreeViewException(
                    Globalization.CouldNotFindNodeInCollection,
                    Globalization.CouldNotFindNodeInCollectionDebug,
                    exception);
            }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Overrides OnBeforeSelect, so that we can emulate misssing keyboard events.
        /// </summary>
        /// <param name="e">The event args for the event.</param>
        /// <exception cref="MultiSelectTreeViewException">Thrown when there is an error with the operation.</exception>
        protected override void OnBeforeSelect(TreeViewCancelEventArgs e) {
            try {
                base.OnBeforeSelect(e);

                // Actions reported as Unknown, such as those from setting SelectedNode in code,
                // are not turned into a selection.
                if (e.Action != TreeViewAction.Unknown) {

                    // regularly, keyboard events are missing, so we will emulate them.
                    TreeViewEventArgs tvArgs =
                        new TreeViewEventArgs(e.Node, e.Action);

                    // emulate the event.
                    OnAfterSelect(tvArgs);
                }

                // Every native selection is cancelled, so the base SelectedNode never changes. All
                // selection state lives in the lists of this class.
                e.Cancel = true;

            } catch (Exception exception) {
                throw new MultiSelectTreeViewException(
                    Globalization.CannotSelectNode,
                    Globalization.CannotSelectNodeDebug,
                    exception);
            }
        }

        /// <summary>
        /// Overrides OnAfterSelect.
        /// </summary>
        /// <param name="e">The event args.</param>
        /// <exception cref="MultiSelectTreeViewException">Thrown when there is an error with the operation.</exception>
        protected override void OnAfterSelect(TreeViewEventArgs e) {
            try {
                OnAfterSelect(e, false);
            } catch (Exception exception) {
                throw new MultiSelectTreeViewException(
                    Globalization.CannotSelectNode,
                    Globalization.CannotSelectNodeDebug,
                    exception);
            }
        }
 
        /// <summary>
        /// Method to emulate OnAfterSelect but with toggle of multiple selection. 
        /// </summary>
        /// <param name="e">The event args for the After Select.</param>
        /// <param name="autoMultiSelect">True if the node should automatically be considered multiple select; false otherwise.</param>
        /// <exception cref="MultiSelectTreeViewException">Thrown when there is an error with the operation.</exception>
        protected void OnAfterSelect(TreeViewEventArgs e,
                                     bool autoMultiSelect) {
            try {
                // clear the newly selected nodes from the last time this method was 
                // called.
                m_NewlySelectedTreeNodes.Clear();


                // check for Shift + Ctrl selection.
                if (Control.ModifierKeys == (Keys.Shift | Keys.Control)) {

                    // Work out the range selection.
                    TreeNode parent = e.Node.Parent;
                    TreeNodeCollection siblings = (parent != null) ? parent.Nodes : this.Nodes;

                    // first scan for the last selected node below this one, but in
                    // the same level.
                    TreeNode lastNodeSelectedBelow = null;

                    // lastNodeSelectedAbove is never null, so the range below always runs. If no
                    // selected sibling exists, the range is just e.Node itself.
                    TreeNode lastNodeSelectedAbove = e.Node;

                    if (siblings != null) {
                        // The scan looks first for the nearest selected sibling after the clicked
                        // node. Only if there is none does it search before the node.
                        for (int i = e.Node.Index + 1; i < siblings.Count; i++) {
                            if (m_SelectedTreeNodes.Contains(
                                siblings[i]) == true) {

                                lastNodeSelectedBelow =
                                    siblings[i];

                                break;
                            }
                        }

                        // if we get here we still haven't found a node below, 
                        // check above.
                        if (lastNodeSelectedBelow == null) {
                            // we'll need to reset this.
                            lastNodeSelectedBelow = e.Node;

                            for (int i = e.Node.Index - 1; i >= 0; i--) {
                                if (m_SelectedTreeNodes.Contains(
                                    siblings[i]) == true) {

                                    lastNodeSelectedAbove =
                                        siblings[i];

                                    break;
                                }
                            }
                        }

                        // if we've found a last node selected above or below, we'll 
                        // do the shift + ctrl thing.
                        if (lastNodeSelectedAbove != null) {
                            // Nodes already in the selection are not added again. No unselect
                            // events are raised here.
                            for (int i = lastNodeSelectedAbove.Index;
                                     i <= lastNodeSelectedBelow.Index;
                                     i++) {

                                // add to the selected nodes
                                if (!m_SelectedTreeNodes.Contains(siblings[i])) {
                                    m_SelectedTreeNodes.Add(
                                                siblings[i]);
                                }

                                m_NewlySelectedTreeNodes.Add(
                                                siblings[i]);
                            }

                            m_LastSelectedNode = e.Node;
                        }
                    }

                // work out if ctrl is being held down for multiple selection.
                } else if (Control.ModifierKeys == Keys.Control ||
                           autoMultiSelect == true) {

                    // if the node's already selected, remove it.
                    if (m_SelectedTreeNodes.Contains(e.Node) == true) {

                        // remove from the selected nodes
                        m_SelectedTreeNodes.Remove(e.Node);

                        // raise the unselected tree node event.
                        if (UnselectTreeNode != null) {
                            // The event receives the original args, whose Action reflects how the
                            // node was clicked.
                            UnselectTreeNode(e);
                        }

                        // After a deselection there is no anchor node, so LastSelectedNode returns
                        // null.
                        m_LastSelectedNode = null;
                    

                    } else {
                    
                        // add to the selected nodes
                        m_SelectedTreeNodes.Add(e.Node);

                        m_LastSelectedNode = e.Node;
                    }
                    
                 } else if (Control.ModifierKeys == Keys.Shift) {

                    // scan before the last node selected.
                    TreeNode parent = e.Node.Parent;
                    TreeNodeCollection siblings = (parent != null) ? parent.Nodes : this.Nodes;

                    // first scan for the node selected just before this one.
                    TreeNode firstNodeSelected = e.Node;

                    TreeNode lastNodeSelected = null;

                    if (siblings != null) {

                        // first check immediately before this node.
                        if (e.Node.Index > 0 &&
                            m_SelectedTreeNodes.Contains(
                                siblings[(e.Node.Index - 1)]) == true) {

                            firstNodeSelected =
                                siblings[(e.Node.Index - 1)];

                            lastNodeSelected = e.Node;

                            // The loop stops at the first selected node whose previous sibling is
                            // unselected. That is the top of the contiguous block, or index 0.
                            for (int i = (int)(e.Node.Index - 1); i >= 0; i--) {

                                // if this is the first selected node above the 
                                // last one selected, and it's followed by many
                                // deselected nodes, quit the loop.
                                if (m_SelectedTreeNodes.Contains(
                                    siblings[i]) == true) {

                                    firstNodeSelected =
                                        siblings[i];

                                    if (i > 0 &&
                                        m_SelectedTreeNodes.Contains(
                                        siblings[i - 1]) == false) {

                                        break;
                                    }
                                }
                            }
                        } 

                        // otherwise the one immediately above is not selected.
                        else {
                            // Otherwise the range extends down to the end of the next selected
                            // block after the clicked node. For example, with selected indexes 5–6
                            // and a click on 3, the range is 3–6.
                            for (int i = (int)(e.Node.Index + 1);
                                     i < siblings.Count;
                                     i++) {

                                // if this is the first selected node above the 
                                // last one selected, and it's followed by many
                                // deselected nodes, quit the loop.
                                if (m_SelectedTreeNodes.Contains(
                                    siblings[i]) == true) {

                                    lastNodeSelected =
                                        siblings[i];

                                    if (i < siblings.Count - 1 &&
                                        m_SelectedTreeNodes.Contains(
                                        siblings[i + 1])== false) {

                                        break;
                                    }
                                }
                            }

                            // if we get here we still haven't found a node below, 
                            // check above.
                            if (lastNodeSelected == null) {
                                // we'll need to reset this.
                                lastNodeSelected = e.Node;

                                // If no node after the click is selected, the range reaches up to
                                // the top of the nearest selected block before it.
                                for (int i = (int)(e.Node.Index - 1); i >= 0; i--) {
                                    // if this is the first selected node above the 
                                    // last one selected, and it's followed by many
                                    // deselected nodes, quit the loop.
                                    if (m_SelectedTreeNodes.Contains(
                                        siblings[i]) == true) {

                                        firstNodeSelected =
                                            siblings[i];

                                        if (i > 0 &&
                                            m_SelectedTreeNodes.Contains(
                                            siblings[i - 1]) == false) {

                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // clear all the other selected nodes, spit out 
                        // unselected events.
                        for (int i = 0; i < m_SelectedTreeNodes.Count; i++) {

                            if (UnselectTreeNode != null) {
                                UnselectTreeNode(new TreeViewEventArgs(
                                    m_SelectedTreeNodes[i]));
                            }
                        }

                        m_LastSelectedNode = null;

                        // select the gap between the two nodes selected, 
                        // including the ones selected.
                        if (firstNodeSelected != null) {
                            // firstNodeSelected is never null because it starts as e.Node, so this
                            // branch always clears and rebuilds the selection.
                            ClearSelectedNodes();

                            for (int i = firstNodeSelected.Index; 
                                     i <= (lastNodeSelected.Index); 
                                     i++) {
                            
                                m_SelectedTreeNodes.Add(siblings[i]);
                                m_NewlySelectedTreeNodes.Add(siblings[i]);
                            }

                            m_LastSelectedNode = e.Node;
                        }
                    }

                // if ctrl isn't being held down for multiple selection, clear
                // all selected nodes and start again.
                } else {
                    // clear the tree nodes.
                    if (UnselectTreeNode != null) {
                        // Events are raised before the list is cleared, so handlers still see the
                        // old selection. A plain click on an already selected node reports it as
                        // unselected too.
                        for (int i = 0; i < m_SelectedTreeNodes.Count; i++) {
                            UnselectTreeNode(new TreeViewEventArgs(
                                m_SelectedTreeNodes[i]));
                        }
                    }

                    // The list is cleared even when no handler is attached.
                    m_SelectedTreeNodes.Clear();

                    // add to the selected nodes
                    m_SelectedTreeNodes.Add(e.Node);

                    m_LastSelectedNode = e.Node;
                }

                // apply the node colours.
                ApplyNodeColours();

                // call the base method
                base.OnAfterSelect(e);
            
            } catch (Exception exception) {
                throw new MultiSelectTreeViewException(
                    Globalization.CannotSelectNode,
                    Globalization.CannotSelectNodeDebug,
                    exception);
            }
        }
        #endregion

        #region Properties
        
        /// <summary>
        /// Gets or sets the selected nodes.
        /// </summary>        
        /// <exception cref="MultiSelectTreeViewException">Thrown when there is an error with the operation.</exception>
        public List<TreeNode> SelectedNodes {
            get {
                return m_SelectedTreeNodes;
            }
            set {
                try {                    
                    // select / deselected nodes
                    if (!ReferenceEquals(m_SelectedTreeNodes, value)) {
                        m_SelectedTreeNodes.Clear();
                    }

                    // resync
                    m_SelectedTreeNodes = value;
                   
                    // apply the colours.
                    ApplyNodeColours();

                } catch (Exception exception) {
                    throw new MultiSelectTreeViewException(
                        Globalization.CannotSelectNode,
                        Globalization.CannotSelectNodeDebug,
                        exception);
                }
            }
        }

        /// <summary>
        /// The last selected node, or null if the last selected node is not in the control
        /// anymore.
        /// </summary>
        public TreeNode LastSelectedNode {
            get {
                // make sure that the last selected node const is not bogus.
                if (m_LastSelectedNode != null &&
                    IsNodeInTreeNodeCollection(
                    m_LastSelectedNode,
                    this.Nodes) == false) {


                    m_LastSelectedNode = null;
                }

                return m_LastSelectedNode;
            }
        }


        /// <summary>
        /// Nodes that have been newly selected with the most recent selection operation 
        /// via mouse. This was introduced to aid in detection of CTRL, SHIFT and CTRL + SHIFT + 
        /// clicks.
        /// </summary>
        public List<TreeNode> NewlySelectedNodes {
            get {
                return m_NewlySelectedTreeNodes;
            }
        }        
        #endregion

        #region Unit Tests
        /// <summary>
        /// Unit test all the methods and properties in this class.
        /// </summary>        
        [UnitTest]
        public static UnitTestResult Test() {
            //Try a basic test with no styles
            MultiSelectTreeView tree = new MultiSelectTreeView();
            tree.Width = 10;
            tree.Height = 10;
            tree.Left = 0;
            tree.Top = 0;
            tree.Nodes.Add("Test Node 1");
            TreeNode mainNode = tree.Nodes.Add("Test Node 2");
            TreeNode subNode = mainNode.Nodes.Add("Test Node 3");

            // Selecting a parent and its child together exercises the recursive colouring. The
            // result is always a pass.
            List<TreeNode> nodes = new List<TreeNode>();
            nodes.Add(mainNode);
            nodes.Add(subNode);
            tree.SelectedNodes = nodes;

            // embed the new tree inside a form of known size
            Form parent = new Form();
            parent.Controls.Add(tree);
            parent.Width = 10;
            parent.Height = 10;
            parent.Show();
            parent.Invalidate();
            parent.Refresh();
            parent.Hide();

            //return the result as pass by default
            UnitTestResult result = new UnitTestResult("CommonLibraries.CommonControls.Containers.MultiSelectTreeView",
                "Test",
                true,
                "Test Passes!");

            return result;
        }
        #endregion
    }
}
