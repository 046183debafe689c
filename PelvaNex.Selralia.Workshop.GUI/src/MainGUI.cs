/*
 * Main MDI window of the workshop. It builds its menus and toolbar from the designer items plus
 * items registered by plugins, opens one DisplayWindow child per set of parts, and keeps the
 * toolbar toggles, the Window menu and a one-control sidebar in step with whichever child is
 * active. Most user actions become synchronous plugin events such as OpenFile, SaveFile,
 * CheckMenuItem and ActiveWindowChanged. OpenXTFile, SaveXTFile and SaveImageFile read and write
 * files directly through the PK_ calls and System.Drawing. Parts reach a window through
 * CreateNewWindow, and when a child closes, its parts are deleted only if no other child still
 * shows them.
 */
using System;
using System.Resources;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using PelvaNex.Selralia.PK_;
using PelvaNex.Selralia.PK_.Unsafe;
using PelvaNex.Selralia.PK_.Boolean;
using PelvaNex.Selralia.PK_.Body;
using PelvaNex.Selralia.PK_.PartitionRollback;
using PelvaNex.Selralia.PK_.File;
using PelvaNex.Selralia.Framework;
using PelvaNex.Selralia.Framework.Plugins;
using PelvaNex.Selralia.Framework.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia;
using PelvaNex.Selralia.Workshop.GUI.Exceptions;
using PelvaNex.Selralia.Workshop.GUI.Properties;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Cryptography;

namespace PelvaNex.Selralia.Workshop.GUI
{
    /// <summary>
    /// Class to handle the main GUI window for the Workshop.
    /// </summary>
    public class MainGUI : System.Windows.Forms.Form
    {
        /// <summary>
        /// Designer container released by Dispose; of the designer items, only contextMenuStrip is
        /// created with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton openToolStripButton;
        private System.Windows.Forms.ToolStripButton saveToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem closeAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectNoneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        /// <summary>
        /// Outer docked panel holding the border strip and the gradient panel. ResizeSideBar sets
        /// its width to the widest enabled sidebar control plus 7 and its height to the form's
        /// client height.
        /// </summary>
        private System.Windows.Forms.Panel sideBarPanel;
        private System.Windows.Forms.ToolStripMenuItem windowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cascadeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tileHorizontalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tileVerticalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem arrangeIconsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem combineAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ToolStripButton redrawCurrentViewToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem redrawToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.ToolStripDropDownButton selectionFilterDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem bodiesSelectionFilterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem facesSelectionFilterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem edgesSelectionFilterToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem verticesSelectionFilterToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton panToolStripButton;
        private System.Windows.Forms.ToolStripButton zoomToolStripButton;
        private System.Windows.Forms.ToolStripButton zoomToSelectionToolStripButton;
        private System.Windows.Forms.ToolStripButton fitToWindowToolStripButton;
        private System.Windows.Forms.ToolStripButton rotateToolStripButton;
        private System.Windows.Forms.ToolStripButton shadedViewToolStripButton;
        private System.Windows.Forms.ToolStripButton wireframeViewToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton wireframeSilhouetteViewToolStripButton;
        private System.Windows.Forms.ToolStripButton hiddenViewToolStripButton;
        private System.Windows.Forms.ToolStripButton silhouetteViewToolStripButton;
        private System.Windows.Forms.ToolStripButton selectToolStripButton;
        /// <summary>
        /// Panel that hosts the sidebar control itself. Its ControlAdded and ControlRemoved events
        /// both call ResizeSideBar, and AddControlToSideBar keeps at most one control in it.
        /// </summary>
        private PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel sideBarGradientPanel;
        /// <summary>
        /// Three-pixel strip between the sidebar content and the MDI area; ResizeSideBar places it
        /// on the inner edge for either dock side.
        /// </summary>
        private PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel sideBarBorderGradientPanel;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem colourSelectedEntityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem currentViewDirectionToolStripMenuItem;
        /// <summary>
        /// Holds one entry per recent file; BuildRecentFileList rebuilds it after each successful
        /// open.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem recentFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewLicenceDetailsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripMenuItem selectListOfEntitiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton rotateMethodDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem rotateAroundEntityBoxCentreToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rotateAroundViewCentreToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rotateAroundPickedPointToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectedEntityTransparencyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zeroPercentTransparencyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem twentyFivePercentTransparencyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fiftyPercentTransparencyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem seventyFivePercentTransparencyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oneHundredPercentTransparencyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem standardViewsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem frontToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem topToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bottomToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem leftToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rightToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem isometricToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton moveToolStripButton;
        /// <summary>
        /// Separator at the end of the Window menu, shown only while window entries follow it.
        /// CreateNewWindow and MainGUI_MdiChildClosed toggle it by comparing the drop-down count
        /// with 5, the number of designer items in that menu.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator windowSplitterToolStripMenuItem;
        /// <summary>
        /// Combined shaded-and-wireframe button. Its visibility follows the
        /// UseShadedWireframeViewButton setting on every SetViewStyleButtons call, and several
        /// click handlers pick different styles depending on whether it is shown.
        /// </summary>
        private System.Windows.Forms.ToolStripButton shadedWireframeViewToolStripButton;

        /// <summary>
        /// Session object; the constructor switches on its SMP mode when the EnableSMP setting is
        /// true.
        /// </summary>
        private SelraliaSession m_SelraliaSession = new SelraliaSession();
        /// <summary>
        /// Pick filters exposed through the Pick* properties. The starting values match the
        /// designer check states of the selection-filter items (Bodies unchecked; Faces, Edges and
        /// Vertices checked), and each filter item's Click handler copies its Checked value back
        /// here.
        /// </summary>
        private bool m_PickBodies = false;
        private bool m_PickEdges = true;
        private bool m_PickFaces = true;
        private bool m_PickVertices = true;
        /// <summary>
        /// Slash-separated menu path of the control now in the sidebar, or empty when none. It is
        /// used to untick that menu item, through the CheckMenuItem plugin event, when the control
        /// is replaced or removed.
        /// </summary>
        private string m_SideBarMenuItem = "";

        /// <summary>
        /// Constructor to create a new Workshop window.
        /// </summary>
        public MainGUI()
        {
            // Any failure in the steps below, including an unknown DockSideBar setting raised by
            // UpdateUIElements, surfaces as one MainGUIException and the form is not created.
            try
            {
                // Must come first: every later step touches the designer-created menu strip,
                // toolbar and sidebar panels.
                InitializeComponent();

                // Create the window at the correct location
                bool maintain = Utilities.GetBoolWorkshopSetting("MaintainWindowLocationBetweenSessions");
                // With the setting off, the designer size and the default start position are kept.
                if (maintain)
                {
                    // Retrieve the location and size from the settings file
                    System.Drawing.Size windowSize = Utilities.GetWorkshopSetting<Size>("InitialWindowSize");
                    // Read from the keys that MainGUI_FormClosed and the Exit handler write when
                    // the window closes while not minimised.
                    this.Size = windowSize;
                    Point windowLocation = Utilities.GetWorkshopSetting<Point>("InitialWindowLocation");
                    this.Location = windowLocation;
                    // Without Manual, WinForms ignores the assigned Location and picks the first
                    // position itself.
                    this.StartPosition = FormStartPosition.Manual;
                }


                // GUIExtension Plugins
                // Menu
                // Clear the item structures before populating it
                ItemManager<MenuStripItemStruct>.ClearItems();
                // Add new menu items if any
                PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.GUIExtension_AddMenuExtensions));
                // Add any new plugin menus
                MenuStripItemStruct[] menuitems = ItemManager<MenuStripItemStruct>.GetItems();
                // The items are read only after the synchronous send returns, so whatever plugins
                // registered while handling it is included; clearing first keeps out anything
                // registered before.
                for (int menuItem = 0; menuItem < menuitems.Length; menuItem++)
                {
                    // Each item is merged into the existing menu tree by its ParentPath; see
                    // AddMenuItemStructToMenu.
                    AddMenuItemStructToMenu(menuitems[menuItem]);
                }

                // ToolStrip
                ItemManager<ToolStripItemStruct>.ClearItems();
                // Same clear, broadcast and read sequence as for the menus, this time for toolbar
                // buttons.
                PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.GUIExtension_AddToolbarExtensions));
                ToolStripItemStruct[] toolstripitems = ItemManager<ToolStripItemStruct>.GetItems();
                // Items are placed one at a time in list order, so with InsertAtLeft each later
                // item ends up to the left of the earlier ones.
                for (int toolStripItem = 0; toolStripItem < toolstripitems.Length; toolStripItem++)
                {
                    if (toolstripitems[toolStripItem].InsertAtLeft)
                    {
                        // Front insertion is done by copying out the existing items, clearing the
                        // strip, adding the new button and its separators, then re-adding the
                        // copies.
                        List<ToolStripItem> existingToolStripItems = new List<ToolStripItem>();
                        for (int existingToolStripItemCount = 0; existingToolStripItemCount < this.toolStrip.Items.Count; existingToolStripItemCount++)
                        {
                            existingToolStripItems.Add(this.toolStrip.Items[existingToolStripItemCount]);
                        }
                        this.toolStrip.Items.Clear();
                        // With InsertAtLeft, a before-separator becomes the very first item of the
                        // strip.
                        if (toolstripitems[toolStripItem].InsertSplitterBefore)
                        {
                            this.toolStrip.Items.Add(new ToolStripSeparator());
                        }
                        this.toolStrip.Items.Add(toolstripitems[toolStripItem].Button);
                        // The after-separator is skipped when the strip was empty or already
                        // started with a separator, so this step does not put two separators side
                        // by side. Example: with Open first, the strip becomes button, separator,
                        // Open, and so on.
                        if ((existingToolStripItems.Count > 0) &&
                            (existingToolStripItems[0].GetType() != typeof(ToolStripSeparator)) &&
                            (toolstripitems[toolStripItem].InsertSplitterAfter))
                        {
                            this.toolStrip.Items.Add(new ToolStripSeparator());
                        }
                        this.toolStrip.Items.AddRange(existingToolStripItems.ToArray());
                    }
                    else
                    {
                        // Appending: the before-separator is added only if the strip is non-empty
                        // and its last item is not already a separator; the after-separator is
                        // added whenever it is requested.
                        if ((this.toolStrip.Items.Count > 0) &&
                            (this.toolStrip.Items[this.toolStrip.Items.Count-1].GetType() != typeof(ToolStripSeparator)) &&
                            (toolstripitems[toolStripItem].InsertSplitterBefore))
                        {
                            this.toolStrip.Items.Add(new ToolStripSeparator());
                        }
                        this.toolStrip.Items.Add(toolstripitems[toolStripItem].Button);
                        if (toolstripitems[toolStripItem].InsertSplitterAfter)
                        {
                            this.toolStrip.Items.Add(new ToolStripSeparator());
                        }
                    }
                }

                // Fills File > Recent Files from the stored list before the window appears.
                BuildRecentFileList();

                // The sidebar is still empty here, so the measured width is 0 and all sidebar
                // panels are hidden.
                ResizeSideBar();
                // Applies the dock-side and view-style settings; no child windows exist yet, so
                // the per-window rebuild inside does nothing.
                UpdateUIElements();

                // Initial settings for the buttons
                SetViewStyleButtons(ViewStyle.None);
                // None disables the view-style and mouse-action buttons until a DisplayWindow
                // opens and supplies real values.
                SetMouseActionButtons(MouseAction.None);

                #region Licensing
                // SMP is switched on only when the setting is true; otherwise the session keeps
                // its initial state.
                bool enableSMP = Utilities.GetBoolWorkshopSetting("EnableSMP");

                if (enableSMP)
                {
                    m_SelraliaSession.EnableSMP(true);
                }
                #endregion


                // Applies WinForms auto-scaling after the plugin menu and toolbar items have been
                // added.
                PerformAutoScale();
            }
            catch (Exception ex)
            {
                // The original failure is kept as the inner exception.
                throw new MainGUIException(Resources.CouldNotCreateWorkshopGUI, Resources.CouldNotCreateWorkshopGUIDebug, ex);
            }
        }

        /// <summary>
        /// Adds a control to the workshop's sidebar.
        /// </summary>
        /// <param name="sidebarControl">The <see cref="System.Windows.Forms.Control"/> to be added to the sidebar</param>
        /// <param name="sidebarMenuItem">A <see cref="String"/> representing the hierarchical 
        /// position of the control's corresponding menu item.  Slashes ("/") are used to separate
        /// the hierarchical menu items.
        /// </param>
        public void AddControlToSideBar(Control sideBarControl, string sideBarMenuItem)
        {
            // Only one control is shown at a time: any current control is taken out, with its menu
            // item unticked, before the new one goes in.
            try
            {
                if (sideBarGradientPanel.Controls.Count > 0)
                {
                    if (m_SideBarMenuItem != "")
                    {                                             
                        // Asks plugins to untick the menu item of the control being replaced;
                        // RemoveControlFromSideBar below sends the same request for the first
                        // control before it resets m_SideBarMenuItem.
                        PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent("CheckMenuItem", new PluginEventArgument(new Pair<string, bool>(m_SideBarMenuItem, false))));
                    }
                    // Close any other sidebar controls
                    List<Control> controlsToRemove = new List<Control>();
                    // The controls are copied out first because the collection cannot be changed
                    // while foreach walks it.
                    foreach (Control control in sideBarGradientPanel.Controls)
                    {
                        controlsToRemove.Add(control);
                    }
                    // After this clear, the RemoveControlFromSideBar calls find nothing left to
                    // remove but still disable and hide each old control and hide the panels.
                    sideBarGradientPanel.Controls.Clear();
                    foreach (Control control in controlsToRemove)
                    {
                        RemoveControlFromSideBar(control);
                    }
                }
                // An empty menu path means the control has no menu switch; m_SideBarMenuItem is
                // then left unchanged.
                if (sideBarMenuItem != "")
                {
                    // Sends the path and true as a Pair so a plugin handling CheckMenuItem can
                    // tick the matching item.
                    PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent("CheckMenuItem", new PluginEventArgument(new Pair<string,bool>(sideBarMenuItem, true))));
                    m_SideBarMenuItem = sideBarMenuItem;
                }
                // Re-enabled and shown because RemoveControlFromSideBar disables and hides the
                // controls it takes out; a disabled control would also be ignored by ResizeSideBar
                // when measuring width.
                sideBarControl.Enabled = true;
                sideBarControl.Visible = true;
                // Adding raises ControlAdded, which runs ResizeSideBar and sizes the panels to the
                // new control.
                sideBarGradientPanel.Controls.Add(sideBarControl);
                // The border strip is not shown here; ResizeSideBar, already run through
                // ControlAdded, makes it visible when the control has width.
                if (!this.sideBarPanel.Visible)
                {
                    sideBarGradientPanel.Visible = true;
                    this.sideBarPanel.Visible = true;
                }
            }
            catch (Exception ex)
            {
                throw new MainGUIException(Resources.CouldNotAddControlToSidebar, Resources.CouldNotAddControlToSidebarDebug, ex);
            }
        }

        /// <summary>
        /// Adds an item to one of the workshop's menu strips.
        /// </summary>
        /// <param name="menuItem">The <see cref="MenuStripItemStruct"/> to be added to the
        /// workshop's menu.
        /// </param>
        private void AddMenuItemStructToMenu(MenuStripItemStruct menuItem)
        {
            // Builds the chain from the menu strip down to the new item, reusing menus whose text
            // matches and creating the rest, then links the chain bottom-up so each level is added
            // to its parent only if it is not already there.
            try
            {
                // Generate a hierarchy of menu items
                Stack<Pair<ToolStripItem, bool>> menuOrder = new Stack<Pair<ToolStripItem, bool>>();
                // Create via a stack
                bool foundmenu = false;
                // First pass: for each ParentPath element, push the matching menu or a new one.
                // Matching ignores '&' on both sides, so "&Tools" and "Tools" name the same menu.
                for (int menuPathElement = 0; menuPathElement < menuItem.ParentPath.Length; menuPathElement++)
                {
                    foundmenu = false;
                    // Level 0 is searched in the menu strip itself; deeper levels are searched in
                    // the drop-down of the menu pushed last.
                    if (menuPathElement == 0)
                    {
                        // Find top level menu item
                        for (int menuCount = 0; menuCount < this.menuStrip.Items.Count; menuCount++)
                        {
                            if (this.menuStrip.Items[menuCount].Text.Replace("&", "") == menuItem.ParentPath[menuPathElement].Replace("&", ""))
                            {
                                // Existing menus are pushed with false; their flag is never used,
                                // because the linking pass finds them already attached to their
                                // parent.
                                menuOrder.Push(new Pair<ToolStripItem,bool>(this.menuStrip.Items[menuCount],false));
                                foundmenu = true;
                            }
                        }
                    }
                    else
                    {
                        // Find the sub menu item
                        for (int menuCount = 0; menuCount < ((ToolStripMenuItem)menuOrder.Peek().First).DropDownItems.Count; menuCount++)
                        {
                            // The cast expects the menu pushed last to be a ToolStripMenuItem; any
                            // other item type throws and is reported as MainGUIException.
                            if (((ToolStripMenuItem)menuOrder.Peek().First).DropDownItems[menuCount].Text.Replace("&", "") == menuItem.ParentPath[menuPathElement].Replace("&", ""))
                            {
                                menuOrder.Push(new Pair<ToolStripItem, bool>(((ToolStripMenuItem)menuOrder.Peek().First).DropDownItems[menuCount], false));
                                foundmenu = true;
                            }
                        }
                    }
                    // If we can't find the menu then create it
                    if (!foundmenu)
                    {
                        // Once one level is missing, every deeper level is created too, because a
                        // new menu has no drop-down items to match. The new menu carries
                        // InsertAtTop, which decides whether it goes first or last in its parent.
                        ToolStripMenuItem newmenuitem = new ToolStripMenuItem();
                        newmenuitem.Text = menuItem.ParentPath[menuPathElement];
                        // A unique Name is needed because the linking pass and the final strip
                        // check test membership by Name, and new items would otherwise have no
                        // distinguishing Name.
                        newmenuitem.Name = UniqueID.GenerateSHA256GUID();
                        menuOrder.Push(new Pair<ToolStripItem, bool>(newmenuitem, menuItem.InsertAtTop));
                    }
                }
                // The item itself is on top of the stack, so it is popped first.
                menuOrder.Push(new Pair<ToolStripItem, bool>(menuItem.Item, menuItem.InsertAtTop));
                // Add the item from the top
                ToolStripMenuItem currentItem = null;
                bool addStart = false;
                // Second pass, leaf to root: each popped menu receives the previously popped item
                // as a child unless a child with that Name is already there. Example: ParentPath
                // {"Tools","Analysis"} with only Tools present links the item into the new
                // Analysis menu, then Analysis into Tools.
                while (menuOrder.Count > 0)
                {
                    Pair<ToolStripItem, bool> temp = menuOrder.Pop();
                    // This cast requires menuItem.Item to be a ToolStripMenuItem as well.
                    ToolStripMenuItem item = (ToolStripMenuItem)temp.First;
                    if (currentItem != null)
                    {
                        foundmenu = false;
                        for (int menuCount = 0; menuCount < item.DropDownItems.Count; menuCount++)
                        {
                            if (item.DropDownItems[menuCount].Name == currentItem.Name)
                            {
                                foundmenu = true;
                            }
                        }
                        if (!foundmenu)
                        {
                            // addStart holds the InsertAtTop flag of the child being placed, taken
                            // on the previous iteration.
                            if (addStart)
                            {
                                item.DropDownItems.Insert(0, currentItem);
                            }
                            else
                            {
                                item.DropDownItems.Add(currentItem);
                            }
                        }
                    }
                    temp.First = item;
                    currentItem = item;
                    // Remembered for the next, parent-level iteration, where it decides whether
                    // this item goes first or last.
                    addStart = temp.Second;
                }
                // Add the item to the menu strip
                foundmenu = false;
                // After the loop currentItem is the top-level menu; it is added to the strip only
                // if no strip item already has its Name.
                for (int menuCount = 0; menuCount < this.menuStrip.Items.Count; menuCount++)
                {
                    if (this.menuStrip.Items[menuCount].Name == currentItem.Name)
                    {
                        foundmenu = true;
                    }
                }
                if (!foundmenu)
                {
                    // A new top-level menu goes just before the Window menu, or at index 0 when
                    // there is none. Example: with File, Edit, View, Tools, Window, Help, pos is 4
                    // and the new menu appears between Tools and Window.
                    int pos = 0;
                    // Insert the item into the window menu if possible
                    for (int menuCount = 0; menuCount < this.menuStrip.Items.Count; menuCount++)
                    {
                        if (this.menuStrip.Items[menuCount].Text.Replace("&", "") == "Window")
                        {
                            pos = menuCount;
                        }
                    }
                    this.menuStrip.Items.Insert(pos, currentItem);
                }
            }
            catch (Exception ex)
            {
                throw new MainGUIException(Resources.CouldNotAddMenuItem, Resources.CouldNotAddMenuItemDebug, ex);
            }
        }

        /// <summary>
        /// Get the recent file information from the listing file and build the recent
        /// files menu accordingly.
        /// </summary>
        private void BuildRecentFileList()
        {
            // Rebuilds the submenu from scratch on each call, so it can run after every successful
            // open.
            try
            {
                // Add recent files to the file menu
                recentFilesToolStripMenuItem.DropDownItems.Clear();
                // Each pair holds the text to display (First) and the path to open (Second).
                Pair<string, string>[] recentFiles = Utilities.GetWorkshopRecentFiles();
                for (int recentFilesCount = 0; recentFilesCount < recentFiles.Length; recentFilesCount++)
                { 
                    ToolStripMenuItem recentFilesItem = new ToolStripMenuItem(recentFiles[recentFilesCount].First);
                    // The path travels in Tag; recentFilesItem_Click reads it back and sends it
                    // with the OpenFile event.
                    recentFilesItem.Tag = recentFiles[recentFilesCount].Second;
                    recentFilesItem.Click += new EventHandler(recentFilesItem_Click);
                    recentFilesToolStripMenuItem.DropDownItems.Add(recentFilesItem);
                }
                // An empty list gets a single placeholder entry with no Click handler and no Tag.
                if (recentFiles.Length == 0)
                {
                    ToolStripMenuItem lineItem = new ToolStripMenuItem(Resources.NoRecentFilesFound);
                    recentFilesToolStripMenuItem.DropDownItems.Add(lineItem);
                }
            }
            catch (Exception ex)
            {
                throw new MainGUIException(Resources.CouldNotCreateRecentFileList, Resources.CouldNotCreateRecentFileListDebug, ex);
            }
        }

        /// <summary>
        /// Checks (or unchecks) an existing menu item in the workshop's menu strips.
        /// </summary>
        /// <param name="menuItemPath">An array of <see cref="String"/> objects representing
        /// the hierarchical position of the required menu item.  This argument is necessary
        /// in order to access the required menu item.
        /// </param>
        /// <param name="checkState">The check state of the required menu item.  Use
        /// <c>true</c> to check the menu item and <c>false</c> to uncheck the menu item.
        /// </param>
        public void CheckMenuItem(string[] menuItemPath, bool checkState)
        {
            // Walks menuItemPath from the strip downwards, comparing each element with item text
            // stripped of '&'. The path elements themselves are compared as given, so they must
            // not contain '&'.
            try
            {
                // Climb the menu path
                ToolStripMenuItem currentItem = null;
                // An empty path leaves currentItem null, so setting Checked fails and is reported
                // as MenuItemException.
                for (int menuPathElement = 0; menuPathElement < menuItemPath.Length; menuPathElement++)
                {
                    bool foundmenu = false;
                    if (currentItem == null)
                    {
                        // Find the top level menu item
                        for (int menuCount = 0; menuCount < this.menuStrip.Items.Count; menuCount++)
                        {
                            string tempString = this.menuStrip.Items[menuCount].Text.Replace("&", "");
                            if (tempString == menuItemPath[menuPathElement])
                            {
                                // Top-level items are cast to ToolStripMenuItem; every designer
                                // top-level item is of that type.
                                currentItem = (ToolStripMenuItem)this.menuStrip.Items[menuCount];
                                foundmenu = true;
                            }
                        }
                    }
                    else
                    {
                        for (int menuCount = 0; menuCount < currentItem.DropDownItems.Count; menuCount++)
                        {
                            string tempString = currentItem.DropDownItems[menuCount].Text.Replace("&", "");
                            if (tempString == menuItemPath[menuPathElement])
                            {
                                currentItem = (ToolStripMenuItem)currentItem.DropDownItems[menuCount];
                                foundmenu = true;
                            }
                        }
                    }
                    // If we can't find the menu then exit
                    if (!foundmenu)
                    {
                        // A missing level stops the walk; this inner exception is wrapped by the
                        // catch below.
                        throw new MenuItemException("", Resources.MenuPathItemNotFoundDebug);
                    }
                }
                // Only the last item on the path changes its check state.
                currentItem.Checked = checkState;
            }
            catch (Exception ex)
            {
                throw new MenuItemException(Resources.CouldNotCheckMenuItem, Resources.CouldNotCheckMenuItemDebug, ex);
            }
        }

        /// <summary>
        /// Close the currently active window.
        /// </summary>
        private void CloseActiveWindow()
        {
            // Closing raises the child's FormClosed, which MainGUI_MdiChildClosed handles by
            // deleting unused parts and removing the Window menu entry. With no active child
            // nothing happens.
            try
            {
                DisplayWindow currentView = GetCurrentView();

                if (currentView != null)
                {
                    currentView.Close();
                }
            }
            catch (Exception ex)
            {
                throw new DisplayWindowException(Resources.CouldNotCloseActiveWindow, Resources.CouldNotCloseActiveWindowDebug, ex);
            }
        }

        /// <summary>
        /// Close all child windows.
        /// </summary>
        private void CloseAllWindows()
        {
            // MdiChildren returns an array, so closing children inside the loop does not change
            // the sequence being walked; each Close runs MainGUI_MdiChildClosed.
            try
            {
                foreach (Form activeWindow in this.MdiChildren)
                {
                    activeWindow.Close();
                }
            }
            catch (Exception ex)
            {
                throw new DisplayWindowException(Resources.CouldNotCloseAllWindows, Resources.CouldNotCloseAllWindowsDebug, ex);
            }
        }

        /// <summary>
        /// Combines the parts from all windows into a single
        /// window.
        /// </summary>
        public void CombineAllWindows()
        {
            // With zero or one window nothing happens. The source windows stay open, so the same
            // parts are then shown twice; IsPartUsed counts every window, and a part is kept until
            // the last window showing it closes.
            try
            {
                 // Only combine if there is more than one window
                if (this.MdiChildren.Length > 1)
                {
                    // Get the parts from all windows and pass them to a new window
                    List<PART_t> allParts = new List<PART_t>();
                    // Every child is cast to DisplayWindow; parts are gathered in child order, and
                    // a part shown in two windows is added twice.
                    for (int mdiChildrenCount = 0; mdiChildrenCount < this.MdiChildren.Length; mdiChildrenCount++)
                    {
                        DisplayWindow tempWindow = (DisplayWindow)this.MdiChildren[mdiChildrenCount];
                        PART_t[] tempParts = tempWindow.Parts;
                        for (int tempPartCount = 0; tempPartCount < tempParts.Length; tempPartCount++)
                        {
                            allParts.Add(tempParts[tempPartCount]);
                        }
                    }
                    if (allParts.Count > 0)
                    {
                        // A null title gives the new window its default title, and no additional
                        // entities are passed.
                        CreateNewWindow(allParts.ToArray(), null, null);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new DisplayWindowException(Resources.CouldNotCombineWindows, Resources.CouldNotCombineWindowsDebug, ex);
            }
        }

        /// <summary>
        /// Create a new window and display the supplied parts and display entities in it.
        /// </summary>
        /// <param name="parts">The <see cref="PART_t"/> to be added to the new window.</param>
        /// <param name="entities">The <see cref="ENTITY_t"/> to be added to the new window.</param>
        /// <param name="windowTitle">The title to set for the window.  If <c>null</c> then 
        /// the window's default title is used.</param>
        public void CreateNewWindow(PART_t[] parts, ENTITY_t[] entities, string windowTitle)
        {
            try
            {
                // Check for any additional window controls
                List<DisplayControl> additionalDisplayControls = new List<DisplayControl>();
                // GUIExtension Plugins - Additional Visualisation Controls
                // Add new visualisation controls if any
                PluginEventResult[] results = PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent("GetAdditionalDisplayControls"));
                if (results != null)
                {
                    for (int resultsCount = 0; resultsCount < results.Length; resultsCount++)
                    {
                        // Null results are skipped, and ResultType must equal
                        // typeof(DisplayControl) exactly, so a result typed as a subclass is
                        // skipped too.
                        if ((results[resultsCount].Result != null) && (results[resultsCount].ResultType == typeof(DisplayControl)))
                        {
                            additionalDisplayControls.Add((DisplayControl)results[resultsCount].Result);
                        }
                    }
                }

                // Mouse events stay disabled from here until after Show at the end of the method,
                // covering part loading and the first redraw.
                DisplayWindow child = new DisplayWindow(additionalDisplayControls);
                child.DisableMouseEvents = true;
                child.MdiParent = this;
                // FormClosed drives cleanup: MainGUI_MdiChildClosed deletes the window's parts
                // that no other window uses and removes its Window menu entry.
                child.FormClosed += new FormClosedEventHandler(MainGUI_MdiChildClosed);
                if (windowTitle != null)
                {
                    child.Text = windowTitle;
                }
                
                // Set the display style and mouse action
                string initialView = Utilities.GetStringWorkshopSetting("InitialView");
                // Unrecognised setting text yields ViewStyle.None here and MouseAction.None for
                // the mouse action below.
                child.DisplayViewStyle = GetViewStyleFromString(initialView);

                string defaultmouseaction = Utilities.GetStringWorkshopSetting("DefaultMouseAction");
                child.DisplayMouseAction = GetMouseActionFromString(defaultmouseaction);

                // Set the appropriate state for each button
                SetViewStyleButtons(child.DisplayViewStyle);
                // The toolbar is set from the values read back from the child, not from the parsed
                // settings directly.
                SetMouseActionButtons(child.DisplayMouseAction);
                // The rotate-method menu follows the child's own RotationMethod, which this method
                // does not set.
                SetRotateMethodMenuItems(child.RotationMethod);


                // Add each part
                if (parts != null)
                {
                    // Parts and additional entities are both optional; a null array is skipped.
                    for (int partCount = 0; partCount < parts.Length; partCount++)
                    {
                        child.AddPart(parts[partCount]);
                    }
                }
                // Add any additional entities
                if (entities != null)
                {
                    for (int entityCount = 0; entityCount < entities.Length; entityCount++)
                    {
                        child.AddAdditionalDisplayEntity(entities[entityCount]);
                    }
                }
                // One redraw after all parts and entities have been added.
                child.Redraw();

                // Size the new window to fit (if necessary)
                if (child.Width > (this.ClientSize.Width - sideBarPanel.Width))
                {
                    // The window shrinks to the free width minus a 20-pixel margin, but only if
                    // that leaves more than 20 pixels. Example: a client width of 1015 and a
                    // 52-pixel sidebar give a limit of 963, so a 1000-wide window becomes 943.
                    if ((this.ClientSize.Width - sideBarPanel.Width - 20) > 20)
                    {
                        child.Width = this.ClientSize.Width - sideBarPanel.Width - 20;
                    }
                }
                if (child.Height > this.ClientSize.Height)
                {
                    // Same rule for height, without the sidebar term: a 675-pixel client height
                    // makes an over-tall window 655 high.
                    if ((this.ClientSize.Height - 20) > 20)
                    {
                        child.Height = this.ClientSize.Height - 20;
                    }
                }
                // Create the window menu entry for the new window
                ToolStripMenuItem menuItem = new ToolStripMenuItem(child.Text);
                // DisplayID in Tag lets newWindowToolStripMenuItem_Click find the window and
                // MainGUI_MdiChildClosed remove this entry.
                menuItem.Tag = child.DisplayID;
                menuItem.Click += new EventHandler(newWindowToolStripMenuItem_Click);
                // Five items means only the designer entries are present, so this is the first
                // window entry and the separator above it is shown.
                if (this.windowToolStripMenuItem.DropDownItems.Count == 5)
                {
                    windowSplitterToolStripMenuItem.Visible = true;
                }
                this.windowToolStripMenuItem.DropDownItems.Add(menuItem);
                // Show activates the new child, raising MdiChildActivate before mouse events are
                // turned back on.
                child.Show();                
                child.DisableMouseEvents = false;
            }
            catch (Exception ex)
            {
                throw new CreateNewWindowException(Resources.CouldNotCreateNewWindow, Resources.CouldNotCreateNewWindowDebug, ex);
            }
        }

        /// <summary>
        /// Delete any parts supplied to this function if they aren't in use by any window.
        /// </summary>
        /// <param name="unusedParts">An array of <see cref="PART_t"/> objects to be tested.
        /// If any part in the list is not in use by a window then it is deleted.</param>
        private unsafe void DeleteUnusedParts(PART_t[] unusedParts)
        {
            // Entries that are no longer valid or are still used by a window are left alone. An
            // unused entry is queued for deletion; if it is an assembly, a levelled copy is made
            // and queued too, and each part listed in that copy that no window uses is queued
            // separately. Deletion runs only after the scan, one entity per ENTITY.delete call.
            ERROR.code_t error = 0;

            // Parts may actually be assemblies in which case we should continue looping
            // until we reach the levelled assembly
            ASSEMBLY_t levelledAssembly = ENTITY_t.@null;

            List<ENTITY_t> levelledAssembliesToTidy = new List<ENTITY_t>();
            List<ENTITY_t> orphanedPartsToTidy = new List<ENTITY_t>();

            // Single-slot array reused for each delete call and pinned each time, so a pointer to
            // it can be passed.
            ENTITY_t[] tempArray = new ENTITY_t[]{ENTITY_t.@null};

            for (int part = 0; part < unusedParts.Length; part++)
            {
                LOGICAL_t partValid = false;
                CLASS_t partClass = CLASS_t.ENTITY;
                // Test if this part has already been removed
                ENTITY.@is((int)unusedParts[part], &partValid);
                // Entries that ENTITY.is no longer reports as valid are skipped completely.
                if (partValid)
                {
                    // IsPartUsed must not see the closing window's own parts, which is why the
                    // close handler clears them before calling here.
                    bool partUsed = IsPartUsed(unusedParts[part]);
                    if (!partUsed)
                    {
                        // The unused entry itself goes on the first list, whatever its class.
                        levelledAssembliesToTidy.Add(unusedParts[part]);
                    }

                    // An assembly still shown by another window keeps its parts, so only an
                    // unused one is levelled.
                    ENTITY.ask_class(unusedParts[part], &partClass);
                    if (partClass == CLASS_t.ASSEMBLY && !partUsed)
                    {
                        // Turn the assembly into a levelled assembly
                        error = ASSEMBLY.make_level_assembly(unusedParts[part], &levelledAssembly);
                        if (error == 0)
                        {
                            // Find all parts in the assembly
                            int numberOfParts = 0;
                            PART_t* parts = null;
                            TRANSF_t* transforms = null;
                            // Yields native arrays of part tags and transforms that the caller
                            // must release with MEMORY.free, done below.
                            error = ASSEMBLY.ask_parts_transfs(levelledAssembly, &numberOfParts, &parts, &transforms);
                            if (error == 0)
                            {
                                levelledAssembliesToTidy.Add(levelledAssembly);
                                for (int subPart = 0; subPart < numberOfParts; subPart++)
                                {
                                    // A part still displayed, or held as an additional entity, by
                                    // any window is kept.
                                    if (!IsPartUsed(parts[subPart]))
                                    {
                                        orphanedPartsToTidy.Add(parts[subPart]);
                                    }
                                }
                                // We can only get the transforms if there are parts so
                                // only free the memory if it has been allocated
                                if (numberOfParts > 0)
                                {
                                    MEMORY.free(parts);
                                    MEMORY.free(transforms);
                                }
                            }
                        }
                    }
                }
            }
            // Delete orphaned parts and levelled assemblies we have created in this function.
            for (int i = 0; i < levelledAssembliesToTidy.Count; i++)
            {
                // Originals and levelled assemblies are deleted before the orphaned parts they
                // listed.
                tempArray[0] = levelledAssembliesToTidy[i];
                fixed (ENTITY_t* tempArrayPtr = tempArray)
                {
                    error = ENTITY.delete(1, tempArrayPtr);
                }
            }
            
            for (int i = 0; i < orphanedPartsToTidy.Count; i++)
            {
                tempArray[0] = orphanedPartsToTidy[i];
                fixed (ENTITY_t* tempArrayPtr = tempArray)
                {
                    error = ENTITY.delete(1, tempArrayPtr);
                }
            }
        }

        /// <summary>
        /// Return the active window. May return <c>null</c>.
        /// </summary>
        /// <returns>The active <see cref="DisplayWindow"/> or <c>null</c> if there is
        /// no window active.</returns>
        public DisplayWindow GetCurrentView()
        {
            try
            {
                // ActiveMdiChild is null when no child is active, and the cast passes that null
                // through; a child of another form type makes the cast throw, which is wrapped.
                return (DisplayWindow)ActiveMdiChild;
            }
            catch (Exception ex)
            {
                throw new DisplayWindowException(Resources.CouldNotGetCurrentView, Resources.CouldNotGetCurrentViewDebug, ex);
            }
        }

        /// <summary>
        /// Get the filename of a window depending on a supplied entity. If the entity is a part
        /// then the window's filename is returned. If it is an entity that belongs to a part then
        /// the filename of the part's window is returned.
        /// </summary>
        /// <param name="entity">The <see cref="ENTITY_t"/> entity to identify.</param>
        /// <returns>A <see cref="String"/> object that contains the name of the window which
        /// contains the supplied entity or an empty string if there is no application window 
        /// associated with the entity.</returns>
        public unsafe string GetFilenameFromTag(ENTITY_t entity)
        {
            try
            {
                // Starts empty and stays empty when the entity is not a part or no window shows
                // it; otherwise the Text of the last matching window is returned, which OpenXTFile
                // sets to the file name without its directory.
                string returnFilename = "";

                LOGICAL_t entityIsAPart = LOGICAL_t.@false;
                ERROR.code_t error = PK_ERROR_code_t.PK_ERROR_no_errors;

                // Both PK_ queries must succeed; any error code becomes a DisplayWindowException,
                // wrapped by the catch below.
                error = ENTITY.is_part(entity, &entityIsAPart);
                if (error != PK_ERROR_code_t.PK_ERROR_no_errors)
                {
                    throw new DisplayWindowException("", Resources.CouldNotDetermineIfEntityIsAPartDebug);
                }

                CLASS_t entityClass = CLASS_t.ENTITY;
                error = ENTITY.ask_class(entity, &entityClass);
                if (error != PK_ERROR_code_t.PK_ERROR_no_errors)
                {
                    throw new DisplayWindowException("", Resources.CouldNotGetMainWindowEntityClassDebug);
                }

                // Entities that are not parts skip the search and return the empty string.
                if (entityIsAPart)
                {
                    // Cycle through each child window looking for the tag
                    foreach (DisplayWindow child in this.MdiChildren)
                    {
                        for (int partCount = 0; partCount < child.Parts.Length; partCount++)
                        {
                            CLASS_t partClass = CLASS_t.ENTITY;
                            error = ENTITY.ask_class(child.Parts[partCount], &partClass);

                            if (error != PK_ERROR_code_t.PK_ERROR_no_errors)
                            {
                                throw new DisplayWindowException("", Resources.CouldNotGetMainWindowEntityClassDebug);
                            }
                            // A body and an assembly are not compared tag to tag; the assembly is
                            // levelled and the body is looked for among its parts. This covers a
                            // body asked about against a window's assembly and an assembly asked
                            // about against a window's body.
                            if (((partClass == CLASS_t.ASSEMBLY) && (entityClass == CLASS_t.BODY)) ||
                                ((partClass == CLASS_t.BODY) && (entityClass == CLASS_t.ASSEMBLY)))
                            {
                                ASSEMBLY_t assembly = ENTITY_t.@null;
                                BODY_t body = ENTITY_t.@null;

                                if ((partClass == CLASS_t.ASSEMBLY) && (entityClass == CLASS_t.BODY))
                                {
                                    assembly = (ASSEMBLY_t)child.Parts[partCount];
                                    body = (BODY_t)entity;
                                }
                                else if ((partClass == CLASS_t.BODY) && (entityClass == CLASS_t.ASSEMBLY))
                                {
                                    assembly = (ASSEMBLY_t)entity;
                                    body = (BODY_t)child.Parts[partCount];
                                }
                                // Flatten the assembly
                                ASSEMBLY_t tempAssembly = ENTITY_t.@null;
                                // make_level_assembly creates a new entity, deleted again at the
                                // end of this branch.
                                error = ASSEMBLY.make_level_assembly(assembly, &tempAssembly);
                                if (error != PK_ERROR_code_t.PK_ERROR_no_errors)
                                {                                
                                    throw new DisplayWindowException("", Resources.CouldNotLevelMainWindowAssemblyDebug);
                                }
                                // Check to see if we are interested in this entity
                                int flattenedPartCount = 0;
                                PART_t* flattenedParts = null;
                                error = ASSEMBLY.ask_parts(tempAssembly, &flattenedPartCount, &flattenedParts);
                                if (error != PK_ERROR_code_t.PK_ERROR_no_errors)
                                {
                                    throw new DisplayWindowException("", Resources.CouldNotGetPartsFromMainWindowAssemblyDebug);
                                }
                                // The loop does not stop at a match; each match sets the window's
                                // Text.
                                for (int flattenedPartCounter = 0; flattenedPartCounter < flattenedPartCount; flattenedPartCounter++)
                                {
                                    if (body == flattenedParts[flattenedPartCounter])
                                    {
                                        returnFilename = child.Text;
                                    }
                                }
                                // Delete any temporary assembly we have created
                                ENTITY_t[] tempArray = new ENTITY_t[]{(ENTITY_t)tempAssembly};
                                // Delete takes a pointer to an array of tags, so the single
                                // temporary assembly is pinned in a one-element array.
                                fixed (ENTITY_t* tempArrayPtr = tempArray)
                                {
                                    ENTITY.delete(1, tempArrayPtr);
                                }
                            }
                            else if (entity == child.Parts[partCount])
                            {
                                // Pairs of the same class, and any pair other than body with
                                // assembly, match by tag equality only.
                                returnFilename = child.Text;
                            }
                        }
                    }
                }
                return returnFilename;
            }
            catch (Exception ex)
            {
                throw new DisplayWindowException(Resources.CouldNotGetFilenameFromTag, Resources.CouldNotGetFilenameFromTagDebug, ex);
            }
        }

        /// <summary>
        /// Convert the supplied text to a <see cref="ViewStyle"/>.
        /// </summary>
        /// <param name="viewStyle">The <see cref="string"/> to be parsed.</param>
        /// <returns>A <see cref="ViewStyle"/> representation of the supplied text.</returns>
        private ViewStyle GetViewStyleFromString(string viewStyle)
        {
            // Case-insensitive match against the enum member names; anything else, the empty
            // string included, returns ViewStyle.None. Example: "wireframeandsilhouettes" returns
            // WireframeAndSilhouettes. A null argument throws and is wrapped as SetViewException.
            try
            {
                if (viewStyle.ToLower() == ViewStyle.Shaded.ToString().ToLower())
                {
                    return ViewStyle.Shaded;
                }
                else if (viewStyle.ToLower() == ViewStyle.ShadedAndWireframe.ToString().ToLower())
                {
                    return ViewStyle.ShadedAndWireframe;
                }
                else if (viewStyle.ToLower() == ViewStyle.ShadedAndWireframe.ToString().ToLower())
                {
                    return ViewStyle.ShadedAndWireframe;
                }
                else if (viewStyle.ToLower() == ViewStyle.ShadedWireframeAndSilhouettes.ToString().ToLower())
                {
                    return ViewStyle.ShadedWireframeAndSilhouettes;
                }
                else if (viewStyle.ToLower() == ViewStyle.Wireframe.ToString().ToLower())
                {
                    return ViewStyle.Wireframe;
                }
                else if (viewStyle.ToLower() == ViewStyle.WireframeAndSilhouettes.ToString().ToLower())
                {
                    return ViewStyle.WireframeAndSilhouettes;
                }
                else if (viewStyle.ToLower() == ViewStyle.WireframeHiddenAndSilhouettes.ToString().ToLower())
                {
                    return ViewStyle.WireframeHiddenAndSilhouettes;
                }
                else if (viewStyle.ToLower() == ViewStyle.Silhouettes.ToString().ToLower())
                {
                    return ViewStyle.Silhouettes;
                }
                else if (viewStyle.ToLower() == ViewStyle.Hidden.ToString().ToLower())
                {
                    return ViewStyle.Hidden;
                }
                else
                {
                    return ViewStyle.None;
                }
            }
            catch (Exception ex)
            {
                throw new SetViewException(Resources.CouldNotGetViewStyleFromString, Resources.CouldNotGetViewStyleFromStringDebug, ex);
            }
        }

        /// <summary>
        /// Convert the supplied text to a <see cref="MouseAction"/>.
        /// </summary>
        /// <param name="mouseAction">The <see cref="string"/> to be parsed.</param>
        /// <returns>A <see cref="MouseAction"/> representation of the supplied text.</returns>
        private MouseAction GetMouseActionFromString(string mouseAction)
        {
            try
            {
                // Spaces are removed before the case-insensitive compare, so "Zoom To Selection"
                // and "transform part" match ZoomToSelection and TransformPart. Unmatched text
                // returns MouseAction.None.
                mouseAction = mouseAction.Replace(" ", "");
                if (mouseAction.ToLower() == MouseAction.Pan.ToString().ToLower())
                {
                    return MouseAction.Pan;
                }
                else if (mouseAction.ToLower() == MouseAction.Rotate.ToString().ToLower())
                {
                    return MouseAction.Rotate;
                }
                else if (mouseAction.ToLower() == MouseAction.Select.ToString().ToLower())
                {
                    return MouseAction.Select;
                }
                else if (mouseAction.ToLower() == MouseAction.TransformPart.ToString().ToLower())
                {
                    return MouseAction.TransformPart;
                }
                else if (mouseAction.ToLower() == MouseAction.Zoom.ToString().ToLower())
                {
                    return MouseAction.Zoom;
                }
                else if (mouseAction.ToLower() == MouseAction.ZoomToSelection.ToString().ToLower())
                {
                    return MouseAction.ZoomToSelection;
                }
                else
                {
                    return MouseAction.None;
                }
            }
            catch (Exception ex)
            {
                throw new SetViewException(Resources.CouldNotGetMouseActionFromString, Resources.CouldNotGetMouseActionFromStringDebug, ex);
            }
        }

        /// <summary>
        /// Tests if the supplied <see cref="PART_t"/> is being
        /// displayed or is an additional entity of any of the application
        /// windows.
        /// </summary>
        /// <param name="part">The <see cref="PART_t"/> object to be tested.</param>
        /// <returns><c>True</c> if the part is being displayed or is an additional
        /// entity; <c>False</c> otherwise.</returns>
        private bool IsPartUsed(PART_t part)
        {
            try
            {
                // Scans every child's Parts and AdditionalDisplayEntities without stopping at the
                // first hit; the result is true if the tag appears anywhere, and false when no
                // children are open.
                bool partIsUsed = false;
                for (int mdiChildCount = 0; mdiChildCount < this.MdiChildren.Length; mdiChildCount++)
                {
                    // Each MDI child is cast to DisplayWindow; another form type makes the cast
                    // throw.
                    DisplayWindow tempWindow = (DisplayWindow)this.MdiChildren[mdiChildCount];
                    PART_t[] parts = tempWindow.Parts;
                    ENTITY_t[] additionalEntities = tempWindow.AdditionalDisplayEntities;
                    for (int currentPartCount = 0; currentPartCount < parts.Length; currentPartCount++)
                    {
                        if (parts[currentPartCount] == part)
                        {
                            partIsUsed = true;
                        }
                    }
                    for (int additionalPartCount = 0; additionalPartCount < additionalEntities.Length; additionalPartCount++)
                    {
                        if (additionalEntities[additionalPartCount] == part)
                        {
                            partIsUsed = true;
                        }
                    }
                }
                return partIsUsed;
            }
            catch (Exception ex)
            {
                throw new DisplayWindowException(Resources.CouldNotDetermineIfPartIsUsedByWindow, Resources.CouldNotDetermineIfPartIsUsedByWindowDebug, ex);
            }
        }

        /// <summary>
        /// Open the chosen file.
        /// </summary>
        public void OpenFile()
        {
            try
            {
                // Create the filter string
                string filters = "";
                // Each plugin may return a filter fragment, and string results are joined with
                // "|". Example: fragments "A|*.a" and "B|*.b" become "A|*.a|B|*.b", and the fixed
                // All Files pair is appended after them.
                PluginEventResult[] fileOpenResults = PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent("GetOpenFileExtensions"));
                for (int resultCount = 0; resultCount < fileOpenResults.Length; resultCount++)
                {
                    if (fileOpenResults[resultCount].ResultType == typeof(String))
                    {
                        filters += (string)fileOpenResults[resultCount].Result;
                        // The separator depends on the position in the results array, not on how
                        // many string results remain.
                        if (resultCount < fileOpenResults.Length-1)
                        {
                            filters += "|";
                        }
                    }
                }
                // The All Files pair is appended with a leading "|" on every call.
                filters += "|All Files|*.*";
                openFileDialog.Filter = filters;
                openFileDialog.FilterIndex = 0;
                // Show the dialog and get result
                DialogResult result;
                // openFileDialog allows multiple selection, so FileNames may hold several paths.
                result = openFileDialog.ShowDialog();
                // Process result if Ok was hit
                if (result == DialogResult.OK)
                {
                    // Check everything's opened
                    bool error = true;
                    // Each path is offered to plugins through the OpenFile event; it counts as
                    // opened when any result is a Boolean true, and is then recorded as a recent
                    // file.
                    for (int filename = 0; filename < openFileDialog.FileNames.Length; filename++)
                    {
                        PluginEventResult[] fileOpenResult = PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent("OpenFile", new PluginEventArgument(openFileDialog.FileNames[filename], typeof(String))));
                        bool opened = false;
                        for (int resultCount = 0; resultCount < fileOpenResult.Length; resultCount++)
                        {
                            if (fileOpenResult[resultCount].ResultType == typeof(Boolean))
                            {
                                if ((bool)fileOpenResult[resultCount].Result)
                                {
                                    opened = true;
                                    Utilities.AddWorkshopRecentFile(openFileDialog.FileNames[filename]);
                                }
                            }
                        }
                        if (!opened)
                        {
                            // error is true only while every file has opened; one failure sets it
                            // false.
                            error = false;
                        }
                    }
                    // The recent-files menu is rebuilt only when all files opened, although each
                    // file that did open was already recorded above.
                    if (error)
                    {
                        // Rebuild the recent files list
                        BuildRecentFileList();
                    }
                    else
                    {
                        // One dialog is shown however many files failed, and it names only
                        // openFileDialog.FileName, the first selected path.
                        ExceptionDialog ed = new ExceptionDialog(Resources.CouldNotOpenTheSpecifiedFile, Resources.CouldNotOpenTheSpecifiedFileDebug + " " + openFileDialog.FileName);
                        ed.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new OpenFileException(Resources.CouldNotOpenTheSpecifiedFile, Resources.CouldNotOpenTheSpecifiedFileDebug, ex);
            }
        }

        /// <summary>
        /// Imports a model from a given filename.
        /// </summary>
        /// <param name="filename">A <see cref="System.String"/> object that contains the full
        /// path to the file which is to be imported.</param>
        /// <returns><b>True</b> if the model is importaed successfully, <b>False</b> otherwise.</returns>
        public unsafe bool OpenXTFile(string filename)
        {
            // Stays false unless PART.receive succeeds and a window is created; any exception,
            // including one from settings or CreateNewWindow, is swallowed and also gives false.
            bool returnValue = false;
            try
            {
                if (File.Exists(filename))
                {
                    FileInfo fi = new FileInfo(filename);
                    // The extension test is case-insensitive. A file with any other extension, or
                    // a file that is missing, returns false without touching Selralia.
                    if ((fi.Extension.ToLower() == ".xmt_bin") ||
                        (fi.Extension.ToLower() == ".xmt_txt") ||
                        (fi.Extension.ToLower() == ".x_b") ||
                        (fi.Extension.ToLower() == ".x_t"))
                    {
                        ERROR.code_t error = PK_ERROR_code_t.PK_ERROR_no_errors;
                        PART.receive_o_t options = new PART.receive_o_t(true);
                        // Both binary extensions use the binary transmit format; .xmt_txt and .x_t
                        // use the text one.
                        if ((fi.Extension.ToLower() == ".xmt_bin") || (fi.Extension.ToLower() == ".x_b"))
                        {
                            options.transmit_format = transmit_format_t.PK_transmit_format_binary;
                        }
                        else
                        {
                            options.transmit_format = transmit_format_t.PK_transmit_format_text;
                        }
                        // User fields are received only when the ReceiveUserFields setting is
                        // true.
                        bool receiveUserFields = Utilities.GetBoolWorkshopSetting("ReceiveUserFields");
                        options.receive_user_fields = receiveUserFields;

                        string actionOnAttdefMismatch = Utilities.GetStringWorkshopSetting("ActionOnAttdefMismatch");
                        // Only "fail", in any letter case, chooses FAIL; every other value, empty
                        // included, chooses IGNORE.
                        if (actionOnAttdefMismatch.ToLower() == "fail")
                        {
                            options.attdef_mismatch = ATTDEF.mismatch_t.FAIL;
                        }
                        else
                        {
                            options.attdef_mismatch = ATTDEF.mismatch_t.IGNORE;
                        }

                        int numberOfReceivedParts = 0;
                        PART_t* receivedParts = null;
                        // The path is passed as a pinned byte array from StringToByteArray; the
                        // pointer is valid only inside the fixed block.
                        fixed (byte* filenname = StringUtilities.StringToByteArray(filename))
                        {
                            // On success receivedParts points to numberOfReceivedParts tags
                            // produced by the call.
                            error = PART.receive(filenname, &options, &numberOfReceivedParts, &receivedParts);
                        }
                        if (error == PK_ERROR_code_t.PK_ERROR_no_errors)
                        {
                            // The tags are copied into a managed array so later code does not rely
                            // on the native pointer.
                            PART_t[] parts = new PART_t[numberOfReceivedParts];

                            for (int partCounter = 0; partCounter < numberOfReceivedParts; partCounter++)
                            {
                                parts[partCounter] = receivedParts[partCounter];
                            }

                            // With FlattenAssembliesOnReceive set, each received assembly is
                            // replaced by its levelled form and the original deleted; entries that
                            // are not assemblies, or that fail to level, are kept as received.
                            bool flattenAssemblies = Utilities.GetBoolWorkshopSetting("FlattenAssembliesOnReceive");
                            if (flattenAssemblies)
                            {
                                for (int i = 0; i < parts.Length; i++)
                                {
                                    // Check if the part is an assembly
                                    CLASS_t entityClass = CLASS_t.ENTITY;
                                    error = ENTITY.ask_class((ENTITY_t)parts[i], &entityClass);
                                    if ((error == PK_ERROR_code_t.PK_ERROR_no_errors))
                                    {
                                        if (entityClass == CLASS_t.ASSEMBLY)
                                        {
                                            ASSEMBLY_t dummy = ENTITY_t.@null;
                                            error = ASSEMBLY.make_level_assembly((ASSEMBLY_t)parts[i], &dummy);
                                            if (error == PK_ERROR_code_t.PK_ERROR_no_errors)
                                            {
                                                // Delete the old assembly
                                                ENTITY_t[] deleteAssembly = new ENTITY_t[] { (ENTITY_t)parts[i] };
                                                fixed (ENTITY_t* deleteAssemblyPtr = deleteAssembly)
                                                {
                                                    ENTITY.delete(1, deleteAssemblyPtr);
                                                }
                                                // Replace the array of parts with the levelled assembly
                                                parts[i] = (PART_t)dummy;
                                            }
                                        }
                                    }
                                }
                            }
                            // The window title is the bare file name, for example "bracket.x_t"
                            // for a path ending in that name; GetFilenameFromTag later returns
                            // this title.
                            CreateNewWindow(parts, null, fi.Name);
                            returnValue = true;
                        }
                    }
                }
            }
            catch
            {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Redraw current view. If the current view is undefined (i.e. there is no open
        /// view or if no views are "active") then no redraw is carried out. No error is raised.
        /// </summary>
        public void RedrawCurrentView()
        {
            try
            {
                // With no active window nothing is redrawn and no error is raised.
                DisplayWindow currentView = GetCurrentView();
                if (currentView != null)
                {
                    currentView.Redraw();
                }
            }
            catch (Exception ex)
            {
                throw new DisplayWindowException(Resources.CouldNotRedrawCurrentView, Resources.CouldNotRedrawCurrentViewDebug, ex);
            }
        }

        /// <summary>
        /// Removes the supplied control from the workshop's sidebar.
        /// </summary>
        /// <param name="sidebarControl">The <see cref="System.Windows.Forms.Control"/> to be removed from the sidebar</param>
        public void RemoveControlFromSideBar(Control sideBarControl)
        {
            try
            {
                // Removing raises ControlRemoved, which runs ResizeSideBar.
                sideBarGradientPanel.Controls.Remove(sideBarControl);
                // The control is disabled and hidden, which keeps it out of ResizeSideBar's
                // measurement; AddControlToSideBar turns both back on if it is added again.
                sideBarControl.Enabled = false;
                sideBarControl.Visible = false;
                // Ensure the correct menu switch is checked for this sidebar control
                if (m_SideBarMenuItem != "")
                {                   
                    // The menu item is unticked only when a path was recorded; the path is reset
                    // just below.
                    PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent("CheckMenuItem", new PluginEventArgument(new Pair<string, bool>(m_SideBarMenuItem, false))));
                }
                // Remove any remaining controls
                sideBarGradientPanel.Controls.Clear();
                // From here the panel holds no control and no menu path is recorded.
                m_SideBarMenuItem = "";
                // The count is zero after the clear, so the border strip and the outer panel are
                // hidden.
                if (sideBarGradientPanel.Controls.Count == 0)
                {
                    this.sideBarBorderGradientPanel.Visible = false;
                    this.sideBarPanel.Visible = false;
                }
            }
            catch (Exception ex)
            {
                throw new MainGUIException(Resources.CouldNotRemoveControlFromSidebar, Resources.CouldNotRemoveControlFromSidebarDebug, ex);
            }
        }

        /// <summary>
        /// Resize the sidebar so that the controls are correctly shown.
        /// </summary>
        private void ResizeSideBar()
        {
            // Sizes the three sidebar panels from the widest enabled control and places them for
            // the current dock side. Example: a 200-wide control gives a 204-wide gradient panel,
            // a 3-wide border and a 207-wide sidebar; docked left, the control sits at x=4, the
            // gradient panel at 0 and the border at 204.
            try
            {           
                // Update the sidebar settings
            
                int currentControlWidth = 0;

                // Get the maximum width (should all be the same
                // so really just finding the least expensive way)
                for (int controlCount = 0; controlCount < sideBarGradientPanel.Controls.Count; controlCount++)
                {
                    // Disabled controls are ignored, so a panel holding only disabled controls
                    // measures 0 and is hidden below.
                    if (((sideBarGradientPanel.Controls[controlCount].Enabled)) && (sideBarGradientPanel.Controls[controlCount].Width > currentControlWidth))
                    {
                        currentControlWidth = sideBarGradientPanel.Controls[controlCount].Width;
                    }
                }
                
                // Resize the sidebar
                sideBarGradientPanel.Width = currentControlWidth+4;
                sideBarBorderGradientPanel.Width = 3;
                // 7 is the gradient panel's extra 4 plus the 3-pixel border.
                sideBarPanel.Width = currentControlWidth+7;
                // Heights follow the form's client height, which is why MainGUI_Resize calls this
                // method.
                sideBarPanel.Height = this.ClientSize.Height;

                sideBarBorderGradientPanel.Height = sideBarPanel.Height;
                sideBarGradientPanel.Height = sideBarPanel.Height;

                // Re-position the controls correctly
                for (int controlCount = 0; controlCount < sideBarGradientPanel.Controls.Count; controlCount++)
                {
                    // Docked left, each control is right-aligned against the border; docked right,
                    // it starts at x=0.
                    if (sideBarPanel.Dock == DockStyle.Left)
                    {
                        sideBarGradientPanel.Controls[controlCount].Left = sideBarGradientPanel.Width - sideBarGradientPanel.Controls[controlCount].Width;
                    }
                    else if (sideBarPanel.Dock == DockStyle.Right)
                    {
                        sideBarGradientPanel.Controls[controlCount].Left = 0;
                    }
                }
                
                // Re-position the panels correctly
                if (sideBarPanel.Dock == DockStyle.Left)
                {
                    // The border goes on the edge facing the MDI area: right edge when docked
                    // left, x=0 when docked right.
                    sideBarBorderGradientPanel.Left = sideBarPanel.Width - sideBarBorderGradientPanel.Width;                    
                }
                else if (sideBarPanel.Dock == DockStyle.Right)
                {
                    sideBarBorderGradientPanel.Left = 0;
                }
                sideBarBorderGradientPanel.Top = 0;
                

                if (sideBarPanel.Dock == DockStyle.Left)
                {
                    sideBarGradientPanel.Left = 0;  
                }
                else if (sideBarPanel.Dock == DockStyle.Right)
                {
                    // Docked right, the gradient panel starts at 4, one pixel past the 3-pixel
                    // border.
                    sideBarGradientPanel.Left = sideBarBorderGradientPanel.Width+1;
                }
                sideBarGradientPanel.Top = 0;
                
                // A measured width of 0, meaning no enabled control, hides all three panels.
                if (currentControlWidth > 0)
                {
                    // The inner panels are shown before the sidebar, as in AddControlToSideBar:
                    // the sidebar's window is made when it is first shown, and Mono places only
                    // the visible children of a new window in it.
                    sideBarGradientPanel.Visible = true;
                    sideBarBorderGradientPanel.Visible = true;
                    sideBarPanel.Visible = true;
                }
                else
                {
                    sideBarPanel.Visible = false;
                    sideBarGradientPanel.Visible = false;
                    sideBarBorderGradientPanel.Visible = false;
                }
                // Repaints the sidebar after the size and position changes.
                this.sideBarPanel.Invalidate();
            }
            catch (Exception ex)
            {
                throw new MainGUIException(Resources.CouldNotResizeSidebar, Resources.CouldNotResizeSidebarDebug, ex);
            }
        }

        /// <summary>
        /// Save the currently open file under a new name/location/file type.
        /// </summary>
        public void SaveFile()
        {
            try
            {
                // Does nothing when no child window is open.
                if (this.MdiChildren.Length > 0)
                {
                    // Create the filter string                    
                    string filters = "";
                    // Save filters come only from plugin string results joined with "|"; unlike
                    // OpenFile, no All Files entry is added.
                    PluginEventResult[] fileSaveResults = PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent("GetSaveFileExtensions"));
                    for (int resultCount = 0; resultCount < fileSaveResults.Length; resultCount++)
                    {

                        if (fileSaveResults[resultCount].ResultType == typeof(String))
                        {
                            filters += (string)fileSaveResults[resultCount].Result;
                            if (resultCount < fileSaveResults.Length-1)
                            {
                                filters += "|";
                            }
                        }
                    }    
                    saveFileDialog.Filter = filters;
                    saveFileDialog.FilterIndex = 0;
                    string extension = Utilities.GetStringWorkshopSetting("TransmitFormat");
                    DialogResult result;
                    result = saveFileDialog.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        // Only the chosen path is sent; the plugins answering SaveFile decide what
                        // is written. Any Boolean true result counts as saved.
                        PluginEventResult[] fileSaveResult = PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent("SaveFile", new PluginEventArgument(saveFileDialog.FileName, typeof(String))));
                        bool saved = false;
                        for (int resultCount = 0; resultCount < fileSaveResult.Length; resultCount++)
                        {
                            if (fileSaveResult[resultCount].ResultType == typeof(Boolean))
                            {
                                if ((bool)fileSaveResult[resultCount].Result)
                                {
                                    saved = true;
                                }
                            }
                        }
                        // A failed save shows a dialog naming the path instead of throwing.
                        if (!saved)
                        {                            
                            ExceptionDialog ed = new ExceptionDialog(Resources.CouldNotSaveTheSpecifiedFile, Resources.CouldNotSaveTheSpecifiedFileDebug + " " + saveFileDialog.FileName);                            
                            ed.ShowDialog();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new OpenFileException(Resources.CouldNotSaveTheSpecifiedFile, Resources.CouldNotSaveTheSpecifiedFileDebug, ex);
            }
        }

        /// <summary>
        /// Save the current window as an image.  Supports five formats:
        /// JPEG, GIF, PNG, BMP and MIF.
        /// </summary>
        /// <param name="filename">A <see cref="String"/> object containing the path and
        /// filename to save the current window to.  File format is taken from the 
        /// filename extensions which will be <c>.jpg, .jpeg, .gif, .png, .bmp</c> 
        /// or <c>.mif</c>.</param>
        /// <returns>A <see cref="Boolean"/> value indicating <c>true</c> if the window 
        /// saved sucessfully or <c>false</c> otherwise.</returns>
        public bool SaveImageFile(String filename)
        {
            // The writer is chosen from the lower-cased extension. An unrecognised extension
            // writes nothing and returns false, and any exception, including one from having no
            // active window, also gives false.
            bool successfulSave = false;
            try
            {
                FileInfo tempFI = new FileInfo(filename);
                DisplayWindow currentView = GetCurrentView();                
                // .mif is written as text from CaptureMIFFromDisplay and returns at once; the
                // image formats below capture a bitmap instead.
                if (tempFI.Extension.ToLower() == ".mif")
                {
                    using (StreamWriter sw = new StreamWriter(filename))
                    {
                        String mif = currentView.CaptureMIFFromDisplay();
                        sw.Write(mif);
                    }
                    successfulSave = true;
                    return successfulSave;
                }
                else
                {
                    Image currentImage = currentView.CaptureImageFromDisplay();

                    if (tempFI.Extension.ToLower() == ".gif")
                    {
                        currentImage.Save(filename, ImageFormat.Gif);
                        successfulSave = true;
                    }
                    else if ((tempFI.Extension.ToLower() == ".jpg") || (tempFI.Extension.ToLower() == ".jpeg"))
                    {
                        // JPEG is saved at quality 100, which needs an explicit encoder and
                        // parameter set rather than ImageFormat.Jpeg.
                        System.Drawing.Imaging.EncoderParameters ep = new System.Drawing.Imaging.EncoderParameters(1);
                        ep.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
                        System.Drawing.Imaging.ImageCodecInfo ici = null;
                        System.Drawing.Imaging.ImageCodecInfo[] codecs = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
                        int i;
                        // Installed encoders are scanned for the one whose FormatID is the JPEG
                        // format GUID; if none is found nothing is written and false is returned.
                        for (i = 0; i < codecs.Length; ++i)
                        {
                            if (codecs[i].FormatID == System.Drawing.Imaging.ImageFormat.Jpeg.Guid)
                            {
                                ici = codecs[i];
                            }
                        }
                        if (ici != null)
                        {
                            currentImage.Save(filename, ici, ep);
                            successfulSave = true;
                        }
                    }
                    else if (tempFI.Extension.ToLower() == ".png")
                    {
                        //PNG
                        currentImage.Save(filename, ImageFormat.Png);
                        successfulSave = true;
                    }
                    else if (tempFI.Extension.ToLower() == ".bmp")
                    {
                        //BMP
                        currentImage.Save(filename, ImageFormat.Bmp);
                        successfulSave = true;
                    }
                }
            }
            catch
            {
                successfulSave = false;
            }

            return successfulSave;
        }

        /// <summary>
        /// Exports all open windows as the specified Selralia XT file.
        /// </summary>
        /// <param name="filename">The <see cref="String"/> name of the 
        /// XT file to save the displayed parts to. Extension must be .x_t
        /// .x_b, .xmt_txt or .xmt_bin.</param>
        /// <returns><c>True</c> if the wanted object of xt type is saved, <c>False</c> otherwise.</returns>
        public unsafe bool SaveXTFile(string filename)
        {
            // Returns true only when PART.transmit reports no error; a wrong extension, no active
            // window or any exception gives false.
            bool returnValue = false;
            try
            {
                FileInfo fi = new FileInfo(filename);
                if ((fi.Extension.ToLower() == ".xmt_bin") ||
                    (fi.Extension.ToLower() == ".xmt_txt") ||
                    (fi.Extension.ToLower() == ".x_b") ||
                    (fi.Extension.ToLower() == ".x_t"))
                {
                    // Any existing file at the path is removed before the options are built and
                    // the transmit runs.
                    if (fi.Exists)
                    {
                        fi.Delete();
                    }
                    ERROR.code_t error = PK_ERROR_code_t.PK_ERROR_no_errors;
                    PART.transmit_o_t options = new PART.transmit_o_t(true);
                    string format = Utilities.GetStringWorkshopSetting("TransmitFormat");
                    // The extension alone picks binary or text format.
                    if ((fi.Extension.ToLower() == ".xmt_bin") || (fi.Extension.ToLower() == ".x_b"))
                    {
                        options.transmit_format = transmit_format_t.PK_transmit_format_binary;
                    }
                    else if ((fi.Extension.ToLower() == ".xmt_txt") || (fi.Extension.ToLower() == ".x_t"))
                    {
                        options.transmit_format = transmit_format_t.PK_transmit_format_text;
                    }
                    bool transmitNominalGeometry = Utilities.GetBoolWorkshopSetting("TransmitNominalGeometry");
                    options.transmit_nmnl_geometry = transmitNominalGeometry;
                    bool transmitUserFields = Utilities.GetBoolWorkshopSetting("TransmitUserFields");
                    options.transmit_user_fields = transmitUserFields;
                    string tempTransmitVersion = Utilities.GetStringWorkshopSetting("TransmitVersion");
                    
                    // "0" leaves the default version in options; any other value must parse as an
                    // integer, or int.Parse throws and the method returns false.
                    if (tempTransmitVersion != "0")
                    {
                        options.transmit_version = int.Parse(tempTransmitVersion);
                    }
                    
                    // Only the active window's parts are written.
                    PART_t[] parts = GetCurrentView().Parts;
                    
                    // The part array and the path bytes stay pinned for the whole native call.
                    fixed(PART_t* partsPtr = parts)
                    {
                        fixed (byte* filenamePtr = StringUtilities.StringToByteArray(filename))
                        {
                            error = PART.transmit(parts.Length, partsPtr, filenamePtr, &options);
                        }
                    }
                    if (error == PK_ERROR_code_t.PK_ERROR_no_errors)
                    {
                        returnValue = true;
                    }
                }
            }
            catch
            {
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Set the buttons used for changing the mouse action.
        /// Each button is used to activate an action, i.e. rotate allows the
        /// user to left-mouse rotate the model.
        /// </summary>
        /// <param name="action">The <see cref="MouseAction"/> requested.</param>
        private void SetMouseActionButtons(MouseAction action)
        {
            // Each call starts with all seven buttons enabled and unchecked, then checks the one
            // for the action. The fit-to-window button is never checked, as it is not a mouse
            // action.
            try
            {
                // Control the buttons enabling
                selectToolStripButton.Enabled = true;
                rotateToolStripButton.Enabled = true;
                panToolStripButton.Enabled = true;
                moveToolStripButton.Enabled = true;
                zoomToolStripButton.Enabled = true;
                zoomToSelectionToolStripButton.Enabled = true;
                fitToWindowToolStripButton.Enabled = true;

                // Adjust the toggles for mouse action
                selectToolStripButton.Checked = false;
                rotateToolStripButton.Checked = false;
                panToolStripButton.Checked = false;
                moveToolStripButton.Checked = false;
                zoomToolStripButton.Checked = false;
                zoomToSelectionToolStripButton.Checked = false;
                fitToWindowToolStripButton.Checked = false;

                if (action == MouseAction.Select)
                {
                    selectToolStripButton.Checked = true;
                }
                else if (action == MouseAction.Rotate)
                {
                    rotateToolStripButton.Checked = true;
                }
                else if (action == MouseAction.Pan)
                {
                    panToolStripButton.Checked = true;
                }
                else if (action == MouseAction.TransformPart)
                {
                    moveToolStripButton.Checked = true;
                }
                else if (action == MouseAction.Zoom)
                {
                    zoomToolStripButton.Checked = true;
                }
                else if (action == MouseAction.ZoomToSelection)
                {
                    zoomToSelectionToolStripButton.Checked = true;
                }
                else if (action == MouseAction.None)
                {
                    // None, used when no window is open, disables all seven buttons.
                    selectToolStripButton.Enabled = false;
                    rotateToolStripButton.Enabled = false;
                    panToolStripButton.Enabled = false;
                    moveToolStripButton.Enabled = false;
                    zoomToolStripButton.Enabled = false;
                    zoomToSelectionToolStripButton.Enabled = false;
                    fitToWindowToolStripButton.Enabled = false;
                }
                else
                {
                    // A value outside the listed members lands here and is wrapped by the catch
                    // below.
                    throw new MouseActionException("", Resources.UnknownMouseActionDebug);
                }
            }
            catch (Exception ex)
            {
                throw new MouseActionException(Resources.CouldNotSetMouseActionButtons, Resources.CouldNotSetMouseActionButtonsDebug, ex);
            }
        }

        /// <summary>
        /// Set the application's status bar text to the supplied value.
        /// </summary>
        /// <param name="text">The <see cref="String"/> to set as the status
        /// bar text.</param>
        public void SetStatusBarText(string text)
        {
            try
            {
                this.toolStripStatusLabel.Text = text;
                // Invalidating the status strip makes it repaint with the new text.
                statusStrip.Invalidate();
            }
            catch (Exception ex)
            {
                throw new MainGUIException(Resources.CouldNotSetStatusLabel, Resources.CouldNotSetStatusLabelDebug, ex);
            }
        }

        /// <summary>
        /// Uncheck the rotate methods and then check the one specified by the provided parameter.
        /// </summary>
        /// <param name="method">Which rotate method to check.</param>
        private void SetRotateMethodMenuItems(RotateMethod method)
        {
            try
            {
                // Exactly one of the three items ends up checked; an unknown method throws and
                // leaves the checks unchanged.
                if (method == RotateMethod.RotateAroundEntityBox)
                {
                    rotateAroundEntityBoxCentreToolStripMenuItem.Checked = true;
                    rotateAroundViewCentreToolStripMenuItem.Checked = false;
                    rotateAroundPickedPointToolStripMenuItem.Checked = false;
                }
                else if (method == RotateMethod.RotateAroundViewCentre)
                {
                    rotateAroundEntityBoxCentreToolStripMenuItem.Checked = false;
                    rotateAroundViewCentreToolStripMenuItem.Checked = true;
                    rotateAroundPickedPointToolStripMenuItem.Checked = false;
                }
                else if (method == RotateMethod.RotateAroundPickedPoint)
                {
                    rotateAroundEntityBoxCentreToolStripMenuItem.Checked = false;
                    rotateAroundViewCentreToolStripMenuItem.Checked = false;
                    rotateAroundPickedPointToolStripMenuItem.Checked = true;
                }
                else
                {
                    throw new SetViewException("", Resources.UnknownRotationMethodDebug);
                }
            }
            catch (Exception ex)
            {
                throw new SetViewException(Resources.CouldNotSetRotationMethod, Resources.CouldNotSetRotationMethodDebug, ex);
            }
        }

        /// <summary>
        /// Set the buttons in the toolbar that change the model view style
        /// depending on the chosen style.
        /// </summary>
        /// <param name="style">The <see cref="ViewStyle"/> to be used to define
        /// which buttons are checked.</param>
        private void SetViewStyleButtons(ViewStyle style)
        {
            try
            {
                // Work out if we should be using the shaded wireframe button or 
                // shaded & wireframe buttons.
                bool useShadedWireframeButton = Utilities.GetBoolWorkshopSetting("UseShadedWireframeViewButton");

                // The setting is read on every call, so a change made in the options dialog takes
                // effect at the next refresh.
                if (useShadedWireframeButton)
                {
                    shadedWireframeViewToolStripButton.Visible = true;
                }
                else
                {
                    shadedWireframeViewToolStripButton.Visible = false;
                }
                // Turn all buttons on
                shadedViewToolStripButton.Enabled = true;
                wireframeViewToolStripButton.Enabled = true;
                wireframeSilhouetteViewToolStripButton.Enabled = true;
                hiddenViewToolStripButton.Enabled = true;
                silhouetteViewToolStripButton.Enabled = true;
                shadedWireframeViewToolStripButton.Enabled = true;

                // Turn all buttons off, we'll then turn on any 
                // buttons needed.
                shadedViewToolStripButton.Checked = false;
                wireframeViewToolStripButton.Checked = false;
                wireframeSilhouetteViewToolStripButton.Checked = false;
                hiddenViewToolStripButton.Checked = false;
                silhouetteViewToolStripButton.Checked = false;
                shadedWireframeViewToolStripButton.Checked = false;

                // Styles that combine modes check more than one button; the combined button stands
                // in for shaded plus wireframe only while it is visible.
                if (style == ViewStyle.Hidden)
                {
                    hiddenViewToolStripButton.Checked = true;
                }
                else if (style == ViewStyle.Shaded)
                {
                    shadedViewToolStripButton.Checked = true;
                }
                else if (style == ViewStyle.ShadedAndWireframe)
                {
                    // Example: ShadedAndWireframe checks only the combined button when it is
                    // shown, or both the shaded and wireframe buttons when it is hidden.
                    if (shadedWireframeViewToolStripButton.Visible)
                    {
                        shadedWireframeViewToolStripButton.Checked = true;
                    }
                    else
                    {
                        shadedViewToolStripButton.Checked = true;
                        wireframeViewToolStripButton.Checked = true;
                    }
                }
                else if (style == ViewStyle.ShadedWireframeAndSilhouettes)
                {
                    // With the combined button shown, this style checks it plus silhouettes; with
                    // it hidden, it checks shaded plus wireframe-and-silhouette.
                    if (shadedWireframeViewToolStripButton.Visible)
                    {
                        shadedWireframeViewToolStripButton.Checked = true;
                        silhouetteViewToolStripButton.Checked = true;
                    }
                    else
                    {
                        shadedViewToolStripButton.Checked = true;
                        wireframeSilhouetteViewToolStripButton.Checked = true;
                    }
                }
                else if (style == ViewStyle.Silhouettes)
                {
                    silhouetteViewToolStripButton.Checked = true;
                }
                else if (style == ViewStyle.Wireframe)
                {
                    wireframeViewToolStripButton.Checked = true;
                }
                else if (style == ViewStyle.WireframeAndSilhouettes)
                {
                    wireframeSilhouetteViewToolStripButton.Checked = true;
                }
                else if (style == ViewStyle.WireframeHiddenAndSilhouettes)
                {
                    // WireframeHiddenAndSilhouettes checks both the wireframe-silhouette and the
                    // hidden button.
                    wireframeSilhouetteViewToolStripButton.Checked = true;
                    hiddenViewToolStripButton.Checked = true;
                }
                else if (style == ViewStyle.None)
                {
                    // None disables all six buttons; the unchecking above has already cleared
                    // them.
                    shadedViewToolStripButton.Enabled = false;
                    wireframeViewToolStripButton.Enabled = false;
                    wireframeSilhouetteViewToolStripButton.Enabled = false;
                    hiddenViewToolStripButton.Enabled = false;
                    silhouetteViewToolStripButton.Enabled = false;
                    shadedWireframeViewToolStripButton.Enabled = false;
                }
                else
                {
                    throw new SetViewException("", Resources.UnknownViewStyleDebug);
                }
            }
            catch (Exception ex)
            {
                throw new SetViewException(Resources.CouldNotSetViewStyleButtons, Resources.CouldNotSetViewStyleButtonsDebug, ex);
            }
        }

        /// <summary>
        /// Toggle controls depending on whether we want to see them or not.
        /// </summary>
        /// <param name="toggle">Whether to show or hide the related controls.</param>
        /// <param name="style">The parameter value that we are after.</param>
        /// <param name="action">The parameter value that we are after.</param>
        public void ToggleViewControls(bool toggle, ViewStyle style, MouseAction action)
        {
            // true applies the given style and action; false disables both button groups and
            // ignores style and action.
            if (toggle)
            {
                SetViewStyleButtons(style);
                SetMouseActionButtons(action);
            }
            else
            {
                SetViewStyleButtons(ViewStyle.None);
                SetMouseActionButtons(MouseAction.None);
            }
        }

        /// <summary>
        /// Updates the UI elements that can be configured by the user.
        /// </summary>
        public void UpdateUIElements()
        {
            // Steps run in order: dock side, plugin notice, sidebar resize, toolbar refresh,
            // per-window rebuild, and the UpdateUIElements plugin event last.
            try
            {
                // Update the sidebar
                string dockSidebar = Utilities.GetStringWorkshopSetting("DockSideBar");
                // Only "left" or "right", ignoring case and surrounding spaces, are accepted;
                // anything else throws MainGUIException, which during construction makes the form
                // fail to build.
                if (dockSidebar.Trim().ToLower() == "left")
                {
                    sideBarPanel.Dock = DockStyle.Left;
                }
                else if (dockSidebar.Trim().ToLower() == "right")
                {
                    sideBarPanel.Dock = DockStyle.Right;
                }
                else
                {
                    throw new MainGUIException("", Resources.UnknownSidebarDockingMethodDebug);
                }

                // Get any additional controls from plugins and send the current docking style
                PluginEventArgument eventArgsSideBarDocking = new PluginEventArgument(dockSidebar, typeof(String));
                // Plugins receive the raw setting text, untrimmed.
                PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent("SideBarDockingStatus", eventArgsSideBarDocking));

                // Must follow the Dock change, because ResizeSideBar places the panels by the
                // current dock side.
                ResizeSideBar();                    

                // Update the user interface
                DisplayWindow activeWindow = GetCurrentView();

                if (activeWindow != null)
                {
                    // Only the view-style buttons are refreshed, which picks up a changed
                    // combined-button setting; the mouse-action buttons are left as they are.
                    this.SetViewStyleButtons(activeWindow.DisplayViewStyle);
                }
                else
                {
                    this.SetViewStyleButtons(ViewStyle.None);
                }
                // Update any parts as required
                for (int mdiChildCount = 0; mdiChildCount < this.MdiChildren.Length; mdiChildCount++)
                {
                    DisplayWindow child = (DisplayWindow)this.MdiChildren[mdiChildCount];
                    // Each child rereads its display options before rebuilding, so changed
                    // settings reach every open window, active or not.
                    child.ConfigureDisplayOptions();
                    child.RebuildDisplay();
                }
                // GUIExtension Plugins - UI Update
                // Override the UI elements if necessary
                PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent("UpdateUIElements"));
            }
            catch (Exception ex)
            {
                throw new MainGUIException(Resources.CouldNotUpdateUIElements, Resources.CouldNotUpdateUIElementsDebug, ex);
            }
        }
        #region Properties
        /// <summary>
        /// Gets whether the workshop is allowing bodies to bo picked.
        /// </summary>
        public bool PickBodies
        {
            // Set by the Bodies filter item's Click handler; false until that item is ticked.
            get { return m_PickBodies; }
        }
        /// <summary>
        /// Gets whether the workshop is allowing edges to bo picked
        /// </summary>
        public bool PickEdges
        {
            // Set by the Edges filter item's Click handler; true at start.
            get { return m_PickEdges; }
        }
        /// <summary>
        /// Gets whether the workshop is allowing faces to bo picked
        /// </summary>
        public bool PickFaces
        {
            // Set by the Faces filter item's Click handler; true at start.
            get { return m_PickFaces; }
        }
        /// <summary>
        /// Gets whether the workshop is allowing vertices to bo picked
        /// </summary>
        public bool PickVertices
        {
            // Set by the Vertices filter item's Click handler; true at start.
            get { return m_PickVertices; }
        }
        #endregion

        #region EventHandlers
        /// <summary>
        /// Runs after the constructor, so plugins handling command-line arguments find the menus,
        /// toolbar and MDI area in place; failures go to ExceptionManager.RaiseAndRecover rather
        /// than being thrown.
        /// </summary>
        private void MainGUI_Load(object sender, EventArgs e)
        {
            try
            {
                // Process any command-line arguments
                PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent("ExecuteCommandLineArguments"));
            }
            catch (Exception ex)
            {
                ExceptionManager.RaiseAndRecover(new MainGUIException(Resources.CouldNotCreateWorkshopGUI, Resources.CouldNotCreateWorkshopGUIDebug, ex));
            }
        }

        /// <summary>
        /// Thread stop, placement saving and the Closing event happen only when the user closed the
        /// window; ExitApplication is sent for every close reason.
        /// </summary>
        private unsafe void MainGUI_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if ((e.CloseReason == CloseReason.UserClosing))
                {
                    // Stops the PK_ thread chain before the settings are saved; its error code is
                    // not acted on.
                    THREAD.chain_stop_o_t options = new THREAD.chain_stop_o_t(true);
                    ERROR.code_t error = THREAD.chain_stop(&options);
                    if (error != PK_ERROR_code_t.PK_ERROR_no_errors)
                    {
                        // Error trapped but we're exiting the application so ignore it.
                    }

                    // Check to see if the window is minimised, in which case don't update the 
                    // startup window size paramers as we won't be saving the file correctly.
                    if (this.WindowState != FormWindowState.Minimized)
                    {
                        // Store the window location and size
                        Utilities.SetWorkshopSetting("InitialWindowSize", this.Size.Width.ToString() + "," + this.Size.Height.ToString());
                        // Stored as text, for example "120,80" for the location and "1031,714" for
                        // the size above; the constructor reads both keys back when
                        // MaintainWindowLocationBetweenSessions is set.
                        Utilities.SetWorkshopSetting("InitialWindowLocation", this.Location.X.ToString() + "," + this.Location.Y.ToString());
                    }

                    // GUIExtension Plugins - Closing
                    PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.GUIExtension_Closing));
                }

                // The main window has closed, so the application ends.
                PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.ExitApplication));
            }
            catch (Exception ex)
            {
                // In this situation we ignore all raised errors.
                ExceptionManager.RaiseAndRecover(new MainGUIException(Resources.CouldNotCloseWorkshopGUI, Resources.CouldNotCloseWorkshopGUIDebug, ex));
            }
        }

        /// <summary>
        /// Adding or removing a sidebar control resizes the sidebar.
        /// </summary>
        private void sideBarGradientPanel_ControlAdded(object sender, ControlEventArgs e)
        {
            ResizeSideBar();
        }

        private void sideBarGradientPanel_ControlRemoved(object sender, ControlEventArgs e)
        {
            ResizeSideBar();
        }

        /// <summary>
        /// Only file drops are accepted; any other data gets the no-drop effect.
        /// </summary>
        private void MainGUI_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.All;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Each dropped path goes through the same OpenFile plugin event as the Open dialog, but
        /// failures get a dialog per file and the recent list is rebuilt after each success.
        /// </summary>
        private void MainGUI_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                for (int filename = 0; filename < files.Length; filename++)
                {
                    PluginEventResult[] fileOpenResult = PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent("OpenFile", new PluginEventArgument(files[filename], typeof(String))));
                    bool opened = false;
                    for (int resultCount = 0; resultCount < fileOpenResult.Length; resultCount++)
                    {
                        if (fileOpenResult[resultCount].ResultType == typeof(Boolean))
                        {
                            if ((bool)fileOpenResult[resultCount].Result)
                            {
                                opened = true;
                                Utilities.AddWorkshopRecentFile(files[filename]);
                                BuildRecentFileList();
                            }
                        }
                    }
                    if (!opened)
                    {
                        ExceptionDialog ed = new ExceptionDialog(Resources.CouldNotOpenTheSpecifiedFile, Resources.CouldNotOpenTheSpecifiedFileDebug + " " + files[filename]);
                        ed.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.RaiseAndRecover(new DragDropException(Resources.CouldNotOpenTheSpecifiedFile, Resources.CouldNotOpenTheSpecifiedFileDebug, ex));
            }
        }

        /// <summary>
        /// Brings the toolbar and rotate menu in line with the newly active child and sends its
        /// DisplayID to plugins. When no child is active nothing is updated; MainGUI_MdiChildClosed
        /// covers that case.
        /// </summary>
        private void MainGUI_MdiChildActivate(object sender, EventArgs e)
        {
            try
            {
                DisplayWindow activeWindow = GetCurrentView();
                if (activeWindow != null)
                {
                    SetViewStyleButtons(activeWindow.DisplayViewStyle);
                    SetMouseActionButtons(activeWindow.DisplayMouseAction);
                    SetRotateMethodMenuItems(activeWindow.RotationMethod);

                    // Send the Active Window Changed Event
                    PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent("ActiveWindowChanged", new PluginEventArgument(activeWindow.DisplayID)));
                    
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.RaiseAndRecover(new DisplayWindowException(Resources.CouldNotMakeWindowActive, Resources.CouldNotMakeWindowActiveDebug, ex));
            }
        }

        /// <summary>
        /// Keeps the sidebar height equal to the new client height.
        /// </summary>
        private void MainGUI_Resize(object sender, EventArgs e)
        {
            ResizeSideBar();
        }

        /// <summary>
        /// Cleanup for a closed DisplayWindow: its parts are released and the unused ones deleted,
        /// its Window menu entry is removed and, if it was the last window, the toolbar is
        /// disabled.
        /// </summary>
        private void MainGUI_MdiChildClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (this != null)
                {
                    // Get the window that is closing
                    DisplayWindow closingWindow = (DisplayWindow)sender;
                    // Get the entities displayed in the window and clear the window
                    PART_t[] parts = closingWindow.Parts;
                    // Clearing before DeleteUnusedParts matters: the closing window can still be
                    // listed in MdiChildren, and IsPartUsed would otherwise find its own parts and
                    // keep them.
                    closingWindow.ClearParts();
                    closingWindow.ClearAdditionalDisplayEntities();
                    // Delete the part and anything else contained in the parts array if
                    // they aren't used elsewhere.
                    DeleteUnusedParts(parts);

                    //Remove child from window menu
                    int removeIndex;
                    // The entry is found by its DisplayID Tag; designer items have a null Tag and
                    // do not match.
                    for (removeIndex = 0; removeIndex < this.windowToolStripMenuItem.DropDownItems.Count; removeIndex++)
                    {
                        if ((string)this.windowToolStripMenuItem.DropDownItems[removeIndex].Tag == closingWindow.DisplayID)
                        {
                            this.windowToolStripMenuItem.DropDownItems.RemoveAt(removeIndex);
                            break;
                        }
                    }
                    // Back to the five designer items means no window entries remain, so the
                    // trailing separator is hidden.
                    if (this.windowToolStripMenuItem.DropDownItems.Count == 5)
                    {
                        windowSplitterToolStripMenuItem.Visible = false;
                    }

                    // Update the state of the buttons - only if we have no other windows open
                    bool updateButtonStates = false;
                    // The closing window may still be the one remaining child in MdiChildren here,
                    // so a single child equal to sender counts as none left.
                    if (this.MdiChildren.Length == 0)
                    {
                        updateButtonStates = true;
                    }
                    else if ((this.MdiChildren.Length == 1) && (this.MdiChildren[0] == (DisplayWindow)sender))
                    {
                        updateButtonStates = true;
                    }
                    if (updateButtonStates)
                    {
                        SetMouseActionButtons(MouseAction.None);
                        SetViewStyleButtons(ViewStyle.None);
                        // An empty DisplayID tells plugins that no window is active.
                        PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent("ActiveWindowChanged", new PluginEventArgument("")));
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.RaiseAndRecover(new DisplayWindowException(Resources.CouldNotCloseActiveWindow, Resources.CouldNotCloseActiveWindowDebug, ex));
            }
        }        

        #region Menu and Tool Strip Events
            #region File Menu
                /// <summary>
                /// Menu and toolbar handlers call the public methods and report failures through
                /// ExceptionManager instead of letting them leave the event.
                /// </summary>
                private void openToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        OpenFile();
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new OpenFileException(Resources.CouldNotOpenTheSpecifiedFile, Resources.CouldNotOpenTheSpecifiedFileDebug, ex));
                    }
                }

                /// <summary>
                /// Same success test as OpenFile, for the one path held in the clicked item's Tag;
                /// a failure shows a dialog and leaves the recent list as it was.
                /// </summary>
                private void recentFilesItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        ToolStripMenuItem sendingMenu = (ToolStripMenuItem)sender;
                        if (sendingMenu.Tag != null)
                        {
                            string filename = (string)(sendingMenu.Tag);
                            PluginEventResult[] fileOpenResult = PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent("OpenFile", new PluginEventArgument(filename, typeof(String))));
                            bool opened = false;
                            for (int resultCount = 0; resultCount < fileOpenResult.Length; resultCount++)
                            {
                                if (fileOpenResult[resultCount].ResultType == typeof(Boolean))
                                {
                                    if ((bool)fileOpenResult[resultCount].Result)
                                    {
                                        opened = true;
                                        Utilities.AddWorkshopRecentFile(filename);
                                    }
                                }
                            }
                            if (opened)
                            {
                                // Rebuild the recent file menu
                                BuildRecentFileList();
                            }
                            else
                            {
                                ExceptionDialog ed = new ExceptionDialog(Resources.CouldNotOpenTheSpecifiedFile, Resources.CouldNotOpenTheSpecifiedFileDebug + " " + filename);
                                ed.ShowDialog();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new OpenFileException(Resources.CouldNotOpenTheSpecifiedFile, Resources.CouldNotOpenTheSpecifiedFileDebug, ex));
                    }
                }

                /// <summary>
                /// Closing goes through CloseActiveWindow, so the usual child-close cleanup runs.
                /// </summary>
                private void closeToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        CloseActiveWindow();
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new CloseFileException(Resources.CouldNotCloseActiveWindow, Resources.CouldNotCloseActiveWindowDebug, ex));
                    }
                }

                private void closeAllToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        CloseAllWindows();
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new CloseFileException(Resources.CouldNotCloseAllWindows, Resources.CouldNotCloseAllWindowsDebug, ex));
                    }
                }

                private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        SaveFile();
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new SaveFileException(Resources.CouldNotSaveTheSpecifiedFile, Resources.CouldNotSaveTheSpecifiedFileDebug, ex));
                    }
                }

                /// <summary>
                /// Combining needs at least two windows; otherwise nothing happens.
                /// </summary>
                private void combineAllToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        CombineAllWindows();
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new DisplayWindowException(Resources.CouldNotCombineWindows, Resources.CouldNotCombineWindowsDebug, ex));
                    }
                }

                /// <summary>
                /// Unlike MainGUI_FormClosed, this path saves the window placement and sends
                /// Closing and ExitApplication without checking a close reason or calling
                /// THREAD.chain_stop, and it reports failures with ExceptionManager.Raise.
                /// </summary>
                private void exitToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        // Check to see if the window is minimised, in which case don't update the 
                        // startup window size paramers as we won't be saving the file correctly.
                        if (this.WindowState != FormWindowState.Minimized)
                        {
                            // Store the window location and size
                            Utilities.SetWorkshopSetting("InitialWindowSize", this.Size.Width.ToString() + "," + this.Size.Height.ToString());
                            Utilities.SetWorkshopSetting("InitialWindowLocation", this.Location.X.ToString() + "," + this.Location.Y.ToString());
                        }

                        // GUIExtension Plugins - Closing
                        PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.GUIExtension_Closing));

                        // Exit the application.
                        PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.ExitApplication));
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.Raise(new DisplayWindowException(Resources.CouldNotExitWorkshop, Resources.CouldNotExitWorkshopDebug, ex));
                    }
                }
            #endregion

            #region Edit Menu
                /// <summary>
                /// The dialog opens with Bodies and Assemblies ticked; on OK its eight flags go
                /// straight to SelectAllEntities of the active window.
                /// </summary>
                private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            SelectAllDialog sad = new SelectAllDialog();
                            sad.Bodies = true;
                            sad.Assemblies = true;
                            if (sad.ShowDialog() == DialogResult.OK)
                            {
                                currentView.SelectAllEntities(sad.Bodies, sad.Assemblies, sad.Faces, sad.Edges, sad.Vertices, sad.Surfaces, sad.Curves, sad.Points);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new SelectionException(Resources.CouldNotSelectAllEntities, Resources.CouldNotSelectAllEntitiesDebug, ex));
                    }
                }

                private void selectNoneToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            // Clearing the picks is left to plugins; the event is sent only when a
                            // window is active, and its results are not used.
                            PluginEventResult[] results = PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent("ClearAllPickedEntities", new PluginEventArgument()));
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new SelectionException(Resources.CouldNotUnselectAllEntities, Resources.CouldNotUnselectAllEntitiesDebug, ex));
                    }
                }

                private void selectListOfEntitiesToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            SelectEntityListDialog selectEntityListDialog = new SelectEntityListDialog();
                            if (selectEntityListDialog.ShowDialog() == DialogResult.OK)
                            {
                                int[] entityNodeIdents = null;

                                // A failure to read the entered identifiers is swallowed, leaving
                                // entityNodeIdents null so nothing is selected.
                                try
                                {
                                    entityNodeIdents = selectEntityListDialog.GetNodeIDs();
                                }
                                catch
                                {
                                }

                                // A null or empty identifier list selects nothing.
                                if ((entityNodeIdents != null) && (entityNodeIdents.Length > 0))
                                {
                                    List<ENTITY_t> selectedEntities = new List<ENTITY_t>();
                                    for (int entityCount = 0; entityCount < entityNodeIdents.Length; entityCount++)
                                    {
                                        // Find the entity in the supplied parts
                                        for (int partCount = 0; partCount < currentView.Parts.Length; partCount++)
                                        {
                                            // Each identifier is looked up in every part of the
                                            // active window; a match in several parts selects each
                                            // of them, and identifiers found nowhere are skipped.
                                            ENTITY_t foundEntity = EntityUtilities.FindEntityByIdent(currentView.Parts[partCount], entityNodeIdents[entityCount]);
                                            if (foundEntity != ENTITY_t.@null)
                                            {
                                                selectedEntities.Add((ENTITY_t)foundEntity);
                                            }
                                        }
                                    }
                                    // Select the list of entities
                                    for (int selectedEntityCount = 0; selectedEntityCount < selectedEntities.Count; selectedEntityCount++)
                                    {
                                        // For each entity, SelectEntity is sent first with a null
                                        // transform, then EntitySelected.
                                        PluginEventResult[] result = null;
                                        // Add entity to pickedEntities array
                                        result = PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.SelectEntity, new PluginEventArgument(new Pair<ENTITY_t, TRANSF_t>(selectedEntities[selectedEntityCount], (TRANSF_t)ENTITY_t.@null), typeof(Pair<ENTITY_t, TRANSF_t>))));
                                        result = PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.EntitySelected, new PluginEventArgument(selectedEntities[selectedEntityCount], typeof(ENTITY_t))));
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new SelectionException(Resources.CouldNotSelectListOfEntities, Resources.CouldNotSelectListOfEntitiesDebug, ex));
                    }
                }

                /// <summary>
                /// The colour is applied to whatever the active window has picked; cancelling the
                /// dialog changes nothing.
                /// </summary>
                private void colourSelectedEntityToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            ColorDialog colorDialog = new ColorDialog();
                            if (colorDialog.ShowDialog() == DialogResult.OK)
                            {
                                currentView.ColourPickedEntities(colorDialog.Color);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new SelectionException(Resources.CouldNotColourSelectedEntities, Resources.CouldNotColourSelectedEntitiesDebug, ex));
                    }
                }

                /// <summary>
                /// The argument falls as the menu percentage rises: 0% passes 255, 25% passes 192,
                /// 50% 128, 75% 64 and 100% 0. The parent menu item is hidden in the designer, so
                /// these handlers run only if it is made visible.
                /// </summary>
                private void zeroPercentTransparencyToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            currentView.SetPickedEntitiesTransparency(255);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new SelectionException(Resources.CouldNotSetSelectedEntitiesTransparency, Resources.CouldNotSetSelectedEntitiesTransparencyDebug, ex));
                    }
                }

                private void twentyFivePercentTransparencyToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            currentView.SetPickedEntitiesTransparency(192);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new SelectionException(Resources.CouldNotSetSelectedEntitiesTransparency, Resources.CouldNotSetSelectedEntitiesTransparencyDebug, ex));
                    }
                }

                private void fiftyPercentTransparencyToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            currentView.SetPickedEntitiesTransparency(128);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new SelectionException(Resources.CouldNotSetSelectedEntitiesTransparency, Resources.CouldNotSetSelectedEntitiesTransparencyDebug, ex));
                    }
                }

                private void seventyFivePercentTransparencyToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            currentView.SetPickedEntitiesTransparency(64);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new SelectionException(Resources.CouldNotSetSelectedEntitiesTransparency, Resources.CouldNotSetSelectedEntitiesTransparencyDebug, ex));
                    }
                }

                private void oneHundredPercentTransparencyToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            currentView.SetPickedEntitiesTransparency(0);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new SelectionException(Resources.CouldNotSetSelectedEntitiesTransparency, Resources.CouldNotSetSelectedEntitiesTransparencyDebug, ex));
                    }
                }
            #endregion

            #region View Menu
                private void redrawToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        RedrawCurrentView();
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new DisplayWindowException(Resources.CouldNotRedrawCurrentView, Resources.CouldNotRedrawCurrentViewDebug, ex));
                    }
                }

                private void currentViewDirectionToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            // The ViewDirection dialog is built with the active window and shown
                            // modally.
                            ViewDirection vd = new ViewDirection(currentView);
                            vd.ShowDialog();
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new DisplayWindowException(Resources.CouldNotShowCurrentViewDirection, Resources.CouldNotShowCurrentViewDirectionDebug, ex));
                    }
                }

                /// <summary>
                /// The standard views pass fixed unit vectors in opposite pairs: front (0,1,0) and
                /// back (0,-1,0), top (0,0,-1) and bottom (0,0,1), left (1,0,0) and right (-1,0,0).
                /// </summary>
                private void frontToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            currentView.SetViewDirection(new Vector(new double[] { 0, 1, 0 }));
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new DisplayWindowException(Resources.CouldNotSetActiveWindowViewDirection, Resources.CouldNotSetActiveWindowViewDirectionDebug, ex));
                    }
                }

                private void backToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            currentView.SetViewDirection(new Vector(new double[] { 0, -1, 0 }));
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new DisplayWindowException(Resources.CouldNotSetActiveWindowViewDirection, Resources.CouldNotSetActiveWindowViewDirectionDebug, ex));
                    }
                }

                private void topToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            currentView.SetViewDirection(new Vector(new double[] { 0, 0, -1 }));
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new DisplayWindowException(Resources.CouldNotSetActiveWindowViewDirection, Resources.CouldNotSetActiveWindowViewDirectionDebug, ex));
                    }
                }

                private void bottomToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            currentView.SetViewDirection(new Vector(new double[] { 0, 0, 1 }));
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new DisplayWindowException(Resources.CouldNotSetActiveWindowViewDirection, Resources.CouldNotSetActiveWindowViewDirectionDebug, ex));
                    }
                }

                private void leftToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            currentView.SetViewDirection(new Vector(new double[] { 1, 0, 0 }));
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new DisplayWindowException(Resources.CouldNotSetActiveWindowViewDirection, Resources.CouldNotSetActiveWindowViewDirectionDebug, ex));
                    }
                }

                private void rightToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            currentView.SetViewDirection(new Vector(new double[] { -1, 0, 0 }));
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new DisplayWindowException(Resources.CouldNotSetActiveWindowViewDirection, Resources.CouldNotSetActiveWindowViewDirectionDebug, ex));
                    }
                }

                private void isometricToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            // This vector has length 1: 0.25 + 0.25 + 0.5 = 1.
                            currentView.SetViewDirection(new Vector(new double[] { -0.5, -0.5, -Math.Sqrt(0.5) }));
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new DisplayWindowException(Resources.CouldNotSetActiveWindowViewDirection, Resources.CouldNotSetActiveWindowViewDirectionDebug, ex));
                    }
                }
            #endregion

            #region Tools Menu
                /// <summary>
                /// Settings are applied to the UI only when the dialog returns OK.
                /// </summary>
                private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        WorkshopOptions options = new WorkshopOptions();
                        DialogResult result = options.ShowDialog();
                        // Update the user interface after changing parameters
                        if (result == DialogResult.OK)
                        {
                            UpdateUIElements();
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new CreateOptionsException(Resources.CouldNotDisplayOptionsDialog, Resources.CouldNotDisplayOptionsDialogDebug, ex));
                    }
                }
            #endregion

            #region Window Menu
                /// <summary>
                /// The four layout commands hand straight to the WinForms MDI layout of the child
                /// windows.
                /// </summary>
                private void cascadeToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    this.LayoutMdi(System.Windows.Forms.MdiLayout.Cascade);
                }

                private void tileHorizontalToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    this.LayoutMdi(System.Windows.Forms.MdiLayout.TileHorizontal);
                }

                private void tileVerticalToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    this.LayoutMdi(System.Windows.Forms.MdiLayout.TileVertical);
                }

                private void arrangeIconsToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    this.LayoutMdi(System.Windows.Forms.MdiLayout.ArrangeIcons);
                }

                /// <summary>
                /// On clicking on a new window menu item the corresponding
                /// window should be brought to the front.
                /// </summary>
                /// <param name="sender"></param>
                /// <param name="e"></param>
                private void newWindowToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    // Matches the clicked entry's Tag against each child's DisplayID and activates
                    // the first match, which raises MdiChildActivate and refreshes the toolbar.
                    try
                    {
                        ToolStripMenuItem itemClicked = (ToolStripMenuItem)sender;

                        for (int mdiChildCount = 0; mdiChildCount < this.MdiChildren.Length; mdiChildCount++)
                        {
                            DisplayWindow child = (DisplayWindow)this.MdiChildren[mdiChildCount];
                            if (child.DisplayID == (string)itemClicked.Tag)
                            {
                                child.Activate();
                                break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new CreateOptionsException(Resources.CouldNotMakeWindowActive, Resources.CouldNotMakeWindowActiveDebug, ex));
                    }
                }
            #endregion

            #region Help Menu
                private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        AboutWorkshop about = new AboutWorkshop();
                        about.ShowDialog();
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new MainGUIException(Resources.CouldNotDisplayAboutDialog, Resources.CouldNotDisplayAboutDialogDebug, ex));
                    }
                }

                private void viewLicenceDetailsToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        ViewLicenceDetails licenceDetails = new ViewLicenceDetails();
                        licenceDetails.ShowDialog();
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new DisplayWindowException(Resources.CouldNotDisplayLicenceDetails, Resources.CouldNotDisplayLicenceDetailsDebug, ex));
                    }
                }
            #endregion

            #region Tool Strip
                private void openToolStripButton_Click(object sender, EventArgs e)
                {
                    try
                    {
                        OpenFile();
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new OpenFileException(Resources.CouldNotOpenTheSpecifiedFile, Resources.CouldNotOpenTheSpecifiedFileDebug, ex));
                    }
                }

                private void saveToolStripButton_Click(object sender, EventArgs e)
                {
                    try
                    {
                        SaveFile();
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new SaveFileException(Resources.CouldNotSaveTheSpecifiedFile, Resources.CouldNotSaveTheSpecifiedFileDebug, ex));
                    }
                }

                /// <summary>
                /// View-style buttons keep no state of their own. Checked is read before anything
                /// changes, as these buttons lack CheckOnClick. The new style is worked out from
                /// the window's current style, stored in the window, then pushed back to the
                /// buttons by SetViewStyleButtons.
                /// </summary>
                private void shadedViewToolStripButton_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            ViewStyle newStyle = currentView.DisplayViewStyle;
                            // Turning shading on. With the combined button hidden, shading merges
                            // into a wireframe style: Wireframe becomes ShadedAndWireframe and
                            // WireframeAndSilhouettes becomes ShadedWireframeAndSilhouettes; any
                            // other style becomes plain Shaded.
                            if (!this.shadedViewToolStripButton.Checked)
                            {
                                if (!this.shadedWireframeViewToolStripButton.Visible)
                                {
                                    if (newStyle == ViewStyle.Wireframe)
                                    {
                                        newStyle = ViewStyle.ShadedAndWireframe;
                                    }
                                    else if (newStyle == ViewStyle.WireframeAndSilhouettes)
                                    {
                                        newStyle = ViewStyle.ShadedWireframeAndSilhouettes;
                                    }
                                    else
                                    {
                                        newStyle = ViewStyle.Shaded;
                                    }
                                }
                                else
                                {
                                    // With the combined button shown, that button covers the mixed
                                    // style, so this one selects Shaded alone.
                                    newStyle = ViewStyle.Shaded;
                                }
                            }
                            else
                            {
                                // Turning shading off takes it out of the mixed styles; plain
                                // Shaded stays Shaded, so clicking a checked Shaded button changes
                                // nothing.
                                if (newStyle == ViewStyle.ShadedAndWireframe)
                                {
                                    newStyle = ViewStyle.Wireframe;
                                }
                                else if (newStyle == ViewStyle.ShadedWireframeAndSilhouettes)
                                {
                                    newStyle = ViewStyle.WireframeAndSilhouettes;
                                }
                            }
                            currentView.DisplayViewStyle = newStyle;
                            SetViewStyleButtons(newStyle);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new SetViewException(Resources.CouldNotSetActiveWindowViewStyle, Resources.CouldNotSetActiveWindowViewStyleDebug, ex));
                    }
                }

                private void wireframeViewToolStripButton_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            ViewStyle newStyle = currentView.DisplayViewStyle;
                            // Mirror of the shaded button: while the combined button is hidden,
                            // Shaded becomes ShadedAndWireframe and Silhouettes becomes
                            // WireframeAndSilhouettes; otherwise the result is plain Wireframe.
                            if (!this.wireframeViewToolStripButton.Checked)
                            {
                                if (!this.shadedWireframeViewToolStripButton.Visible)
                                {
                                    if (newStyle == ViewStyle.Shaded)
                                    {
                                        newStyle = ViewStyle.ShadedAndWireframe;
                                    }
                                    else if (newStyle == ViewStyle.Silhouettes)
                                    {
                                        newStyle = ViewStyle.WireframeAndSilhouettes;
                                    }
                                    else
                                    {
                                        newStyle = ViewStyle.Wireframe;
                                    }
                                }
                                else
                                {
                                    newStyle = ViewStyle.Wireframe;
                                }
                            }
                            else
                            {
                                // Unchecking strips the wireframe from ShadedAndWireframe or
                                // WireframeAndSilhouettes; plain Wireframe is kept.
                                if (newStyle == ViewStyle.ShadedAndWireframe)
                                {
                                    newStyle = ViewStyle.Shaded;
                                }
                                else if (newStyle == ViewStyle.WireframeAndSilhouettes)
                                {
                                    newStyle = ViewStyle.Silhouettes;
                                }
                            }
                            currentView.DisplayViewStyle = newStyle;
                            SetViewStyleButtons(newStyle);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new SetViewException(Resources.CouldNotSetActiveWindowViewStyle, Resources.CouldNotSetActiveWindowViewStyleDebug, ex));
                    }
                }

                private void shadedWireframeViewToolStripButton_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            ViewStyle newStyle = currentView.DisplayViewStyle;
                            // Silhouettes gains shading and wireframe as
                            // ShadedWireframeAndSilhouettes; every other style becomes
                            // ShadedAndWireframe.
                            if (!this.shadedWireframeViewToolStripButton.Checked)
                            {
                                if (newStyle == ViewStyle.Silhouettes)
                                {
                                    newStyle = ViewStyle.ShadedWireframeAndSilhouettes;
                                }
                                else
                                {
                                    newStyle = ViewStyle.ShadedAndWireframe;
                                }
                            }
                            else
                            {
                                // Only ShadedWireframeAndSilhouettes is reduced, back to
                                // Silhouettes; ShadedAndWireframe stays selected.
                                if (newStyle == ViewStyle.ShadedWireframeAndSilhouettes)
                                {
                                    newStyle = ViewStyle.Silhouettes;
                                }
                            }
                            currentView.DisplayViewStyle = newStyle;
                            SetViewStyleButtons(newStyle);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new SetViewException(Resources.CouldNotSetActiveWindowViewStyle, Resources.CouldNotSetActiveWindowViewStyleDebug, ex));
                    }
                }

                private void wireframeSilhouetteViewToolStripButton_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            ViewStyle newStyle = currentView.DisplayViewStyle;
                            // Adds wireframe-and-silhouette to the current style: Shaded and
                            // ShadedAndWireframe both give ShadedWireframeAndSilhouettes,
                            // Silhouettes gives WireframeAndSilhouettes, Hidden gives
                            // WireframeHiddenAndSilhouettes, and anything else gives
                            // WireframeAndSilhouettes.
                            if (!this.wireframeSilhouetteViewToolStripButton.Checked)
                            {
                                if (newStyle == ViewStyle.Shaded)
                                {
                                    newStyle = ViewStyle.ShadedWireframeAndSilhouettes;
                                }
                                else if (newStyle == ViewStyle.ShadedAndWireframe)
                                {
                                    newStyle = ViewStyle.ShadedWireframeAndSilhouettes;
                                }
                                else if (newStyle == ViewStyle.Silhouettes)
                                {
                                    newStyle = ViewStyle.WireframeAndSilhouettes;
                                }
                                else if (newStyle == ViewStyle.Hidden)
                                {
                                    newStyle = ViewStyle.WireframeHiddenAndSilhouettes;
                                }
                                else
                                {
                                    newStyle = ViewStyle.WireframeAndSilhouettes;
                                }
                            }
                            else
                            {
                                // Unchecking returns to the style it was combined with, Shaded or
                                // Hidden; plain WireframeAndSilhouettes is kept.
                                if (newStyle == ViewStyle.ShadedWireframeAndSilhouettes)
                                {
                                    newStyle = ViewStyle.Shaded;
                                }
                                else if (newStyle == ViewStyle.WireframeHiddenAndSilhouettes)
                                {
                                    newStyle = ViewStyle.Hidden;
                                }
                            }
                            currentView.DisplayViewStyle = newStyle;
                            SetViewStyleButtons(newStyle);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new SetViewException(Resources.CouldNotSetActiveWindowViewStyle, Resources.CouldNotSetActiveWindowViewStyleDebug, ex));
                    }
                }

                private void hiddenViewToolStripButton_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            ViewStyle newStyle = currentView.DisplayViewStyle;
                            if (!this.hiddenViewToolStripButton.Checked)
                            {
                                // Hidden combines only with WireframeAndSilhouettes; from any
                                // other style it replaces the style outright.
                                if (newStyle == ViewStyle.WireframeAndSilhouettes)
                                {
                                    newStyle = ViewStyle.WireframeHiddenAndSilhouettes;
                                }
                                else
                                {
                                    newStyle = ViewStyle.Hidden;
                                }
                            }
                            else
                            {
                                // Only the combined hidden style is reduced; Hidden alone stays.
                                if (newStyle == ViewStyle.WireframeHiddenAndSilhouettes)
                                {
                                    newStyle = ViewStyle.WireframeAndSilhouettes;
                                }
                            }
                            currentView.DisplayViewStyle = newStyle;
                            SetViewStyleButtons(newStyle);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new SetViewException(Resources.CouldNotSetActiveWindowViewStyle, Resources.CouldNotSetActiveWindowViewStyleDebug, ex));
                    }
                }

                private void silhouetteViewToolStripButton_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            ViewStyle newStyle = currentView.DisplayViewStyle;
                            if (!this.silhouetteViewToolStripButton.Checked)
                            {
                                // Silhouettes combine with Wireframe or ShadedAndWireframe; from
                                // any other style they replace it.
                                if (newStyle == ViewStyle.Wireframe)
                                {
                                    newStyle = ViewStyle.WireframeAndSilhouettes;
                                }
                                else if (newStyle == ViewStyle.ShadedAndWireframe)
                                {
                                    newStyle = ViewStyle.ShadedWireframeAndSilhouettes;
                                }
                                else
                                {
                                    newStyle = ViewStyle.Silhouettes;
                                }
                            }
                            else
                            {
                                // Unchecking removes silhouettes from the two combined styles;
                                // Silhouettes alone stays.
                                if (newStyle == ViewStyle.WireframeAndSilhouettes)
                                {
                                    newStyle = ViewStyle.Wireframe;
                                }
                                else if (newStyle == ViewStyle.ShadedWireframeAndSilhouettes)
                                {
                                    newStyle = ViewStyle.ShadedAndWireframe;
                                }
                            }
                            currentView.DisplayViewStyle = newStyle;
                            SetViewStyleButtons(newStyle);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new SetViewException(Resources.CouldNotSetActiveWindowViewStyle, Resources.CouldNotSetActiveWindowViewStyleDebug, ex));
                    }
                }

                /// <summary>
                /// Mouse-action buttons set the action on the active window, then refresh the
                /// buttons from the value the window reports back.
                /// </summary>
                private void selectToolStripButton_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            currentView.DisplayMouseAction = MouseAction.Select;
                            SetMouseActionButtons(currentView.DisplayMouseAction);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new MouseActionException(Resources.CouldNotSetActiveWindowMouseAction, Resources.CouldNotSetActiveWindowMouseActionDebug, ex));
                    }
                }

                /// <summary>
                /// CheckOnClick has already flipped Checked when Click runs, so the new state is
                /// copied into the flag behind PickBodies; the other three filter handlers work the
                /// same way.
                /// </summary>
                private void bodiesSelectionFilterToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    m_PickBodies = bodiesSelectionFilterToolStripMenuItem.Checked;
                }

                private void facesSelectionFilterToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    m_PickFaces = facesSelectionFilterToolStripMenuItem.Checked;
                }

                private void edgesSelectionFilterToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    m_PickEdges = edgesSelectionFilterToolStripMenuItem.Checked;
                }

                private void verticesSelectionFilterToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    m_PickVertices = verticesSelectionFilterToolStripMenuItem.Checked;
                }

                private void rotateToolStripButton_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            currentView.DisplayMouseAction = MouseAction.Rotate;
                            SetMouseActionButtons(currentView.DisplayMouseAction);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new MouseActionException(Resources.CouldNotSetActiveWindowMouseAction, Resources.CouldNotSetActiveWindowMouseActionDebug, ex));
                    }
                }

                /// <summary>
                /// Rotation methods follow the same pattern: stored on the active window, then the
                /// three menu items are re-checked from the window's value.
                /// </summary>
                private void rotateAroundEntityBoxCentreToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            currentView.RotationMethod = RotateMethod.RotateAroundEntityBox;
                            SetRotateMethodMenuItems(currentView.RotationMethod);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new MouseActionException(Resources.CouldNotSetActiveWindowMouseAction, Resources.CouldNotSetActiveWindowMouseActionDebug, ex));
                    }
                }

                private void rotateAroundViewCentreToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            currentView.RotationMethod = RotateMethod.RotateAroundViewCentre;
                            SetRotateMethodMenuItems(currentView.RotationMethod);
                        }
                    }
                    catch (Exception ex)
                    {

                        ExceptionManager.RaiseAndRecover(new MouseActionException(Resources.CouldNotSetActiveWindowMouseAction, Resources.CouldNotSetActiveWindowMouseActionDebug, ex));
                    }
                }

                private void rotateAroundPickedPointToolStripMenuItem_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            currentView.RotationMethod = RotateMethod.RotateAroundPickedPoint;
                            SetRotateMethodMenuItems(currentView.RotationMethod);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new MouseActionException(Resources.CouldNotSetActiveWindowMouseAction, Resources.CouldNotSetActiveWindowMouseActionDebug, ex));
                    }
                }

                private void panToolStripButton_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            currentView.DisplayMouseAction = MouseAction.Pan;
                            SetMouseActionButtons(currentView.DisplayMouseAction);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new MouseActionException(Resources.CouldNotSetActiveWindowMouseAction, Resources.CouldNotSetActiveWindowMouseActionDebug, ex));
                    }
                }

                private void moveToolStripButton_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            currentView.DisplayMouseAction = MouseAction.TransformPart;
                            SetMouseActionButtons(currentView.DisplayMouseAction);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new MouseActionException(Resources.CouldNotSetActiveWindowMouseAction, Resources.CouldNotSetActiveWindowMouseActionDebug, ex));
                    }
                }

                private void zoomToolStripButton_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            currentView.DisplayMouseAction = MouseAction.Zoom;
                            SetMouseActionButtons(currentView.DisplayMouseAction);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new MouseActionException(Resources.CouldNotSetActiveWindowMouseAction, Resources.CouldNotSetActiveWindowMouseActionDebug, ex));
                    }
                }

                private void zoomToSelectionToolStripButton_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            currentView.DisplayMouseAction = MouseAction.ZoomToSelection;
                            SetMouseActionButtons(currentView.DisplayMouseAction);
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new MouseActionException(Resources.CouldNotSetActiveWindowMouseAction, Resources.CouldNotSetActiveWindowMouseActionDebug, ex));
                    }
                }

                /// <summary>
                /// Fit to window runs once on the active window and leaves its mouse action
                /// unchanged.
                /// </summary>
                private void fitToWindowToolStripButton_Click(object sender, EventArgs e)
                {
                    try
                    {
                        DisplayWindow currentView = GetCurrentView();
                        if (currentView != null)
                        {
                            currentView.FitDisplayEntitiesToWindow();
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new MouseActionException(Resources.CouldNotSetActiveWindowMouseAction, Resources.CouldNotSetActiveWindowMouseActionDebug, ex));
                    }
                }

                /// <summary>
                /// Same action as View &gt; Redraw.
                /// </summary>
                private void redrawCurrentViewToolStripButton_Click(object sender, EventArgs e)
                {
                    try
                    {
                        RedrawCurrentView();
                    }
                    catch (Exception ex)
                    {
                        ExceptionManager.RaiseAndRecover(new MouseActionException(Resources.CouldNotRedrawCurrentView, Resources.CouldNotRedrawCurrentViewDebug, ex));
                    }
                }
            #endregion
        #endregion
        #endregion

        #region Windows Form Construction
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container, then lets the base form dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer-built layout that other code depends on. The Window menu starts with exactly
        /// five items, four layout commands and a hidden separator, which the count checks against
        /// 5 rely on. The selection-filter check states match the m_Pick* defaults, the open dialog
        /// allows several files, Entity Box Centre starts checked and the transparency submenu is
        /// hidden. The form is an MDI container that accepts drops.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainGUI));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recentFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.combineAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectNoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectListOfEntitiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.colourSelectedEntityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectedEntityTransparencyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zeroPercentTransparencyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.twentyFivePercentTransparencyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fiftyPercentTransparencyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.seventyFivePercentTransparencyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oneHundredPercentTransparencyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redrawToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.currentViewDirectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.standardViewsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.frontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bottomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.leftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.isometricToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cascadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileHorizontalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileVerticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.arrangeIconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowSplitterToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewLicenceDetailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.shadedViewToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.wireframeViewToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.shadedWireframeViewToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.wireframeSilhouetteViewToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.hiddenViewToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.silhouetteViewToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.selectToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.selectionFilterDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.bodiesSelectionFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.facesSelectionFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.edgesSelectionFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.verticesSelectionFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rotateToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.rotateMethodDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.rotateAroundEntityBoxCentreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rotateAroundViewCentreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rotateAroundPickedPointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.moveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.zoomToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.zoomToSelectionToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.fitToWindowToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.redrawCurrentViewToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.sideBarPanel = new System.Windows.Forms.Panel();
            this.sideBarBorderGradientPanel = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel();
            this.sideBarGradientPanel = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.sideBarPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.windowToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1015, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.recentFilesToolStripMenuItem,
            this.closeToolStripMenuItem,
            this.closeAllToolStripMenuItem,
            this.toolStripSeparator2,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator3,
            this.combineAllToolStripMenuItem,
            this.toolStripMenuItem1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = global::PelvaNex.Selralia.Workshop.GUI.Properties.Resources.OpenToolbarIcon;
            this.openToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.openToolStripMenuItem.Text = "&Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // recentFilesToolStripMenuItem
            // 
            this.recentFilesToolStripMenuItem.Name = "recentFilesToolStripMenuItem";
            this.recentFilesToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.recentFilesToolStripMenuItem.Text = "&Recent Files";
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.closeToolStripMenuItem.Text = "&Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // closeAllToolStripMenuItem
            // 
            this.closeAllToolStripMenuItem.Name = "closeAllToolStripMenuItem";
            this.closeAllToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.closeAllToolStripMenuItem.Text = "Close &All";
            this.closeAllToolStripMenuItem.Click += new System.EventHandler(this.closeAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(171, 6);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Image = global::PelvaNex.Selralia.Workshop.GUI.Properties.Resources.SaveAsToolbarIcon;
            this.saveAsToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.saveAsToolStripMenuItem.Text = "&Save As...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(171, 6);
            // 
            // combineAllToolStripMenuItem
            // 
            this.combineAllToolStripMenuItem.Name = "combineAllToolStripMenuItem";
            this.combineAllToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.combineAllToolStripMenuItem.Text = "Com&bine All";
            this.combineAllToolStripMenuItem.Click += new System.EventHandler(this.combineAllToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(171, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectAllToolStripMenuItem,
            this.selectNoneToolStripMenuItem,
            this.selectListOfEntitiesToolStripMenuItem,
            this.toolStripMenuItem2,
            this.colourSelectedEntityToolStripMenuItem,
            this.selectedEntityTransparencyToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.selectAllToolStripMenuItem.Text = "Select &All...";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // selectNoneToolStripMenuItem
            // 
            this.selectNoneToolStripMenuItem.Name = "selectNoneToolStripMenuItem";
            this.selectNoneToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.selectNoneToolStripMenuItem.Text = "Select &None";
            this.selectNoneToolStripMenuItem.Click += new System.EventHandler(this.selectNoneToolStripMenuItem_Click);
            // 
            // selectListOfEntitiesToolStripMenuItem
            // 
            this.selectListOfEntitiesToolStripMenuItem.Name = "selectListOfEntitiesToolStripMenuItem";
            this.selectListOfEntitiesToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.selectListOfEntitiesToolStripMenuItem.Text = "Select &List of Entities...";
            this.selectListOfEntitiesToolStripMenuItem.Click += new System.EventHandler(this.selectListOfEntitiesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(223, 6);
            // 
            // colourSelectedEntityToolStripMenuItem
            // 
            this.colourSelectedEntityToolStripMenuItem.Name = "colourSelectedEntityToolStripMenuItem";
            this.colourSelectedEntityToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.colourSelectedEntityToolStripMenuItem.Text = "&Colour Selected Entity...";
            this.colourSelectedEntityToolStripMenuItem.Click += new System.EventHandler(this.colourSelectedEntityToolStripMenuItem_Click);
            // 
            // selectedEntityTransparencyToolStripMenuItem
            // 
            this.selectedEntityTransparencyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zeroPercentTransparencyToolStripMenuItem,
            this.twentyFivePercentTransparencyToolStripMenuItem,
            this.fiftyPercentTransparencyToolStripMenuItem,
            this.seventyFivePercentTransparencyToolStripMenuItem,
            this.oneHundredPercentTransparencyToolStripMenuItem});
            this.selectedEntityTransparencyToolStripMenuItem.Name = "selectedEntityTransparencyToolStripMenuItem";
            this.selectedEntityTransparencyToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.selectedEntityTransparencyToolStripMenuItem.Text = "Selected Entity &Transparency";
            this.selectedEntityTransparencyToolStripMenuItem.Visible = false;
            // 
            // zeroPercentTransparencyToolStripMenuItem
            // 
            this.zeroPercentTransparencyToolStripMenuItem.Name = "zeroPercentTransparencyToolStripMenuItem";
            this.zeroPercentTransparencyToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.zeroPercentTransparencyToolStripMenuItem.Text = "0%";
            this.zeroPercentTransparencyToolStripMenuItem.Click += new System.EventHandler(this.zeroPercentTransparencyToolStripMenuItem_Click);
            // 
            // twentyFivePercentTransparencyToolStripMenuItem
            // 
            this.twentyFivePercentTransparencyToolStripMenuItem.Name = "twentyFivePercentTransparencyToolStripMenuItem";
            this.twentyFivePercentTransparencyToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.twentyFivePercentTransparencyToolStripMenuItem.Text = "25%";
            this.twentyFivePercentTransparencyToolStripMenuItem.Click += new System.EventHandler(this.twentyFivePercentTransparencyToolStripMenuItem_Click);
            // 
            // fiftyPercentTransparencyToolStripMenuItem
            // 
            this.fiftyPercentTransparencyToolStripMenuItem.Name = "fiftyPercentTransparencyToolStripMenuItem";
            this.fiftyPercentTransparencyToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.fiftyPercentTransparencyToolStripMenuItem.Text = "50%";
            this.fiftyPercentTransparencyToolStripMenuItem.Click += new System.EventHandler(this.fiftyPercentTransparencyToolStripMenuItem_Click);
            // 
            // seventyFivePercentTransparencyToolStripMenuItem
            // 
            this.seventyFivePercentTransparencyToolStripMenuItem.Name = "seventyFivePercentTransparencyToolStripMenuItem";
            this.seventyFivePercentTransparencyToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.seventyFivePercentTransparencyToolStripMenuItem.Text = "75%";
            this.seventyFivePercentTransparencyToolStripMenuItem.Click += new System.EventHandler(this.seventyFivePercentTransparencyToolStripMenuItem_Click);
            // 
            // oneHundredPercentTransparencyToolStripMenuItem
            // 
            this.oneHundredPercentTransparencyToolStripMenuItem.Name = "oneHundredPercentTransparencyToolStripMenuItem";
            this.oneHundredPercentTransparencyToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.oneHundredPercentTransparencyToolStripMenuItem.Text = "100%";
            this.oneHundredPercentTransparencyToolStripMenuItem.Click += new System.EventHandler(this.oneHundredPercentTransparencyToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.redrawToolStripMenuItem,
            this.currentViewDirectionToolStripMenuItem,
            this.standardViewsToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // redrawToolStripMenuItem
            // 
            this.redrawToolStripMenuItem.Name = "redrawToolStripMenuItem";
            this.redrawToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.redrawToolStripMenuItem.Text = "&Redraw";
            this.redrawToolStripMenuItem.Click += new System.EventHandler(this.redrawToolStripMenuItem_Click);
            // 
            // currentViewDirectionToolStripMenuItem
            // 
            this.currentViewDirectionToolStripMenuItem.Name = "currentViewDirectionToolStripMenuItem";
            this.currentViewDirectionToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.currentViewDirectionToolStripMenuItem.Text = "&Current View Direction...";
            this.currentViewDirectionToolStripMenuItem.Click += new System.EventHandler(this.currentViewDirectionToolStripMenuItem_Click);
            // 
            // standardViewsToolStripMenuItem
            // 
            this.standardViewsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.frontToolStripMenuItem,
            this.backToolStripMenuItem,
            this.topToolStripMenuItem,
            this.bottomToolStripMenuItem,
            this.leftToolStripMenuItem,
            this.rightToolStripMenuItem,
            this.isometricToolStripMenuItem});
            this.standardViewsToolStripMenuItem.Name = "standardViewsToolStripMenuItem";
            this.standardViewsToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.standardViewsToolStripMenuItem.Text = "&Standard Views";
            // 
            // frontToolStripMenuItem
            // 
            this.frontToolStripMenuItem.Name = "frontToolStripMenuItem";
            this.frontToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.frontToolStripMenuItem.Text = "&Front";
            this.frontToolStripMenuItem.Click += new System.EventHandler(this.frontToolStripMenuItem_Click);
            // 
            // backToolStripMenuItem
            // 
            this.backToolStripMenuItem.Name = "backToolStripMenuItem";
            this.backToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.backToolStripMenuItem.Text = "&Back";
            this.backToolStripMenuItem.Click += new System.EventHandler(this.backToolStripMenuItem_Click);
            // 
            // topToolStripMenuItem
            // 
            this.topToolStripMenuItem.Name = "topToolStripMenuItem";
            this.topToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.topToolStripMenuItem.Text = "&Top";
            this.topToolStripMenuItem.Click += new System.EventHandler(this.topToolStripMenuItem_Click);
            // 
            // bottomToolStripMenuItem
            // 
            this.bottomToolStripMenuItem.Name = "bottomToolStripMenuItem";
            this.bottomToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.bottomToolStripMenuItem.Text = "B&ottom";
            this.bottomToolStripMenuItem.Click += new System.EventHandler(this.bottomToolStripMenuItem_Click);
            // 
            // leftToolStripMenuItem
            // 
            this.leftToolStripMenuItem.Name = "leftToolStripMenuItem";
            this.leftToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.leftToolStripMenuItem.Text = "&Left";
            this.leftToolStripMenuItem.Click += new System.EventHandler(this.leftToolStripMenuItem_Click);
            // 
            // rightToolStripMenuItem
            // 
            this.rightToolStripMenuItem.Name = "rightToolStripMenuItem";
            this.rightToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.rightToolStripMenuItem.Text = "&Right";
            this.rightToolStripMenuItem.Click += new System.EventHandler(this.rightToolStripMenuItem_Click);
            // 
            // isometricToolStripMenuItem
            // 
            this.isometricToolStripMenuItem.Name = "isometricToolStripMenuItem";
            this.isometricToolStripMenuItem.Size = new System.Drawing.Size(129, 22);
            this.isometricToolStripMenuItem.Text = "&Isometric";
            this.isometricToolStripMenuItem.Click += new System.EventHandler(this.isometricToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(134, 22);
            this.optionsToolStripMenuItem.Text = "&Options...";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // windowToolStripMenuItem
            // 
            this.windowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cascadeToolStripMenuItem,
            this.tileHorizontalToolStripMenuItem,
            this.tileVerticalToolStripMenuItem,
            this.arrangeIconsToolStripMenuItem,
            this.windowSplitterToolStripMenuItem});
            this.windowToolStripMenuItem.Name = "windowToolStripMenuItem";
            this.windowToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.windowToolStripMenuItem.Text = "&Window";
            // 
            // cascadeToolStripMenuItem
            // 
            this.cascadeToolStripMenuItem.Name = "cascadeToolStripMenuItem";
            this.cascadeToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.cascadeToolStripMenuItem.Text = "&Cascade";
            this.cascadeToolStripMenuItem.Click += new System.EventHandler(this.cascadeToolStripMenuItem_Click);
            // 
            // tileHorizontalToolStripMenuItem
            // 
            this.tileHorizontalToolStripMenuItem.Name = "tileHorizontalToolStripMenuItem";
            this.tileHorizontalToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.tileHorizontalToolStripMenuItem.Text = "Tile &Horizontal";
            this.tileHorizontalToolStripMenuItem.Click += new System.EventHandler(this.tileHorizontalToolStripMenuItem_Click);
            // 
            // tileVerticalToolStripMenuItem
            // 
            this.tileVerticalToolStripMenuItem.Name = "tileVerticalToolStripMenuItem";
            this.tileVerticalToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.tileVerticalToolStripMenuItem.Text = "Tile &Vertical";
            this.tileVerticalToolStripMenuItem.Click += new System.EventHandler(this.tileVerticalToolStripMenuItem_Click);
            // 
            // arrangeIconsToolStripMenuItem
            // 
            this.arrangeIconsToolStripMenuItem.Name = "arrangeIconsToolStripMenuItem";
            this.arrangeIconsToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.arrangeIconsToolStripMenuItem.Text = "&Arrange Icons";
            this.arrangeIconsToolStripMenuItem.Click += new System.EventHandler(this.arrangeIconsToolStripMenuItem_Click);
            // 
            // windowSplitterToolStripMenuItem
            // 
            this.windowSplitterToolStripMenuItem.Name = "windowSplitterToolStripMenuItem";
            this.windowSplitterToolStripMenuItem.Size = new System.Drawing.Size(150, 6);
            this.windowSplitterToolStripMenuItem.Visible = false;
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewLicenceDetailsToolStripMenuItem,
            this.toolStripMenuItem3,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // viewLicenceDetailsToolStripMenuItem
            // 
            this.viewLicenceDetailsToolStripMenuItem.Name = "viewLicenceDetailsToolStripMenuItem";
            this.viewLicenceDetailsToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.viewLicenceDetailsToolStripMenuItem.Text = "&View Licence Details...";
            this.viewLicenceDetailsToolStripMenuItem.Click += new System.EventHandler(this.viewLicenceDetailsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(189, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.aboutToolStripMenuItem.Text = "&About...";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 653);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Padding = new System.Windows.Forms.Padding(1, 0, 15, 0);
            this.statusStrip.Size = new System.Drawing.Size(1015, 22);
            this.statusStrip.TabIndex = 1;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(0, 17);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(61, 4);
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripButton,
            this.saveToolStripButton,
            this.toolStripSeparator1,
            this.shadedViewToolStripButton,
            this.wireframeViewToolStripButton,
            this.shadedWireframeViewToolStripButton,
            this.wireframeSilhouetteViewToolStripButton,
            this.hiddenViewToolStripButton,
            this.silhouetteViewToolStripButton,
            this.toolStripSeparator6,
            this.selectToolStripButton,
            this.selectionFilterDropDownButton,
            this.rotateToolStripButton,
            this.rotateMethodDropDownButton,
            this.panToolStripButton,
            this.moveToolStripButton,
            this.zoomToolStripButton,
            this.zoomToSelectionToolStripButton,
            this.fitToWindowToolStripButton,
            this.toolStripSeparator4,
            this.redrawCurrentViewToolStripButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(1015, 25);
            this.toolStrip.TabIndex = 3;
            this.toolStrip.Text = "toolStrip1";
            // 
            // openToolStripButton
            // 
            this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openToolStripButton.Image = global::PelvaNex.Selralia.Workshop.GUI.Properties.Resources.OpenToolbarIcon;
            this.openToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openToolStripButton.Name = "openToolStripButton";
            this.openToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.openToolStripButton.Text = "Open";
            this.openToolStripButton.Click += new System.EventHandler(this.openToolStripButton_Click);
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolStripButton.Image = global::PelvaNex.Selralia.Workshop.GUI.Properties.Resources.SaveAsToolbarIcon;
            this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.saveToolStripButton.Text = "Save";
            this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // shadedViewToolStripButton
            // 
            this.shadedViewToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.shadedViewToolStripButton.Image = global::PelvaNex.Selralia.Workshop.GUI.Properties.Resources.ShadedViewToolbarIcon;
            this.shadedViewToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.shadedViewToolStripButton.Name = "shadedViewToolStripButton";
            this.shadedViewToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.shadedViewToolStripButton.Text = "Shaded View";
            this.shadedViewToolStripButton.Click += new System.EventHandler(this.shadedViewToolStripButton_Click);
            // 
            // wireframeViewToolStripButton
            // 
            this.wireframeViewToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.wireframeViewToolStripButton.Image = global::PelvaNex.Selralia.Workshop.GUI.Properties.Resources.WireframeViewToolbarIcon;
            this.wireframeViewToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.wireframeViewToolStripButton.Name = "wireframeViewToolStripButton";
            this.wireframeViewToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.wireframeViewToolStripButton.Text = "Wireframe View";
            this.wireframeViewToolStripButton.Click += new System.EventHandler(this.wireframeViewToolStripButton_Click);
            // 
            // shadedWireframeViewToolStripButton
            // 
            this.shadedWireframeViewToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.shadedWireframeViewToolStripButton.Image = global::PelvaNex.Selralia.Workshop.GUI.Properties.Resources.ShadedWireframeViewToolbarIcon;
            this.shadedWireframeViewToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.shadedWireframeViewToolStripButton.Name = "shadedWireframeViewToolStripButton";
            this.shadedWireframeViewToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.shadedWireframeViewToolStripButton.Text = "Shaded & Wireframe View";
            this.shadedWireframeViewToolStripButton.Click += new System.EventHandler(this.shadedWireframeViewToolStripButton_Click);
            // 
            // wireframeSilhouetteViewToolStripButton
            // 
            this.wireframeSilhouetteViewToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.wireframeSilhouetteViewToolStripButton.Image = global::PelvaNex.Selralia.Workshop.GUI.Properties.Resources.WireframeSilhouetteViewToolbarIcon;
            this.wireframeSilhouetteViewToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.wireframeSilhouetteViewToolStripButton.Name = "wireframeSilhouetteViewToolStripButton";
            this.wireframeSilhouetteViewToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.wireframeSilhouetteViewToolStripButton.Text = "Wireframe & Silhouette View";
            this.wireframeSilhouetteViewToolStripButton.Click += new System.EventHandler(this.wireframeSilhouetteViewToolStripButton_Click);
            // 
            // hiddenViewToolStripButton
            // 
            this.hiddenViewToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.hiddenViewToolStripButton.Image = global::PelvaNex.Selralia.Workshop.GUI.Properties.Resources.HiddenLineViewToolbarIcon;
            this.hiddenViewToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.hiddenViewToolStripButton.Name = "hiddenViewToolStripButton";
            this.hiddenViewToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.hiddenViewToolStripButton.Text = "Hidden Line View";
            this.hiddenViewToolStripButton.Click += new System.EventHandler(this.hiddenViewToolStripButton_Click);
            // 
            // silhouetteViewToolStripButton
            // 
            this.silhouetteViewToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.silhouetteViewToolStripButton.Image = global::PelvaNex.Selralia.Workshop.GUI.Properties.Resources.SilhouetteViewToolbarIcon;
            this.silhouetteViewToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.silhouetteViewToolStripButton.Name = "silhouetteViewToolStripButton";
            this.silhouetteViewToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.silhouetteViewToolStripButton.Text = "Silhouette Line View";
            this.silhouetteViewToolStripButton.Click += new System.EventHandler(this.silhouetteViewToolStripButton_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // selectToolStripButton
            // 
            this.selectToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.selectToolStripButton.Image = global::PelvaNex.Selralia.Workshop.GUI.Properties.Resources.SelectToolbarIcon;
            this.selectToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.selectToolStripButton.Name = "selectToolStripButton";
            this.selectToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.selectToolStripButton.Text = "Select";
            this.selectToolStripButton.Click += new System.EventHandler(this.selectToolStripButton_Click);
            // 
            // selectionFilterDropDownButton
            // 
            this.selectionFilterDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.selectionFilterDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bodiesSelectionFilterToolStripMenuItem,
            this.facesSelectionFilterToolStripMenuItem,
            this.edgesSelectionFilterToolStripMenuItem,
            this.verticesSelectionFilterToolStripMenuItem});
            this.selectionFilterDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.selectionFilterDropDownButton.Name = "selectionFilterDropDownButton";
            this.selectionFilterDropDownButton.Size = new System.Drawing.Size(13, 22);
            this.selectionFilterDropDownButton.Text = "Selection Filter";
            // 
            // bodiesSelectionFilterToolStripMenuItem
            // 
            this.bodiesSelectionFilterToolStripMenuItem.CheckOnClick = true;
            this.bodiesSelectionFilterToolStripMenuItem.Name = "bodiesSelectionFilterToolStripMenuItem";
            this.bodiesSelectionFilterToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.bodiesSelectionFilterToolStripMenuItem.Text = "Bodies";
            this.bodiesSelectionFilterToolStripMenuItem.ToolTipText = "Bodies";
            this.bodiesSelectionFilterToolStripMenuItem.Click += new System.EventHandler(this.bodiesSelectionFilterToolStripMenuItem_Click);
            // 
            // facesSelectionFilterToolStripMenuItem
            // 
            this.facesSelectionFilterToolStripMenuItem.Checked = true;
            this.facesSelectionFilterToolStripMenuItem.CheckOnClick = true;
            this.facesSelectionFilterToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.facesSelectionFilterToolStripMenuItem.Name = "facesSelectionFilterToolStripMenuItem";
            this.facesSelectionFilterToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.facesSelectionFilterToolStripMenuItem.Text = "Faces";
            this.facesSelectionFilterToolStripMenuItem.ToolTipText = "Faces";
            this.facesSelectionFilterToolStripMenuItem.Click += new System.EventHandler(this.facesSelectionFilterToolStripMenuItem_Click);
            // 
            // edgesSelectionFilterToolStripMenuItem
            // 
            this.edgesSelectionFilterToolStripMenuItem.Checked = true;
            this.edgesSelectionFilterToolStripMenuItem.CheckOnClick = true;
            this.edgesSelectionFilterToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.edgesSelectionFilterToolStripMenuItem.Name = "edgesSelectionFilterToolStripMenuItem";
            this.edgesSelectionFilterToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.edgesSelectionFilterToolStripMenuItem.Text = "Edges";
            this.edgesSelectionFilterToolStripMenuItem.ToolTipText = "Edges";
            this.edgesSelectionFilterToolStripMenuItem.Click += new System.EventHandler(this.edgesSelectionFilterToolStripMenuItem_Click);
            // 
            // verticesSelectionFilterToolStripMenuItem
            // 
            this.verticesSelectionFilterToolStripMenuItem.Checked = true;
            this.verticesSelectionFilterToolStripMenuItem.CheckOnClick = true;
            this.verticesSelectionFilterToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.verticesSelectionFilterToolStripMenuItem.Name = "verticesSelectionFilterToolStripMenuItem";
            this.verticesSelectionFilterToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.verticesSelectionFilterToolStripMenuItem.Text = "Vertices";
            this.verticesSelectionFilterToolStripMenuItem.ToolTipText = "Vertices";
            this.verticesSelectionFilterToolStripMenuItem.Click += new System.EventHandler(this.verticesSelectionFilterToolStripMenuItem_Click);
            // 
            // rotateToolStripButton
            // 
            this.rotateToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.rotateToolStripButton.Image = global::PelvaNex.Selralia.Workshop.GUI.Properties.Resources.RotateToolbarIcon;
            this.rotateToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.rotateToolStripButton.Name = "rotateToolStripButton";
            this.rotateToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.rotateToolStripButton.Text = "Rotate";
            this.rotateToolStripButton.Click += new System.EventHandler(this.rotateToolStripButton_Click);
            // 
            // rotateMethodDropDownButton
            // 
            this.rotateMethodDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.rotateMethodDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rotateAroundEntityBoxCentreToolStripMenuItem,
            this.rotateAroundViewCentreToolStripMenuItem,
            this.rotateAroundPickedPointToolStripMenuItem});
            this.rotateMethodDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("rotateMethodDropDownButton.Image")));
            this.rotateMethodDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.rotateMethodDropDownButton.Name = "rotateMethodDropDownButton";
            this.rotateMethodDropDownButton.Size = new System.Drawing.Size(13, 22);
            this.rotateMethodDropDownButton.Text = "Rotation Method";
            // 
            // rotateAroundEntityBoxCentreToolStripMenuItem
            // 
            this.rotateAroundEntityBoxCentreToolStripMenuItem.Checked = true;
            this.rotateAroundEntityBoxCentreToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rotateAroundEntityBoxCentreToolStripMenuItem.Name = "rotateAroundEntityBoxCentreToolStripMenuItem";
            this.rotateAroundEntityBoxCentreToolStripMenuItem.Size = new System.Drawing.Size(401, 22);
            this.rotateAroundEntityBoxCentreToolStripMenuItem.Text = "Rotate Around Entity Box Centre";
            this.rotateAroundEntityBoxCentreToolStripMenuItem.Click += new System.EventHandler(this.rotateAroundEntityBoxCentreToolStripMenuItem_Click);
            // 
            // rotateAroundViewCentreToolStripMenuItem
            // 
            this.rotateAroundViewCentreToolStripMenuItem.Name = "rotateAroundViewCentreToolStripMenuItem";
            this.rotateAroundViewCentreToolStripMenuItem.Size = new System.Drawing.Size(401, 22);
            this.rotateAroundViewCentreToolStripMenuItem.Text = "Rotate Around View Centre";
            this.rotateAroundViewCentreToolStripMenuItem.Click += new System.EventHandler(this.rotateAroundViewCentreToolStripMenuItem_Click);
            // 
            // rotateAroundPickedPointToolStripMenuItem
            // 
            this.rotateAroundPickedPointToolStripMenuItem.Name = "rotateAroundPickedPointToolStripMenuItem";
            this.rotateAroundPickedPointToolStripMenuItem.Size = new System.Drawing.Size(401, 22);
            this.rotateAroundPickedPointToolStripMenuItem.Text = "Rotate Around Picked Point (double-click to select rotation centre)";
            this.rotateAroundPickedPointToolStripMenuItem.Click += new System.EventHandler(this.rotateAroundPickedPointToolStripMenuItem_Click);
            // 
            // panToolStripButton
            // 
            this.panToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.panToolStripButton.Image = global::PelvaNex.Selralia.Workshop.GUI.Properties.Resources.PanToolbarIcon;
            this.panToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.panToolStripButton.Name = "panToolStripButton";
            this.panToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.panToolStripButton.Text = "Pan";
            this.panToolStripButton.Click += new System.EventHandler(this.panToolStripButton_Click);
            // 
            // moveToolStripButton
            // 
            this.moveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.moveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("moveToolStripButton.Image")));
            this.moveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.moveToolStripButton.Name = "moveToolStripButton";
            this.moveToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.moveToolStripButton.Text = "Move";
            this.moveToolStripButton.Click += new System.EventHandler(this.moveToolStripButton_Click);
            // 
            // zoomToolStripButton
            // 
            this.zoomToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomToolStripButton.Image = global::PelvaNex.Selralia.Workshop.GUI.Properties.Resources.ZoomToolbarIcon;
            this.zoomToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomToolStripButton.Name = "zoomToolStripButton";
            this.zoomToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.zoomToolStripButton.Text = "Zoom";
            this.zoomToolStripButton.Click += new System.EventHandler(this.zoomToolStripButton_Click);
            // 
            // zoomToSelectionToolStripButton
            // 
            this.zoomToSelectionToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.zoomToSelectionToolStripButton.Image = global::PelvaNex.Selralia.Workshop.GUI.Properties.Resources.ZoomToSelectionToolbarIcon;
            this.zoomToSelectionToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.zoomToSelectionToolStripButton.Name = "zoomToSelectionToolStripButton";
            this.zoomToSelectionToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.zoomToSelectionToolStripButton.Text = "Zoom To Selection";
            this.zoomToSelectionToolStripButton.Click += new System.EventHandler(this.zoomToSelectionToolStripButton_Click);
            // 
            // fitToWindowToolStripButton
            // 
            this.fitToWindowToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fitToWindowToolStripButton.Image = global::PelvaNex.Selralia.Workshop.GUI.Properties.Resources.FitToWindowToolbarIcon;
            this.fitToWindowToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fitToWindowToolStripButton.Name = "fitToWindowToolStripButton";
            this.fitToWindowToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.fitToWindowToolStripButton.Text = "Fit To Window";
            this.fitToWindowToolStripButton.Click += new System.EventHandler(this.fitToWindowToolStripButton_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // redrawCurrentViewToolStripButton
            // 
            this.redrawCurrentViewToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.redrawCurrentViewToolStripButton.Image = global::PelvaNex.Selralia.Workshop.GUI.Properties.Resources.RedrawToolbarIcon;
            this.redrawCurrentViewToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.redrawCurrentViewToolStripButton.Name = "redrawCurrentViewToolStripButton";
            this.redrawCurrentViewToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.redrawCurrentViewToolStripButton.Text = "Redraw";
            this.redrawCurrentViewToolStripButton.Click += new System.EventHandler(this.redrawCurrentViewToolStripButton_Click);
            // 
            // sideBarPanel
            // 
            this.sideBarPanel.Controls.Add(this.sideBarBorderGradientPanel);
            this.sideBarPanel.Controls.Add(this.sideBarGradientPanel);
            this.sideBarPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.sideBarPanel.Location = new System.Drawing.Point(0, 49);
            this.sideBarPanel.Name = "sideBarPanel";
            this.sideBarPanel.Size = new System.Drawing.Size(52, 604);
            this.sideBarPanel.TabIndex = 4;
            // 
            // sideBarBorderGradientPanel
            // 
            this.sideBarBorderGradientPanel.Angle = 0F;
            this.sideBarBorderGradientPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(218)))), ((int)(((byte)(250)))));
            this.sideBarBorderGradientPanel.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(218)))), ((int)(((byte)(250)))));
            this.sideBarBorderGradientPanel.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(218)))), ((int)(((byte)(250)))));
            this.sideBarBorderGradientPanel.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Linear;
            this.sideBarBorderGradientPanel.Location = new System.Drawing.Point(14, 312);
            this.sideBarBorderGradientPanel.Name = "sideBarBorderGradientPanel";
            this.sideBarBorderGradientPanel.RadialCentre = new System.Drawing.Point(0, 0);
            this.sideBarBorderGradientPanel.Size = new System.Drawing.Size(20, 101);
            this.sideBarBorderGradientPanel.TabIndex = 1;
            // 
            // sideBarGradientPanel
            // 
            this.sideBarGradientPanel.Angle = 90F;
            this.sideBarGradientPanel.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(191)))), ((int)(((byte)(233)))));
            this.sideBarGradientPanel.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(122)))), ((int)(((byte)(201)))));
            this.sideBarGradientPanel.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Radial;
            this.sideBarGradientPanel.Location = new System.Drawing.Point(14, 31);
            this.sideBarGradientPanel.Name = "sideBarGradientPanel";
            this.sideBarGradientPanel.RadialCentre = new System.Drawing.Point(0, 0);
            this.sideBarGradientPanel.Size = new System.Drawing.Size(20, 231);
            this.sideBarGradientPanel.TabIndex = 0;
            this.sideBarGradientPanel.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.sideBarGradientPanel_ControlAdded);
            this.sideBarGradientPanel.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.sideBarGradientPanel_ControlRemoved);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Multiselect = true;
            this.openFileDialog.RestoreDirectory = true;
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.RestoreDirectory = true;
            // 
            // MainGUI
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1015, 675);
            this.Controls.Add(this.sideBarPanel);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainGUI";
            this.Text = "Selralia Workshop.Net";
            this.Load += new System.EventHandler(this.MainGUI_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainGUI_DragDrop);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainGUI_FormClosed);
            this.MdiChildActivate += new System.EventHandler(this.MainGUI_MdiChildActivate);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainGUI_DragEnter);
            this.Resize += new System.EventHandler(this.MainGUI_Resize);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.sideBarPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
