/*
 * Wires an analysis plugin into the framework's event system, adding three "Analyse Part" menu
 * entries and managing two side-bar panels: an analysis control and a body-comparison control.
 * RegisterPlugin binds each handler to a named plugin event, and the menu entries carry those same
 * names, so a menu click comes back here as an event. Two flags record which panel was last added
 * to the side bar. Showing one panel clears the other's flag, and most later events act only when
 * the matching control exists and its flag is set. Every handler catches its own exceptions and
 * answers with a false result instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelvaNex.Selralia.Framework.Exceptions;
using PelvaNex.Selralia.Framework.Plugins;
using PelvaNex.Selralia.Framework;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections;
using PelvaNex.Selralia.Workshop.Analyse.Properties;
using System.Windows.Forms;
using PelvaNex.Selralia.Workshop.Analyse.Exceptions;

namespace PelvaNex.Selralia.Workshop.Analyse
{
    public class PluginRegistration : IFrameworkPlugin
    {
        /// <summary>
        /// True after the analysis control is sent to the side bar. Cleared when that control is
        /// removed, or when the body-compare control is shown.
        /// </summary>
        private bool m_IsAnalyseControlShown = false;
        /// <summary>
        /// True after the body-compare control is sent to the side bar. Cleared when it is removed,
        /// or when the analysis control is shown. The two menu handlers never leave both flags
        /// true.
        /// </summary>
        private bool m_IsBodyCompareControlShown = false;
        /// <summary>
        /// Created on the first show and reused while it exists. When toggled off it is disposed
        /// and set to null, so the next show builds a new instance.
        /// </summary>
        private AnalyseCtrl m_analyseCtrl;
        /// <summary>
        /// Created on the first show. Set to null when toggled off, so the next show builds a new
        /// instance.
        /// </summary>
        private BodyCompareCtrl m_bodyCompareCtrl;



        public PluginRegistration()
        {

        }


        /// <summary>
        /// Pairs each handler with an event name. The name strings must match exactly the click
        /// names given in CreateMenuStripItems and the names other senders use, or the handler is
        /// never reached. An exception from any registration stops the remaining ones.
        /// </summary>
        public void RegisterPlugin()
        {
            try
            {
              
                // The menu handler is attached to the framework's standard add-menu-extensions
                // event, so the three entries are built when the host asks for menu contributions.
                PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(CreateMenuStripItems), new PluginEvent(StandardPluginEvents.GUIExtension_AddMenuExtensions));
                
                // This string must equal the click event name in the first MenuStripItemStruct of
                // CreateMenuStripItems.
                PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(AnalysePartMenuItem_Click), new PluginEvent("AnalysePartMenuItem_Click"));

                PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(BodyCompareMenuItem_Click), new PluginEvent("BodyCompareMenuItem_Click"));

                PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(CheckPartsMenuItem_Click), new PluginEvent("CheckPartsMenuItem_Click"));

                PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(SideBarDockingStatus), new PluginEvent("SideBarDockingStatus"));

                PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(ActiveWindowChanged), new PluginEvent("ActiveWindowChanged"));

                PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(SelectEntityInAnalysisTree), new PluginEvent("SelectEntityInAnalysisTree"));

                PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(BodyCompareSwitchControls), new PluginEvent("BodyCompareSwitchControls"));

                PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(BodyCompareSetBodies), new PluginEvent("BodyCompareSetBodies"));

                PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(EntitySelected), new PluginEvent(StandardPluginEvents.EntitySelected));

                PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(EntityUnselected), new PluginEvent(StandardPluginEvents.EntityUnselected));

                PluginManager.RegisterPlugin(new PluginEventHandlerDelegate(ClearSelectedEntities), new PluginEvent("ClearSelectedEntities"));

            }
            catch (Exception e)
            {
                // Registrations made before the failure are not undone here. The original
                // exception is passed as the inner cause.
                ExceptionManager.Raise(new RegisterPluginException(Resource.CouldNotRegisterAnalysePlugin, Resource.CouldNotRegisterAnalysePluginDebug, e));
            }
        }


        #region Plugin Event Handling

        /// <summary>
        /// Refreshes whichever panel is shown on its own when the framework reports a new active
        /// window with a string argument. If both flags are set or neither is, nothing is
        /// refreshed. A null or non-string argument still yields a true result.
        /// </summary>
        public PluginEventResult ActiveWindowChanged(PluginEventArgument? arg)
        {
            try
            {
                if (arg != null && arg.Value.Argument != null && arg.Value.ArgumentType == typeof(string))
                {
                    string activePartName = (string)arg.Value.Argument;

                    if (this.m_analyseCtrl != null && this.m_IsAnalyseControlShown && !this.m_IsBodyCompareControlShown)
                    {
                        this.m_analyseCtrl.AnalyseActiveView();
                    }
                    else if(this.m_bodyCompareCtrl != null && this.m_IsBodyCompareControlShown && !this.m_IsAnalyseControlShown)
                    {
                        this.m_bodyCompareCtrl.UpdateUIElements();
                    }
                }

                return new PluginEventResult(true);
            }
            catch
            {
                return new PluginEventResult(false);
            }
        }

        public PluginEventResult AnalysePartMenuItem_Click(PluginEventArgument? arg)
        {
            try
            {
                // Shows the panel when there is no control, when the control is both disabled and
                // invisible, or when its flag is false. Otherwise the click hides it. Example:
                // control exists, flag true, Visible false but Enabled true, so the else branch
                // removes it.
                if (this.m_analyseCtrl == null || ((!this.m_analyseCtrl.Enabled && !this.m_analyseCtrl.Visible) || !this.m_IsAnalyseControlShown))
                {
                    if (this.m_analyseCtrl == null)
                    {
                        this.m_analyseCtrl = new AnalyseCtrl();
                    }

                    // The pair's second item is the side-bar label "Analyse Part->Analyse". The
                    // event is sent synchronously, so the control is added before the flags below
                    // change.
                    PluginManager.SendSynchronousEvent(new PluginEvent("AddControlToGUISideBar", new PluginEventArgument((object)new Pair<Control, string>(this.m_analyseCtrl, "Analyse Part->Analyse"))));

                    this.m_IsAnalyseControlShown = true;

                    // The body-compare control object is kept, but clearing its flag stops the
                    // body-compare-gated handlers from acting on it.
                    this.m_IsBodyCompareControlShown = false;


                }
                else
                {
                    if (this.m_analyseCtrl != null)
                    {
                        // The control is removed from the side bar before it is disposed, so the
                        // side bar is not left holding a disposed control.
                        PluginManager.SendSynchronousEvent(new PluginEvent("RemoveControlFromGUISideBar", new PluginEventArgument(this.m_analyseCtrl)));

                        this.m_IsAnalyseControlShown = false;

                        this.m_analyseCtrl.Dispose();

                        // Tells the runtime not to run the finalizer for this object, since
                        // Dispose has already run.
                        System.GC.SuppressFinalize(this.m_analyseCtrl);

                        this.m_analyseCtrl = null;
                    }

                    // After hiding the panel, asks listeners to clear every picked entity. This
                    // runs even when the control was already null.
                    PluginManager.SendSynchronousEvent(new PluginEvent("ClearAllPickedEntities", default(PluginEventArgument)));
                }

                return new PluginEventResult(true);
            }
            catch
            {
                return new PluginEventResult(false);
            }
        }

        public PluginEventResult BodyCompareMenuItem_Click(PluginEventArgument? arg)
        {
            try
            {
                // Same show-or-hide rule as the analysis menu item, applied to the body-compare
                // control and its flag.
                if (this.m_bodyCompareCtrl == null || ((!this.m_bodyCompareCtrl.Enabled && !this.m_bodyCompareCtrl.Visible) || !this.m_IsBodyCompareControlShown))
                {
                    if (this.m_bodyCompareCtrl == null)
                    {
                        this.m_bodyCompareCtrl = new BodyCompareCtrl();

                    }

                    PluginManager.SendSynchronousEvent(new PluginEvent("AddControlToGUISideBar", new PluginEventArgument((object)new Pair<Control, string>(this.m_bodyCompareCtrl, "Analyse Part->Body Compare"))));

                    this.m_IsBodyCompareControlShown = true;

                    this.m_IsAnalyseControlShown = false;
                }
                else
                {
                    if (this.m_bodyCompareCtrl != null)
                    {
                        PluginManager.SendSynchronousEvent(new PluginEvent("RemoveControlFromGUISideBar", new PluginEventArgument(this.m_bodyCompareCtrl)));

                        this.m_IsBodyCompareControlShown = false;

                        // Only the reference and flag are dropped here, so the next click creates
                        // a fresh BodyCompareCtrl.
                        this.m_bodyCompareCtrl = null;
                    }
                }

                return new PluginEventResult(true);
            }
            catch
            {
                return new PluginEventResult(false);
            }
        }

        /// <summary>
        /// Expects a Pair of bodies. First becomes the master body and Second the similar body. The
        /// call is ignored unless the body-compare panel exists with its flag set and the
        /// argument's declared type is exactly that Pair type.
        /// </summary>
        public PluginEventResult BodyCompareSetBodies(PluginEventArgument? arg)
        {
            try
            {
                if (this.m_bodyCompareCtrl != null && this.m_IsBodyCompareControlShown)
                {
                    if (arg != null && arg.Value.ArgumentType == typeof(Pair<PelvaNex.Selralia.PK_.Unsafe.BODY_t, PelvaNex.Selralia.PK_.Unsafe.BODY_t>))
                    {
                        Pair<PelvaNex.Selralia.PK_.Unsafe.BODY_t, PelvaNex.Selralia.PK_.Unsafe.BODY_t> bodies = (Pair<PelvaNex.Selralia.PK_.Unsafe.BODY_t, PelvaNex.Selralia.PK_.Unsafe.BODY_t>)arg.Value.Argument;

                        this.m_bodyCompareCtrl.MasterBody = bodies.First;
                        
                        this.m_bodyCompareCtrl.SimilarBody = bodies.Second;
                    }
                }

                return new PluginEventResult(true);
            }
            catch
            {
                return new PluginEventResult(false);
            }
        }

        /// <summary>
        /// Flips IsShowingDifferences and then redraws. This handler differs from the others: on an
        /// exception it also raises a recoverable AnalyseException before returning false.
        /// </summary>
        public PluginEventResult BodyCompareSwitchControls(PluginEventArgument? arg)
        {
            try
            {
                if (this.m_bodyCompareCtrl != null && this.m_IsBodyCompareControlShown)
                {
                    if (this.m_bodyCompareCtrl.IsShowingDifferences == false)
                    {
                        this.m_bodyCompareCtrl.IsShowingDifferences = true;
                    }
                    else
                    {
                        this.m_bodyCompareCtrl.IsShowingDifferences = false;
                    }

                    this.m_bodyCompareCtrl.UpdateUIElements();
                }

                return new PluginEventResult(true);
            }
            catch
            {
                ExceptionManager.RaiseAndRecover(new AnalyseException(Resource.CouldNotCompareBodies, Resource.CouldNotCompareBodiesDebug));

                return new PluginEventResult(false);
            }
        }

        /// <summary>
        /// Opens a new BodyCheck window on every call. It is centred on the parent form of the
        /// analysis control, else the body-compare control, else the first open form, else
        /// CenterParent. Example: parent Left 100, Width 800, window Width 400 gives Left = 100 +
        /// (800 - 400) / 2 = 300.
        /// </summary>
        public PluginEventResult CheckPartsMenuItem_Click(PluginEventArgument? arg)
        {
            try
            {
                BodyCheck bodyCheckCtrl = new BodyCheck();

                if (this.m_analyseCtrl != null && this.m_analyseCtrl.ParentForm != null)
                {
                    bodyCheckCtrl.Left = this.m_analyseCtrl.ParentForm.Left + ((this.m_analyseCtrl.ParentForm.Width - bodyCheckCtrl.Width) / 2);

                    bodyCheckCtrl.Top = this.m_analyseCtrl.ParentForm.Top + ((this.m_analyseCtrl.ParentForm.Height - bodyCheckCtrl.Height) / 2);
                }
                else if (this.m_bodyCompareCtrl != null && this.m_bodyCompareCtrl.ParentForm != null)
                {
                    bodyCheckCtrl.Left = this.m_bodyCompareCtrl.ParentForm.Left + ((this.m_bodyCompareCtrl.ParentForm.Width - bodyCheckCtrl.Width) / 2);

                    bodyCheckCtrl.Top = this.m_bodyCompareCtrl.ParentForm.Top + ((this.m_bodyCompareCtrl.ParentForm.Height - bodyCheckCtrl.Height) / 2);
                }
                else if (System.Windows.Forms.Application.OpenForms.Count > 0)
                {
                    bodyCheckCtrl.Left = System.Windows.Forms.Application.OpenForms[0].Left + ((System.Windows.Forms.Application.OpenForms[0].Width - bodyCheckCtrl.Width) / 2);

                    bodyCheckCtrl.Top = System.Windows.Forms.Application.OpenForms[0].Top + ((System.Windows.Forms.Application.OpenForms[0].Height - bodyCheckCtrl.Height) / 2);
                }
                else
                {
                    bodyCheckCtrl.StartPosition = FormStartPosition.CenterParent;
                }

                // Several handlers may answer GetActiveParts. Their part arrays are merged into
                // one list.
                PluginEventResult[] result = PluginManager.SendSynchronousEvent(new PluginEvent("GetActiveParts"));

                if (result != null && result.Length > 0)
                {
                    List<PelvaNex.Selralia.PK_.Unsafe.PART_t> activeParts = new List<PelvaNex.Selralia.PK_.Unsafe.PART_t>();

                    for (int i = 0; i < result.Length; ++i)
                    {
                        // Results of any other type, or with a null payload, are skipped. If none
                        // qualify, Check receives an empty array, whereas a null or empty result
                        // array sends null.
                        if (result[i].ResultType == typeof(PelvaNex.Selralia.PK_.Unsafe.PART_t[]) && result[i].Result != null)
                        {
                            PelvaNex.Selralia.PK_.Unsafe.PART_t[] parts = (PelvaNex.Selralia.PK_.Unsafe.PART_t[])result[i].Result;

                            for (int j = 0; j < parts.Length; ++j)
                            {
                                activeParts.Add(parts[j]);
                            }
                        }
                    }

                    bodyCheckCtrl.Check(activeParts.ToArray());
                }
                else
                {
                    bodyCheckCtrl.Check(null);
                }


                // Form.Show is modeless, so the handler returns while the check window stays open.
                bodyCheckCtrl.Show();

                return new PluginEventResult(true);
            }
            catch
            {
                return new PluginEventResult(false);
            }
        }

        /// <summary>
        /// Clears the analysis tree's selection only while the analysis panel's flag is set. The
        /// body-compare flag is not consulted.
        /// </summary>
        public PluginEventResult ClearSelectedEntities(PluginEventArgument? arg)
        {
            try
            {
                if(m_analyseCtrl != null && this.m_IsAnalyseControlShown)
                {
                    m_analyseCtrl.ClearSelectedEntitiesInAnalysisTree();
                }

                return new PluginEventResult(true);
            }
            catch
            {
                return new PluginEventResult(false);
            }
        }

        /// <summary>
        /// Builds three entries under the "Analyse Part" parent. Each one names the plugin event
        /// fired on click, and all three share the size 152 x 22 and have no shortcut key. The
        /// third constructor argument must match a name registered in RegisterPlugin.
        /// </summary>
        public PluginEventResult CreateMenuStripItems(PluginEventArgument? arg)
        {
            try
            {
                MenuStripItemStruct analyseMenuItem = new MenuStripItemStruct("&Analyse", "Analyse Part", "AnalysePartMenuItem_Click", null, new System.Drawing.Size(152, 22), Keys.None);

                MenuStripItemStruct bodyCompareMenuItem = new MenuStripItemStruct("&Body Compare", "Analyse Part", "BodyCompareMenuItem_Click", null, new System.Drawing.Size(152, 22), Keys.None);

                MenuStripItemStruct checkPartsMenuItem = new MenuStripItemStruct("&Check Parts...", "Analyse Part", "CheckPartsMenuItem_Click", null, new System.Drawing.Size(152, 22), Keys.None);

                // Entries are added to the shared MenuStripItemStruct item manager, from which the
                // host builds its menus.
                PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections.ItemManager<MenuStripItemStruct>.AddItem(analyseMenuItem);

                PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections.ItemManager<MenuStripItemStruct>.AddItem(bodyCompareMenuItem);

                PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections.ItemManager<MenuStripItemStruct>.AddItem(checkPartsMenuItem);

                return new PluginEventResult(true);
            }
            catch
            {
                return new PluginEventResult(false);
            }
        }

        /// <summary>
        /// Mirrors a framework-wide entity selection into the analysis tree. The argument must
        /// declare the ENTITY_t type. Unlike SelectEntityInAnalysisTree, this does not require the
        /// body-compare flag to be clear.
        /// </summary>
        public PluginEventResult EntitySelected(PluginEventArgument? arg)
        {
            try
            {
                if (this.m_analyseCtrl != null && this.m_IsAnalyseControlShown && arg != null && arg.Value.ArgumentType == typeof(PelvaNex.Selralia.PK_.Unsafe.ENTITY_t))
                {
                    PelvaNex.Selralia.PK_.Unsafe.ENTITY_t entity = (PelvaNex.Selralia.PK_.Unsafe.ENTITY_t)arg.Value.Argument;

                    this.m_analyseCtrl.SelectEntityInAnalysisTree(entity);
                }

                return new PluginEventResult(true);
            }
            catch
            {
                return new PluginEventResult(false);
            }
        }

        /// <summary>
        /// Removes an entity from the analysis tree's selection under the same conditions as
        /// EntitySelected.
        /// </summary>
        public PluginEventResult EntityUnselected(PluginEventArgument? arg)
        {
            try
            {
                if (this.m_analyseCtrl != null && this.m_IsAnalyseControlShown && arg != null && arg.Value.ArgumentType == typeof(PelvaNex.Selralia.PK_.Unsafe.ENTITY_t))
                {
                    PelvaNex.Selralia.PK_.Unsafe.ENTITY_t entity = (PelvaNex.Selralia.PK_.Unsafe.ENTITY_t)arg.Value.Argument;

                    this.m_analyseCtrl.UnselectEntityInAnalysisTree(entity);
                }

                return new PluginEventResult(true);
            }
            catch
            {
                return new PluginEventResult(false);
            }
        }

        /// <summary>
        /// Takes a raw int identifier and wraps it in ENTITY_t before selecting it. This acts only
        /// when the analysis panel is shown and the body-compare flag is clear.
        /// </summary>
        public PluginEventResult SelectEntityInAnalysisTree(PluginEventArgument? arg)
        {
            try
            {
                if (arg != null && arg.Value.Argument != null && arg.Value.ArgumentType == typeof(int) && this.m_analyseCtrl != null && this.m_IsAnalyseControlShown && !this.m_IsBodyCompareControlShown)
                {
                    this.m_analyseCtrl.SelectEntityInAnalysisTree(new PelvaNex.Selralia.PK_.Unsafe.ENTITY_t((int)arg.Value.Argument));
                }

                return new PluginEventResult(true);
            }
            catch
            {
                return new PluginEventResult(false);
            }
        }

        /// <summary>
        /// Switches the analysis control between left and non-left layout whenever the control
        /// instance exists, even if its shown flag is false. The body-compare control is not
        /// touched.
        /// </summary>
        public PluginEventResult SideBarDockingStatus(PluginEventArgument? arg)
        {
            try
            {
                if (arg != null && arg.Value.Argument != null && arg.Value.ArgumentType == typeof(string))
                {
                    string sideBarDockingStatus = (string)arg.Value.Argument;

                    if (this.m_analyseCtrl != null)
                    {
                        // The comparison is case-insensitive through ToLower, so "Left" or "LEFT"
                        // selects the left layout. Any other string, such as "right" or an empty
                        // string, takes the else branch.
                        if (sideBarDockingStatus.ToLower() == "left")
                        {
                            this.m_analyseCtrl.LeftLayout = true;

                            this.m_analyseCtrl.UpdateUIElements();
                        }
                        else
                        {
                            this.m_analyseCtrl.LeftLayout = false;

                            this.m_analyseCtrl.UpdateUIElements();
                        }
                    }
                }

                return new PluginEventResult(true);
            }
            catch
            {
                return new PluginEventResult(false);
            }
        }

        #endregion
    }
}
