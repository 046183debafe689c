/*
 * Provides a panel for running a Boolean operation between one target body and any number of tool
 * bodies. Picks from the graphics windows arrive through SelectedEntity. It resolves each face,
 * edge or vertex to its owning body and files that body in the target or tool list, whichever list
 * was last clicked. Apply validates the picks, marks a rollback point with MakePMark, runs
 * ApplyBoolean on copies of the bodies, and shows the resulting parts in a new window and a
 * Results dialog. The chosen bodies are held twice: as BODY_t values in fields and as their
 * integer Value in the list boxes, and the edits here update both.
 */
#region #using directives
using PelvaNex.Selralia.Framework;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Miscellaneous;
using PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections;
using PelvaNex.Selralia.Framework.Exceptions;
using PelvaNex.Selralia.Framework.Plugins;
using PelvaNex.Selralia.PK_.Unsafe;
using PelvaNex.Selralia.Workshop.Boolean.Exceptions;
using PelvaNex.Selralia.Workshop.Boolean.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
#endregion

namespace PelvaNex.Selralia.Workshop.Boolean
{
    /// <summary>
    /// Holds the target body, the tool bodies and the select mode in fields, and reaches the window
    /// manager only through synchronous plugin events sent via PluginManager.
    /// </summary>
    public class BooleanCtrl : UserControl
    {
        public BooleanCtrl(PluginRegistration owningPluginRegistration)
        {
            try
            {
                // InitializeComponent must run before ResetAll, because ResetAll clears the list
                // boxes, unchecks the option boxes and sets the combo's SelectedIndex to 0, which
                // only works once the combo holds its three items.
                InitializeComponent();
                // Enabling SupportsTransparentBackColor is what allows BackColor to be set to
                // Transparent on the next line; WinForms rejects a transparent back color without
                // this style.
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                BackColor = Color.Transparent;
                // ResetAll runs while the target is still null and the tool list is empty, so its
                // UnselectAllBodies call sends a single unselect event for the null target.
                ResetAll();
                m_OwningPluginRegistration = owningPluginRegistration;
                //Initialize the target select mode
                listTargetBody_Click(null, null);
            }
            catch (Exception exception)
            {
                // Any failure during construction, including one from ResetAll, is rethrown as a
                // BooleanException with the original as its inner exception.
                throw new BooleanException(Resources.CouldNotCreateBooleanControl, Resources.CouldNotCreateBooleanControlDebug, exception);
            }
        }

        #region Methods
        /// <summary>
        /// Finds the body for the selected entity
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        private unsafe BODY_t FindBody(ENTITY_t entity)
        {
            // Every failure, including the BooleanExceptions thrown inside, reaches the catch
            // below and is wrapped again, so callers see a CouldNotFindTheBodyForTheEntity
            // exception whose inner exception carries the specific step that failed.
            try
            {
                ERROR.code_t errorCode = ERROR.code_t.no_errors;

                //Get the classtype of the entity
                CLASS_t classType = CLASS_t.ENTITY;
                // ask_class writes the entity's class through the pointer; the ENTITY starting
                // value only remains if the call fails, and that case throws before the switch.
                errorCode = ENTITY.ask_class(entity, &classType);
                if (errorCode != ERROR.code_t.no_errors)
                {
                    throw new BooleanException(Resources.CouldNotFindTheClassOfTheEntity, Resources.CouldNotFindTheClassOfTheEntityDebug);
                }

                //Switch based on the classtype
                BODY_t body = (BODY_t)ENTITY_t.@null;
                // Faces, edges and vertices are asked for their owning body, and a body is
                // returned as it is. Any other class falls through with body still null, which
                // SelectedEntity treats as an invalid pick.
                switch (classType)
                {
                    case CLASS_t.FACE:
                        errorCode = FACE.ask_body((FACE_t)entity, &body);
                        if (errorCode != ERROR.code_t.no_errors)
                        {
                            throw new BooleanException(Resources.CouldNotFindTheBodyForTheEntity, Resources.CouldNotFindTheBodyForTheEntityDebug);
                        }
                        break;
                    case CLASS_t.EDGE:
                        errorCode = EDGE.ask_body((EDGE_t)entity, &body);
                        if (errorCode != ERROR.code_t.no_errors)
                        {
                            throw new BooleanException(Resources.CouldNotFindTheBodyForTheEntity, Resources.CouldNotFindTheBodyForTheEntityDebug);
                        }
                        break;
                    case CLASS_t.BODY:
                        // No lookup is needed because a picked body is its own owner, so the
                        // entity handle is simply reinterpreted as a body.
                        body = (BODY_t)entity;
                        break;
                    case CLASS_t.VERTEX:
                        errorCode = VERTEX.ask_body((VERTEX_t)entity, &body);
                        if (errorCode != ERROR.code_t.no_errors)
                        {
                            throw new BooleanException(Resources.CouldNotFindTheBodyForTheEntity, Resources.CouldNotFindTheBodyForTheEntityDebug);
                        }
                        break;
                }

                //Return the body
                return body;
            }
            catch (Exception exception)
            {
                throw new BooleanException(Resources.CouldNotFindTheBodyForTheEntity, Resources.CouldNotFindTheBodyForTheEntityDebug, exception);
            }
        }

        /// <summary>
        /// Copies the given body
        /// </summary>
        /// <param name="inputBody"></param>
        /// <returns></returns>
        private unsafe BODY_t CopyBody(BODY_t inputBody)
        {
            // ApplyBoolean passes every input through here, so the Boolean is applied to copies
            // rather than to the bodies the user picked.
            try
            {
                //Copy the body
                ENTITY_t copy = ENTITY_t.@null;
                ENTITY.copy(inputBody, &copy);
                return (BODY_t)copy;
            }
            catch (Exception exception)
            {
                throw new BooleanException(Resources.CouldNotCopyBody, Resources.CouldNotCopyBodyDebug, exception);
            }
        }

        /// <summary>
        /// Adds or removes a body from the selected bodies list based on which bodies are currently selected in the window
        /// </summary>
        /// <param name="selectedEntity"></param>
        public void SelectedEntity(ENTITY_t selectedEntity)
        {
            // Called for each pick. A second pick of a body already listed removes it, so the
            // lists act as toggles. The rule kept throughout is that a body is never both target
            // and tool: adding it to one list first removes it from the other.
            try
            {
                BODY_t body = (BODY_t)ENTITY_t.@null;
                
                // A face and an edge of the same body both resolve to that one body. The two
                // events that follow swap the window highlight from the picked sub-entity to its
                // whole body, and they are sent even when body is null.
                body = FindBody(selectedEntity);

                //Unselect the picked entity
                PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.UnselectEntity, new PluginEventArgument(selectedEntity)));
                //Send the body to the window manager
                PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.SelectEntity,
                new PluginEventArgument(new Pair<ENTITY_t, TRANSF_t>(body, TRANSF_t.@null), typeof(Pair<ENTITY_t, TRANSF_t>))));

                //Unless the user chose a body that isn't valid, add it to the list
                if (body == ENTITY_t.@null)
                {
                    // An unresolvable pick is reported through RaiseAndRecover, and on this path
                    // neither list is changed.
                    ExceptionManager.RaiseAndRecover(new BooleanException(Resources.CouldNotFindTheBodyForTheEntity, Resources.CouldNotFindTheBodyForTheEntityDebug));
                }
                //If we are currently selecting the target body
                else if (m_SelectingTargetBody)
                {
                    // In target mode, picking the current target again clears it. The list box
                    // holds the body's integer Value, so membership is tested on Value, not on the
                    // BODY_t.
                    if (targetBodyList.Items.Contains(body.Value))
                    {
                        targetBodyList.Items.Clear();
                        m_TargetBody = (BODY_t)ENTITY_t.@null;
                    }
                    else
                    {
                        // A body taken as target is first dropped from the tool side, from both
                        // the field list and the list box, so it cannot be target and tool at
                        // once.
                        if (m_ToolBodies.Contains(body))
                        {
                            toolBodyList.Items.Remove(body.Value);
                            m_ToolBodies.Remove(body);
                        }

                        // Only one target exists, so the list box is cleared before the new Value
                        // is added, and a new pick replaces the previous target.
                        m_TargetBody = body;
                        targetBodyList.Items.Clear();
                        targetBodyList.Items.Add(m_TargetBody.Value);
                    }
                }
                else
                {
                    //If the item is already in the list, just remove it
                    if (toolBodyList.Items.Contains(body.Value))
                    {
                        // In tool mode, a second pick of a listed tool toggles it off in both the
                        // field list and the list box.
                        m_ToolBodies.Remove(body);
                        toolBodyList.Items.Remove(body.Value);
                    }
                    else
                    {
                        //If the item is already selected for the target, unselect that
                        if (targetBodyList.Items.Contains(body.Value))
                        {
                            // Picking the current target while in tool mode moves it across: the
                            // target is cleared here and the body is added as a tool below.
                            targetBodyList.Items.Clear();
                            m_TargetBody = (BODY_t)ENTITY_t.@null;
                        }

                        // The list box and m_ToolBodies are appended together so that both hold
                        // the same bodies.
                        toolBodyList.Items.Add(body.Value);
                        m_ToolBodies.Add(body);
                    }
                }
            }
            catch (Exception exception)
            {
                throw new BooleanException(Resources.CouldNotSelectEntity, Resources.CouldNotSelectEntityDebug, exception);
            }
        }

        /// <summary>
        /// Resets the values of the control back to the default
        /// </summary>
        private void ResetAll()
        {
            // UnselectAllBodies must run first, while the fields still name the chosen bodies, so
            // the window highlights are cleared before those fields are emptied.
            try
            {
                UnselectAllBodies();

                m_TargetBody = (BODY_t)ENTITY_t.@null;
                targetBodyList.Items.Clear();

                m_ToolBodies.Clear();
                toolBodyList.Items.Clear();

                mergeImprintedCheck.Checked = false;
                selectiveMergeCheck.Checked = false;
                disjointCheck.Checked = false;
                generalCheck.Checked = false;

                // Index 0 is the first combo item, Unite.
                booleanOperationCombo.SelectedIndex = 0;

                // Returns the control to target select mode, so the highlighted list matches where
                // the next pick will go.
                listTargetBody_Click(null, null);
            }
            catch (Exception exception)
            {
                throw new BooleanException(Resources.CouldNotResetControl, Resources.CouldNotResetControlDebug, exception);
            }
        }

        /// <summary>
        /// Determines if the user input is valid then raises an exception and returns false if it isn't, or
        /// returns true if everything is fine
        /// </summary>
        private bool ValidateInputs()
        {
            //If there is no selected target body
            if (m_TargetBody == ENTITY_t.@null)
            {
                // A missing target is reported first. If both target and tools are missing, only
                // this message is raised, because the method returns at the first failure. The
                // caller then raises its own CouldNotValidateInputs report as well.
                ExceptionManager.RaiseAndRecover(new BooleanException(Resources.TargetBodyNotSelected, Resources.TargetBodyNotSelectedDebug));
                return false;
            }

            //If there are no selected tool bodies
            if (m_ToolBodies.Count == 0)
            {
                // At least one tool body is required, because the tool count later passed to
                // boolean_2 comes from this list.
                ExceptionManager.RaiseAndRecover(new BooleanException(Resources.ToolBodyNotSelected, Resources.ToolBodyNotSelectedDebug));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates a pmark for use later if we need to roll back in the case of an error
        /// </summary>
        /// <returns></returns>
        private unsafe PMARK_t MakePMark()
        {
            // Marks are made in the session's current partition. btnApply_Click stores the
            // returned mark in m_GuardPmark, and ApplyBoolean rolls back to it if the operation
            // fails.
            SelraliaSession session = new SelraliaSession();

            try
            {
                PMARK_t pmark = PMARK_t.@null;
                PMARK_t pmark1 = PMARK_t.@null;
                ERROR.code_t errorCode = ERROR.code_t.no_errors;
                PARTITION_t partition = PARTITION_t.@null;

                // A failure to read the current partition stops here, before any mark has been
                // made.
                errorCode = SESSION.ask_curr_partition(&partition);
                if (errorCode != ERROR.code_t.no_errors)
                {
                    throw new BooleanException(Resources.CouldNotGetCurrentPartition, Resources.CouldNotGetCurrentPartitionDebug);
                }

                errorCode = PARTITION.make_pmark(partition, &pmark1);
                if (errorCode != ERROR.code_t.no_errors)
                {
                    throw new BooleanException(Resources.CouldNotMakePMark, Resources.CouldNotMakePMarkDebug);
                }

                // This mark is the one returned and becomes the rollback point.
                errorCode = PARTITION.make_pmark(partition, &pmark);
                if (errorCode != ERROR.code_t.no_errors)
                {
                    throw new BooleanException(Resources.CouldNotMakePMark, Resources.CouldNotMakePMarkDebug);
                }

                return pmark;
            }
            catch (Exception exception)
            {
                throw new BooleanException(Resources.CouldNotMakePMark, Resources.CouldNotMakePMarkDebug, exception);
            }
        }

        /// <summary>
        /// Actually performs the Boolean operation
        /// </summary>
        /// <returns>The parts that were created</returns>
        private unsafe PART_t[] ApplyBoolean()
        {
            //Make sure this is always toggled back to false
            try
            {
                //Set general topology
                ERROR.code_t errorCode = ERROR.code_t.no_errors;
                // General topology is a session-wide setting taken from the check box. The finally
                // block always sets it back to false, so the option affects only this one
                // operation.
                errorCode = SESSION.set_general_topology((LOGICAL_t)generalCheck.Checked);
                if (errorCode != ERROR.code_t.no_errors)
                {
                    throw new BooleanException(Resources.CouldNotSetGeneralTopology, Resources.CouldNotSetGeneralTopologyDebug);
                }

                // The options struct is built with true, and then its function and the three merge
                // and disjoint flags are overwritten from the controls.
                BODY.boolean_o_t options = new BODY.boolean_o_t(true);

                string operationText = (string)booleanOperationCombo.SelectedItem;
                // Matching is on the lowercased item text, so Unite, Intersect and Subtract map to
                // their functions. Any other text, including a combo item added later without a
                // case here, falls back to UNITE.
                switch (operationText.ToLower())
                {
                    case "unite":
                        options.function = boolean_function_t.UNITE;
                        break;
                    case "intersect":
                        options.function = boolean_function_t.INTERSECT;
                        break;
                    case "subtract":
                        options.function = boolean_function_t.SUBTRACT;
                        break;
                    default:
                        options.function = boolean_function_t.UNITE;
                        break;
                }

                options.allow_disjoint = (LOGICAL_t)disjointCheck.Checked;
                options.selective_merge = (LOGICAL_t)selectiveMergeCheck.Checked;
                options.merge_imprinted = (LOGICAL_t)mergeImprintedCheck.Checked;

                // The tool array and the target both hold copies made by CopyBody, so the
                // operation works on duplicates of the picked bodies.
                BODY_t[] toolBodies = new BODY_t[m_ToolBodies.Count];
                for(int i = 0; i < m_ToolBodies.Count; i++)
                {
                    toolBodies[i] = CopyBody(m_ToolBodies[i]);
                }

                BODY_t target = (BODY_t)ENTITY_t.@null;
                target = CopyBody(m_TargetBody);

                TOPOL.track_r_t tracker = new TOPOL.track_r_t();
                boolean_r_t result = new boolean_r_t();
                // boolean_2 receives the copied target, the tool count and the copied tools, and
                // fills tracker and result; result.bodies and result.n_bodies give the bodies
                // produced.
                errorCode = BODY.boolean_2(target, m_ToolBodies.Count, toolBodies, &options, &tracker, &result);
                // Three outcomes count as failure: a non-zero error code, a result of nothing, or
                // a success that produced zero bodies. The rollback below runs in each of these
                // cases.
                if(errorCode != ERROR.code_t.no_errors || result.result == boolean_result_t.nothing || result.n_bodies == 0)
                {
                    bool consumed = false;

                    // consumed marks the last of those cases. For example, errorCode no_errors
                    // with a result other than nothing and n_bodies 0 gives consumed true and the
                    // TargetBodyConsumed message.
                    if(errorCode == ERROR.code_t.no_errors && result.result != boolean_result_t.nothing)
                    {
                        consumed = true;
                    }

                    // The tracker and result structures are freed only when the call returned
                    // no_errors.
                    if(errorCode == ERROR.code_t.no_errors)
                    {
                        TOPOL.track_r_f(&tracker);
                        UNCLASSED.boolean_r_f(&result);
                    }
                    PMARK.goto_o_t pmarkRestoreOptions = new PMARK.goto_o_t(true);
                    int deltaCount = 0;
                    int groupCount = 0;
                    int cleanCount = 0;

                    ENTITY_t* deltas;
                    ENTITY_t* groups;
                    int* clean;

                    PMARK.goto_o_v restoreOptions = new PMARK.goto_o_v(pmarkRestoreOptions);
                    // Rolling back to m_GuardPmark, the mark btnApply_Click made just before this
                    // call, returns the partition to its state before the copies were made. The
                    // goto hands back arrays of affected entities, which are released next.
                    ERROR.code_t errorCode1 = PMARK.goto_2(m_GuardPmark, &restoreOptions, &deltaCount, &deltas, &groupCount, &groups, &cleanCount, &clean);
                    if (errorCode1 != ERROR.code_t.no_errors)
                    {
                        throw new BooleanException(Resources.CouldNotRollBackToPMark, Resources.CouldNotRollBackToPMarkDebug);
                    }
                    // Each returned array is released with MEMORY.free only when its count is
                    // positive; a zero count leaves the pointer alone.
                    if (deltaCount > 0)
                    {
                        MEMORY.free((void*)deltas);
                    }
                    if (groupCount > 0)
                    {
                        MEMORY.free((void*)groups);
                    }
                    if (cleanCount > 0)
                    {
                        MEMORY.free((void*)clean);
                    }
                    // Either throw here is caught by the catch below and wrapped as
                    // CouldNotPerformBoolean, with the specific reason kept as its inner
                    // exception.
                    if (consumed)
                    {
                        throw new BooleanException(Resources.TargetBodyConsumed, Resources.TargetBodyConsumedDebug);
                    }
                    throw new BooleanException(Resources.CouldNotPerformBoolean, Resources.CouldNotPerformBooleanDebug);
                }

                // Each resulting body handle is cast to PART_t for the results window.
                PART_t[] newParts = new PART_t[result.n_bodies];
                for(int i = 0; i < result.n_bodies; i++)
                {
                    newParts[i] = (PART_t)result.bodies[i];
                }

                // The tracker and result are freed after the handles have been copied into
                // newParts, which holds only handle values.
                TOPOL.track_r_f(&tracker);
                UNCLASSED.boolean_r_f(&result);

                return newParts;
            }
            catch (Exception exception)
            {
                throw new BooleanException(Resources.CouldNotPerformBoolean, Resources.CouldNotPerformBooleanDebug, exception);
            }
            finally
            {
                //Toggle back general topology to off no matter what happens
                SESSION.set_general_topology(LOGICAL_t.@false);
            }
        }

        /// <summary>
        /// Function for updating the target and tool body list based on whether the bodies 
        /// have been deleted or are no longer available
        /// </summary>
        public unsafe void UpdateBodyLists()
        {
            // Asks the other plugins for their open parts and drops any target or tool body no
            // longer among them. When there are no answers at all, the whole control is reset
            // instead.
            try
            {
                PluginEventResult[] results = PluginManager.SendSynchronousEvent(new PluginEvent("GetOpenParts"));
                if (results != null && results.Length > 0)
                {
                    List<PART_t> openParts = new List<PART_t>();
                    for (int i = 0; i < results.Length; i++)
                    {
                        // Only answers whose result type is PART_t[] are used; answers of other
                        // types, or with a null result, are skipped.
                        if (results[i].ResultType == typeof(PART_t[]))
                        {
                            if (results[i].Result != null)
                            {
                                PART_t[] tempParts = (PART_t[])results[i].Result;

                                for (int j = 0; j < tempParts.Length; j++)
                                {
                                    PART_t* parts;
                                    int numParts = 0;
                                    CLASS_t partclass = CLASS_t.ENTITY;
                                    ENTITY.ask_class(tempParts[j], &partclass);
                                    // Assemblies are flattened into their parts, so a body inside
                                    // an assembly still counts as open. Other entries are added
                                    // directly. If ask_class fails, partclass stays ENTITY and the
                                    // entry is added as it is.
                                    if (partclass == CLASS_t.ASSEMBLY)
                                    {
                                        ASSEMBLY.ask_parts((ASSEMBLY_t)tempParts[j], &numParts, &parts);
                                        for (int k = 0; k < numParts; k++)
                                        {
                                            openParts.Add(parts[k]);
                                        }
                                    }
                                    else
                                    {
                                        openParts.Add(tempParts[j]);
                                    }
                                }
                            }
                        }
                    }

                    // Bodies are compared with the open parts by handle, cast to PART_t, and a
                    // target that is not found is cleared.
                    if (!openParts.Contains((PART_t)m_TargetBody))
                    {
                        m_TargetBody = (BODY_t)ENTITY_t.@null;
                        targetBodyList.Items.Clear();
                    }

                    // The loop walks backwards so that RemoveAt does not shift entries that are
                    // still to be checked.
                    for (int i = m_ToolBodies.Count - 1; i >= 0; i--)
                    {
                        if (!openParts.Contains((PART_t)m_ToolBodies[i]))
                        {
                            toolBodyList.Items.Remove(m_ToolBodies[i].Value);
                            m_ToolBodies.RemoveAt(i);
                        }
                    }
                }
                else
                {
                    // With no answers, no open parts are known, so everything is cleared through
                    // ResetAll.
                    ResetAll();
                }
            }
            catch (Exception exception)
            {
                throw new BooleanException(Resources.CouldNotUpdateBodyLists, Resources.CouldNotUpdateBodyListsDebug, exception);
            }
        }

        /// <summary>
        /// Sends an event to the window manager unselecting the target and tool bodies
        /// </summary>
        public void UnselectAllBodies()
        {
            // Sends one UnselectEntityFromAllWindows event for the target and one for each tool,
            // in list order. With no target, a null entity is still sent. The fields are not
            // changed here; ResetAll clears them afterwards.
            try
            {
                ENTITY_t toSend = ENTITY_t.@null;

                toSend = m_TargetBody;
                PluginManager.SendSynchronousEvent(new PluginEvent("UnselectEntityFromAllWindows", new PluginEventArgument(toSend)));

                for (int i = 0; i < m_ToolBodies.Count; i++)
                {
                    toSend = (ENTITY_t)m_ToolBodies[i];
                    PluginManager.SendSynchronousEvent(new PluginEvent("UnselectEntityFromAllWindows", new PluginEventArgument(toSend)));
                }
            }
            catch (Exception exception)
            {
                throw new BooleanException(Resources.CouldNotUnselectBodies, Resources.CouldNotUnselectBodiesDebug, exception);
            }
        }
        #endregion

        #region Handlers
        /// <summary>
        /// Removes tool bodies from the lists when 'delete' is pressed while focused on the given list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listToolBody_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Only the Delete key acts. The selected list item is an integer body Value.
                // Entries in m_ToolBodies with that Value are unselected in the windows and
                // removed, and then the item itself leaves the list box.
                if (e.KeyCode == Keys.Delete)
                {
                    for (int i = 0; i < m_ToolBodies.Count; i++)
                    {
                        if (m_ToolBodies[i].Value == (int)toolBodyList.SelectedItem)
                        {
                            ENTITY_t toRemove = ENTITY_t.@null;
                            toRemove = (ENTITY_t)m_ToolBodies[i];

                            //Send to the window manager
                            PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.UnselectEntity, new PluginEventArgument(toRemove)));
                            m_ToolBodies.RemoveAt(i);
                        }
                    }
                    toolBodyList.Items.Remove(toolBodyList.SelectedItem);
                }
            }
            catch (Exception exception)
            {
                // Errors are caught and reported through RaiseAndRecover rather than leaving this
                // UI event handler.
                ExceptionManager.RaiseAndRecover(new BooleanException(Resources.CouldNotDeleteToolBody, Resources.CouldNotDeleteToolBodyDebug, exception));
            }
        }

        /// <summary>
        /// Removes the target body from the list when 'delete' is pressed while focused on the given list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listTargetBody_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Delete unselects the current target in the windows, clears the field and removes
                // the selected list item. The event is sent even when no target is set.
                if (e.KeyCode == Keys.Delete)
                {
                    ENTITY_t toRemove = ENTITY_t.@null;
                    toRemove = (ENTITY_t)m_TargetBody;

                    //Send to the window manager
                    PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.UnselectEntity, new PluginEventArgument(toRemove)));
                    m_TargetBody = (BODY_t)ENTITY_t.@null;
                    targetBodyList.Items.Remove(targetBodyList.SelectedItem);
                }
            }
            catch (Exception exception)
            {
                ExceptionManager.RaiseAndRecover(new BooleanException(Resources.CouldNotDeleteTargetBody, Resources.CouldNotDeleteTargetBodyDebug, exception));
            }
        }

        /// <summary>
        /// Event handler for when the reset button is pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReset_Click(object sender, EventArgs e)
        {
            try
            {
                // ResetAll throws on failure, so the handler catches the exception and reports it
                // instead.
                ResetAll();
            }
            catch (Exception exception)
            {
                ExceptionManager.RaiseAndRecover(new BooleanException(Resources.CouldNotResetControl, Resources.CouldNotResetControlDebug, exception));
            }
        }

        /// <summary>
        /// Displays the user guide when the user guide link is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkUserGuide_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The guide is shown modally, and the handler returns when the user closes it.
            UserGuide userGuide = new UserGuide();
            userGuide.ShowDialog();
        }

        /// <summary>
        /// Applies the boolean operation based on the given input data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                // ValidateInputs has already raised the specific reason, so this adds the general
                // report and returns before the wait cursor is set or a mark is made. The finally
                // block still sets the arrow cursor.
                if (!ValidateInputs())
                {
                    ExceptionManager.RaiseAndRecover(new BooleanException(Resources.CouldNotValidateInputs, Resources.CouldNotValidateInputsDebug));
                    return;
                }

                PluginManager.SendSynchronousEvent(new PluginEvent("SetApplicationCursor", new PluginEventArgument(Cursors.WaitCursor)));
                // The guard mark must be made before ApplyBoolean, which rolls back to it on
                // failure. It is also passed to the Results dialog below.
                m_GuardPmark = MakePMark();

                PART_t[] results = ApplyBoolean();

                // The result parts open in a new window titled Results, with null for the entity
                // array. An empty answer list means no plugin opened the window, and that case
                // throws.
                PluginEventResult[] windowCreationResults = PluginManager.SendSynchronousEvent(
                new PluginEvent(StandardPluginEvents.CreateNewSelraliaWindow, new PluginEventArgument(new Triple<PART_t[], ENTITY_t[], string>
                (results, null, "Results"))));

                //If the window didn't open throw an exception
                if (windowCreationResults.Length == 0)
                {
                    throw new BooleanException(Resources.CouldNotDisplayPartInNewWindow, Resources.CouldNotDisplayPartInNewWindowDebug);
                }

                //Open the results window
                Results results1 = new Results(results, m_GuardPmark);
                // Results receives the new parts and the guard mark. The dialog is modal, so the
                // click handler finishes only after it closes.
                results1.ShowDialog();
            }
            catch(Exception exception)
            {
                // Every failure after validation is reported here rather than rethrown, and the
                // finally block then restores the arrow cursor.
                ExceptionManager.RaiseAndRecover(new BooleanException(Resources.CouldNotPerformBoolean, Resources.CouldNotPerformBooleanDebug, exception));
                return;
            }
            finally
            {
                PluginManager.SendSynchronousEvent(new PluginEvent("SetApplicationCursor", new PluginEventArgument(Cursors.Arrow)));
            }
        }

        /// <summary>
        /// 'Refreshes' the control when it is hidden or shown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BooleanCtrl_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding unregisters the control from its owning registration by passing null. Showing
            // registers it again and returns to target select mode.
            if (Visible == false)
            {
                //Reset the window manager's current control handle
                m_OwningPluginRegistration.SetBooleanControlObject(null);
            }
            else
            {
                m_OwningPluginRegistration.SetBooleanControlObject(this);
                //Initialize the target select mode
                listTargetBody_Click(null, null);
            }
        }

        /// <summary>
        /// Toggles between the diffrent modes when the given lists are clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listTargetBody_Click(object sender, EventArgs e)
        {
            // The blue highlight shows which list receives the next pick, and
            // m_SelectingTargetBody is the flag SelectedEntity reads. sender and e are not used,
            // which lets the constructor, ResetAll and the visibility handler call this with
            // nulls.
            targetBodyList.BackColor = Color.LightSkyBlue;
            toolBodyList.BackColor = Color.AliceBlue;
            m_SelectingTargetBody = true;
        }
        private void listToolBody_Click(object sender, EventArgs e)
        {
            // In tool mode the highlight moves to the tool list, and SelectedEntity files picks
            // into m_ToolBodies.
            toolBodyList.BackColor = Color.LightSkyBlue;
            targetBodyList.BackColor = Color.AliceBlue;
            m_SelectingTargetBody = false;
        }
        #endregion

        #region Component Designer Code

        #region Variables
        /// <summary>
        /// keep a reference to the parent object (PluginRegistration)
        /// </summary>
        private PluginRegistration m_OwningPluginRegistration;
        private SelraliaSession m_SelraliaSession = new SelraliaSession();
        /// <summary>
        /// Null means no target is chosen; the target list box holds at most this body's Value.
        /// </summary>
        private BODY_t m_TargetBody = (BODY_t)ENTITY_t.@null;
        /// <summary>
        /// Kept in step with toolBodyList: each BODY_t here matches an integer Value there.
        /// </summary>
        private List<BODY_t> m_ToolBodies = new List<BODY_t>();
        /// <summary>
        /// Set by btnApply_Click before each operation and read by ApplyBoolean when it rolls back.
        /// </summary>
        private PMARK_t m_GuardPmark = PMARK_t.@null;
        /// <summary>
        /// True routes picks to the target and false to the tools; the control starts in target
        /// mode.
        /// </summary>
        private bool m_SelectingTargetBody = true;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel booleanGradientPanel;
        private Button resetButton;
        private Button applyButton;
        private CheckBox disjointCheck;
        private CheckBox generalCheck;
        private CheckBox selectiveMergeCheck;
        private CheckBox mergeImprintedCheck;
        private Label lblBooleanOpeartion;
        private ComboBox booleanOperationCombo;
        private Label targetBodyLabel;
        /// <summary>
        /// Holds integer body Values rather than BODY_t handles, so lookups in this list compare
        /// Value.
        /// </summary>
        private ListBox targetBodyList;
        private ListBox toolBodyList;
        private LinkLabel userGuideLink;
        private GradientLabel analysisTitleLabel;
        private Label toolBodiesLabel;
        #endregion

        /// <summary>
        /// Function for releasing memory
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer-owned components are disposed only when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializer function
        /// </summary>
        private void InitializeComponent()
        {
            this.analysisTitleLabel = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Miscellaneous.GradientLabel();
            this.booleanGradientPanel = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel();
            this.toolBodyList = new System.Windows.Forms.ListBox();
            this.toolBodiesLabel = new System.Windows.Forms.Label();
            this.targetBodyLabel = new System.Windows.Forms.Label();
            this.userGuideLink = new System.Windows.Forms.LinkLabel();
            this.targetBodyList = new System.Windows.Forms.ListBox();
            this.resetButton = new System.Windows.Forms.Button();
            this.applyButton = new System.Windows.Forms.Button();
            this.disjointCheck = new System.Windows.Forms.CheckBox();
            this.generalCheck = new System.Windows.Forms.CheckBox();
            this.selectiveMergeCheck = new System.Windows.Forms.CheckBox();
            this.mergeImprintedCheck = new System.Windows.Forms.CheckBox();
            this.lblBooleanOpeartion = new System.Windows.Forms.Label();
            this.booleanOperationCombo = new System.Windows.Forms.ComboBox();
            this.booleanGradientPanel.SuspendLayout();
            this.SuspendLayout();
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
            this.analysisTitleLabel.Location = new System.Drawing.Point(-2, 7);
            this.analysisTitleLabel.Name = "analysisTitleLabel";
            this.analysisTitleLabel.RadialCentre = new System.Drawing.Point(0, 0);
            this.analysisTitleLabel.RoundedCorners = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.Corner[] {
        PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.Corner.TopLeft,
        PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.Corner.TopRight};
            this.analysisTitleLabel.Size = new System.Drawing.Size(225, 22);
            this.analysisTitleLabel.TabIndex = 82;
            this.analysisTitleLabel.Text = "Boolean";
            this.analysisTitleLabel.UseRoundedCorners = true;
            // 
            // booleanGradientPanel
            // 
            this.booleanGradientPanel.Angle = 90F;
            this.booleanGradientPanel.BackColor = System.Drawing.Color.White;
            this.booleanGradientPanel.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.booleanGradientPanel.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(208)))), ((int)(((byte)(241)))));
            this.booleanGradientPanel.Controls.Add(this.toolBodyList);
            this.booleanGradientPanel.Controls.Add(this.toolBodiesLabel);
            this.booleanGradientPanel.Controls.Add(this.targetBodyLabel);
            this.booleanGradientPanel.Controls.Add(this.userGuideLink);
            this.booleanGradientPanel.Controls.Add(this.targetBodyList);
            this.booleanGradientPanel.Controls.Add(this.resetButton);
            this.booleanGradientPanel.Controls.Add(this.applyButton);
            this.booleanGradientPanel.Controls.Add(this.disjointCheck);
            this.booleanGradientPanel.Controls.Add(this.generalCheck);
            this.booleanGradientPanel.Controls.Add(this.selectiveMergeCheck);
            this.booleanGradientPanel.Controls.Add(this.mergeImprintedCheck);
            this.booleanGradientPanel.Controls.Add(this.lblBooleanOpeartion);
            this.booleanGradientPanel.Controls.Add(this.booleanOperationCombo);
            this.booleanGradientPanel.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Linear;
            this.booleanGradientPanel.Location = new System.Drawing.Point(0, 26);
            this.booleanGradientPanel.Name = "booleanGradientPanel";
            this.booleanGradientPanel.RadialCentre = new System.Drawing.Point(0, 0);
            this.booleanGradientPanel.Size = new System.Drawing.Size(222, 398);
            this.booleanGradientPanel.TabIndex = 2;
            // 
            // toolBodyList
            // 
            this.toolBodyList.BackColor = System.Drawing.Color.AliceBlue;
            this.toolBodyList.FormattingEnabled = true;
            this.toolBodyList.Location = new System.Drawing.Point(9, 89);
            this.toolBodyList.Name = "toolBodyList";
            this.toolBodyList.Size = new System.Drawing.Size(206, 69);
            this.toolBodyList.TabIndex = 78;
            this.toolBodyList.Click += new System.EventHandler(this.listToolBody_Click);
            this.toolBodyList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listToolBody_KeyDown);
            // 
            // toolBodiesLabel
            // 
            this.toolBodiesLabel.AutoSize = true;
            this.toolBodiesLabel.BackColor = System.Drawing.Color.Transparent;
            this.toolBodiesLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.toolBodiesLabel.Location = new System.Drawing.Point(11, 73);
            this.toolBodiesLabel.Name = "toolBodiesLabel";
            this.toolBodiesLabel.Size = new System.Drawing.Size(63, 13);
            this.toolBodiesLabel.TabIndex = 81;
            this.toolBodiesLabel.Text = "Tool Bodies";
            // 
            // targetBodyLabel
            // 
            this.targetBodyLabel.AutoSize = true;
            this.targetBodyLabel.BackColor = System.Drawing.Color.Transparent;
            this.targetBodyLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.targetBodyLabel.Location = new System.Drawing.Point(11, 10);
            this.targetBodyLabel.Name = "targetBodyLabel";
            this.targetBodyLabel.Size = new System.Drawing.Size(65, 13);
            this.targetBodyLabel.TabIndex = 66;
            this.targetBodyLabel.Text = "Target Body";
            // 
            // userGuideLink
            // 
            this.userGuideLink.AutoSize = true;
            this.userGuideLink.BackColor = System.Drawing.Color.Transparent;
            this.userGuideLink.ForeColor = System.Drawing.SystemColors.ControlText;
            this.userGuideLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.userGuideLink.Location = new System.Drawing.Point(8, 331);
            this.userGuideLink.Name = "userGuideLink";
            this.userGuideLink.Size = new System.Drawing.Size(86, 13);
            this.userGuideLink.TabIndex = 80;
            this.userGuideLink.TabStop = true;
            this.userGuideLink.Text = "View User Guide";
            this.userGuideLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkUserGuide_LinkClicked);
            // 
            // targetBodyList
            // 
            this.targetBodyList.BackColor = System.Drawing.Color.AliceBlue;
            this.targetBodyList.FormattingEnabled = true;
            this.targetBodyList.Location = new System.Drawing.Point(9, 26);
            this.targetBodyList.Name = "targetBodyList";
            this.targetBodyList.Size = new System.Drawing.Size(206, 30);
            this.targetBodyList.TabIndex = 63;
            this.targetBodyList.Click += new System.EventHandler(this.listTargetBody_Click);
            this.targetBodyList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listTargetBody_KeyDown);
            // 
            // resetButton
            // 
            this.resetButton.Location = new System.Drawing.Point(114, 366);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(75, 23);
            this.resetButton.TabIndex = 75;
            this.resetButton.Text = "Reset";
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // applyButton
            // 
            this.applyButton.Location = new System.Drawing.Point(21, 366);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(75, 23);
            this.applyButton.TabIndex = 74;
            this.applyButton.Text = "Apply";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // disjointCheck
            // 
            this.disjointCheck.AutoSize = true;
            this.disjointCheck.BackColor = System.Drawing.Color.Transparent;
            this.disjointCheck.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.disjointCheck.Location = new System.Drawing.Point(9, 256);
            this.disjointCheck.Name = "disjointCheck";
            this.disjointCheck.Size = new System.Drawing.Size(88, 17);
            this.disjointCheck.TabIndex = 71;
            this.disjointCheck.Text = "Allow Disjoint";
            this.disjointCheck.UseVisualStyleBackColor = false;
            // 
            // generalCheck
            // 
            this.generalCheck.AutoSize = true;
            this.generalCheck.BackColor = System.Drawing.Color.Transparent;
            this.generalCheck.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.generalCheck.Location = new System.Drawing.Point(9, 279);
            this.generalCheck.Name = "generalCheck";
            this.generalCheck.Size = new System.Drawing.Size(180, 17);
            this.generalCheck.TabIndex = 70;
            this.generalCheck.Text = "Allow Creation of General Bodies";
            this.generalCheck.UseVisualStyleBackColor = false;
            // 
            // selectiveMergeCheck
            // 
            this.selectiveMergeCheck.AutoSize = true;
            this.selectiveMergeCheck.BackColor = System.Drawing.Color.Transparent;
            this.selectiveMergeCheck.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.selectiveMergeCheck.Location = new System.Drawing.Point(9, 233);
            this.selectiveMergeCheck.Name = "selectiveMergeCheck";
            this.selectiveMergeCheck.Size = new System.Drawing.Size(103, 17);
            this.selectiveMergeCheck.TabIndex = 69;
            this.selectiveMergeCheck.Text = "Selective Merge";
            this.selectiveMergeCheck.UseVisualStyleBackColor = false;
            // 
            // mergeImprintedCheck
            // 
            this.mergeImprintedCheck.AutoSize = true;
            this.mergeImprintedCheck.BackColor = System.Drawing.Color.Transparent;
            this.mergeImprintedCheck.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.mergeImprintedCheck.Location = new System.Drawing.Point(9, 210);
            this.mergeImprintedCheck.Name = "mergeImprintedCheck";
            this.mergeImprintedCheck.Size = new System.Drawing.Size(102, 17);
            this.mergeImprintedCheck.TabIndex = 68;
            this.mergeImprintedCheck.Text = "Merge Imprinted";
            this.mergeImprintedCheck.UseVisualStyleBackColor = false;
            // 
            // lblBooleanOpeartion
            // 
            this.lblBooleanOpeartion.AutoSize = true;
            this.lblBooleanOpeartion.BackColor = System.Drawing.Color.Transparent;
            this.lblBooleanOpeartion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.lblBooleanOpeartion.Location = new System.Drawing.Point(6, 180);
            this.lblBooleanOpeartion.Name = "lblBooleanOpeartion";
            this.lblBooleanOpeartion.Size = new System.Drawing.Size(95, 13);
            this.lblBooleanOpeartion.TabIndex = 65;
            this.lblBooleanOpeartion.Text = "Boolean Operation";
            // 
            // booleanOperationCombo
            // 
            this.booleanOperationCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.booleanOperationCombo.FormattingEnabled = true;
            this.booleanOperationCombo.Items.AddRange(new object[] {
            "Unite",
            "Intersect",
            "Subtract"});
            this.booleanOperationCombo.Location = new System.Drawing.Point(104, 177);
            this.booleanOperationCombo.Name = "booleanOperationCombo";
            this.booleanOperationCombo.Size = new System.Drawing.Size(105, 21);
            this.booleanOperationCombo.TabIndex = 64;
            // 
            // BooleanCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.analysisTitleLabel);
            this.Controls.Add(this.booleanGradientPanel);
            this.Name = "BooleanCtrl";
            this.Size = new System.Drawing.Size(223, 425);
            this.VisibleChanged += new System.EventHandler(this.BooleanCtrl_VisibleChanged);
            this.booleanGradientPanel.ResumeLayout(false);
            this.booleanGradientPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
