/*
 * Checks a set of modeller parts for faults and shows the results in this window. Check first
 * flattens each assembly into bodies paired with their transforms and keeps plain bodies with a
 * null transform. It then runs BODY.check on every body, adds one BodyCheckItem per fault to the
 * flow panel and writes a summary into the label. When highlighting is on, it also sends plugin
 * events that mark fault positions and select the faulty entities. The constructor reads the
 * "DoNotRender" workshop setting to choose the starting highlight mode, and HighlightFaults can
 * change it before Check is called.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security;
using PelvaNex.Selralia.PK_;
using PelvaNex.Selralia.PK_.Unsafe;
using PelvaNex.Selralia.Framework;
using PelvaNex.Selralia.Framework.Plugins;
using PelvaNex.Selralia.Framework.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections;
using PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession;
using PelvaNex.Selralia.Workshop.Analyse.Exceptions;
using PelvaNex.Selralia.Workshop.Analyse.Properties;

namespace PelvaNex.Selralia.Workshop.Analyse
{
    //The body check window.
    public partial class BodyCheck : Form
    {
        /// <summary>
        /// Check reads this once for each body. The constructor clears it when the "DoNotRender"
        /// setting is true, and the HighlightFaults property can set it either way afterwards.
        /// </summary>
        protected bool m_HighlightFaults = true; //Selralia faults will be highlighted in the graphics window.

        //Constructor.
        public BodyCheck()
        {
            //Initialise UI.
            InitializeComponent();

            //Resize the background panel.
            backgroundGradientPanel.Left = 0;
            // The panel is sized to the form's outer Width and Height, which are fixed at 438x432
            // by the minimum and maximum sizes. That is larger than the 430x398 client area, so
            // the gradient covers all of it.
            backgroundGradientPanel.Top = 0;
            backgroundGradientPanel.Width = Width;
            backgroundGradientPanel.Height = Height;

            //Determine whether Selralia faults should be highlighted in the graphics window.
            PluginEventResult[] lResults = PelvaNex.Selralia.Framework.PluginManager.SendSynchronousEvent(
                new PluginEvent("GetWorkshopSetting", new PluginEventArgument("DoNotRender", typeof(string))));
            // If no plugin answers the event, lResults is empty and highlighting stays on.
            bool lDoNotRender = false;
            if (lResults.Length != 0)
            {
                // Only the first plugin's reply is used, and it is read as a boolean through
                // Convert.ToBoolean.
                lDoNotRender = Convert.ToBoolean(lResults[0].Result);
                if (lDoNotRender == true)
                {
                    m_HighlightFaults = false;
                }
            }
        }

        //Checks the body for errors, outputting the errors to the form.
        public unsafe void Check(PART_t[] parts)
        {
            SelraliaSession lSession = new SelraliaSession();

            // Any AnalyseException thrown for a failed modeller call ends up in the outer catch.
            // The check then stops partway, and the items already added stay in the panel.
            try
            {
                //Set error code.
                unsafe
                {
                    // The same code variable receives the result of every modeller call below.
                    ERROR.code_t errorCode = ERROR.code_t.PK_no_errors;

                    //Setup part list.
                    if (parts == null || parts.Length == 0)
                    {
                        // For null or empty input, one default BodyCheckItem (the same kind used
                        // as the success message) is added. The panel is not cleared and the
                        // summary label keeps its designer text.
                        faultsFlowLayoutPanel.Controls.Add(new BodyCheckItem());
                    }
                    else
                    {
                        // lParts and lTransfForPart are parallel lists, so index i in one always
                        // matches index i in the other. This holds because every Add to one list
                        // is paired with an Add to the other.
                        List<BODY_t> lParts = new List<BODY_t>(); //List of parts to check.
                        List<TRANSF_t> lTransfForPart = new List<TRANSF_t>(); //List of transforms corresponding entries in the parts list.
                        // Entries whose class is neither ASSEMBLY nor BODY add nothing to either
                        // list and are skipped without a message.
                        for (int level = 0; level < parts.Length; level++)
                        {

                            //Get object storing class of the entity.
                            CLASS_t lClass = CLASS_t.POINT;
                            {
                                errorCode = ENTITY.ask_class((ENTITY_t)parts[level], &lClass);
                                if (errorCode != ERROR.code_t.PK_no_errors)
                                {
                                    throw new AnalyseException("",
                                        Properties.Resource.CouldNotGetCheckEntityClassDebug);
                                }
                            }

                            //Deal with assemblies.
                            if (lClass == CLASS_t.ASSEMBLY)
                            {
                                //Level the assembly into a single list of parts with transformations.
                                ASSEMBLY_t lAssembly = (ASSEMBLY_t)ENTITY_t.@null;
                                {
                                    // make_level_assembly returns a new flat assembly entity. Its
                                    // parts and transforms are copied out below and then the
                                    // entity is deleted.
                                    errorCode = ASSEMBLY.make_level_assembly((ASSEMBLY_t)parts[level],
                                        &lAssembly);
                                    if (errorCode != ERROR.code_t.PK_no_errors)
                                    {
                                        throw new AnalyseException("",
                                            Properties.Resource.CouldNotLevelCheckAssemblyDebug);
                                    }
                                }

                                //Copy the parts from the assembly into the list of parts.
                                int partCount = 0;
                                PART_t* lPartPointer;
                                TRANSF_t* lTransfPointer;
                                {
                                    // ask_parts_transfs returns a count and two arrays allocated
                                    // by the modeller, one element per part in each.
                                    errorCode = ASSEMBLY.ask_parts_transfs(lAssembly, &partCount, &lPartPointer,
                                        &lTransfPointer);
                                    if (errorCode != ERROR.code_t.PK_no_errors)
                                    {
                                        throw new AnalyseException("",
                                            Properties.Resource.CouldNotGetPartsFromCheckAssemblyDebug);
                                    }
                                }

                                //Add the parts to the list.
                                int i;
                                for (i = 0; i < partCount; i++)
                                {
                                    // The values are copied into managed lists so the modeller
                                    // arrays can be freed right after this loop.
                                    lParts.Add((BODY_t)lPartPointer[i]);
                                    lTransfForPart.Add(lTransfPointer[i]);
                                }

                                //Free pointers.
                                if (partCount > 0)
                                {
                                    // Both arrays are freed only when partCount is above zero.
                                    errorCode = MEMORY.free(lPartPointer);
                                    errorCode = MEMORY.free(lTransfPointer);
                                }

                                //Delete the copy.
                                ENTITY_t[] lToDelete = new ENTITY_t[] { (ENTITY_t)lAssembly };
                                // The array is pinned so its address can be passed to
                                // ENTITY.delete with a count of 1.
                                fixed (ENTITY_t* lToDeletePointer = lToDelete)
                                {
                                    errorCode = ENTITY.delete(1, lToDeletePointer);
                                }

                            }
                            else if (lClass == CLASS_t.BODY) //Deal with parts.
                            {
                                lParts.Add((BODY_t)parts[level]); //Add the part to the list to be checked.
                                // A body given directly has a null transform, so its trip points
                                // are sent without any placement transform.
                                lTransfForPart.Add((TRANSF_t)ENTITY_t.@null);
                            }
                        }


                        //Remove any current controls from the fault list.
                        faultsFlowLayoutPanel.Controls.Clear();

                        //Check the parts.
                        int lInvalidPartCount = 0;
                        {
                            // This sums the faults of all bodies, while lInvalidPartCount counts
                            // the bodies that have at least one fault.
                            int lTotalFaultCount = 0;

                            for (int i = 0; i < lParts.Count; i++)
                            {
                                //Perform the check.
                                BODY.check_o_t option = new BODY.check_o_t(true);
                                // The options ask for both the faults and the orthogonal checks,
                                // and extra_faults enables every extra fault type.
                                option.returns = check_returns_t.PK_BODY_check_returns_faults_and_orthogonal;
                                option.extra_faults = PelvaNex.Selralia.PK_.Unsafe.BODY.check_extra_faults_all;
                                int lReturnCount = 0;
                                check_fault_t* lReturns;
                                {
                                    errorCode =
                                        PelvaNex.Selralia.PK_.Unsafe.BODY.check(lParts[i], &option, &lReturnCount, &lReturns);
                                    if (errorCode != ERROR.code_t.PK_no_errors)
                                    {
                                        throw new AnalyseException("",
                                            Properties.Resource.CouldNotCheckPartsDebug);
                                        
                                    }
                                }

                                //Add the number of faults to the count.
                                lTotalFaultCount += lReturnCount;

                                //Add each fault to the user interface.
                                for (int faultCount = 0; faultCount < lReturnCount; faultCount++)
                                {
                                    // Items are added in body order and then in the order the
                                    // faults were returned.
                                    faultsFlowLayoutPanel.Controls.Add(new BodyCheckItem(lReturns[faultCount]));
                                }

                                //If selected, pass the faults to the highlighter plugin.
                                if (m_HighlightFaults == true)
                                {
                                    //Get the list of trip point positions.
                                    List<Pair<VECTOR_t, TRANSF_t>> lTripPoints = new List<Pair<VECTOR_t, TRANSF_t>>();

                                    //Clear the current trip point displays.
                                    if (i == 0)
                                        PluginManager.SendSynchronousEvent(new PluginEvent(
                                            "ClearIndicatorPoints", new PluginEventArgument()));

                                    // Only the ten fault states listed here produce a trip point;
                                    // all other faults still appear in the list. Clearing the old
                                    // indicators happens only for the first body, so the points
                                    // from every body in this run build up together.
                                    for (int faultCount = 0; faultCount < lReturnCount; faultCount++)
                                    {
                                        if (lReturns[faultCount].state == check_fault_bits_t.PK_CHECK_fault_self_int_1 ||
                                            lReturns[faultCount].state == check_fault_bits_t.PK_CHECK_fault_self_int_2 ||
                                            lReturns[faultCount].state == check_fault_bits_t.PK_CHECK_fault_corrupt_data_2 ||
                                            lReturns[faultCount].state == check_fault_bits_t.PK_CHECK_fault_on_corrupt_data ||
                                            lReturns[faultCount].state == check_fault_bits_t.PK_CHECK_fault_self_int ||
                                            lReturns[faultCount].state == check_fault_bits_t.PK_CHECK_fault_data_no_domain ||
                                            lReturns[faultCount].state == check_fault_bits_t.PK_CHECK_fault_corrupt_data_1 ||
                                            lReturns[faultCount].state == check_fault_bits_t.PK_CHECK_fault_embedded_geom_bad_2 ||
                                            lReturns[faultCount].state == check_fault_bits_t.PK_CHECK_fault_embedded_geom_bad_1 ||
                                            lReturns[faultCount].state == check_fault_bits_t.PK_CHECK_fault_orth_non_manifold)
                                        {
                                            // Each fault position is paired with its body's
                                            // transform from the parallel list, which is null for
                                            // bodies given directly.
                                            lTripPoints.Add(new Pair<VECTOR_t, TRANSF_t>(
                                                lReturns[faultCount].position, lTransfForPart[i]));
                                        }
                                    }
                                    //Pass the list to the plugin.
                                    PluginManager.SendSynchronousEvent(new PluginEvent(
                                        "MakeIndicatorPoints", new PluginEventArgument(lTripPoints.ToArray())));

                                    // Each fault has its own try, so a selection that fails raises
                                    // a recoverable error and the remaining faults are still
                                    // processed.
                                    for (int faultCount = 0; faultCount < lReturnCount; faultCount++)
                                    {
                                        try
                                        {
                                            //Select the first entity if present.
                                            if (lReturns[faultCount].entity_1 != ENTITY_t.@null)
                                            {
                                                // The selection always passes a null transform,
                                                // whatever transform the body has.
                                                PluginManager.SendSynchronousEvent(new PluginEvent(
                                                   "SelectEntitiesWithNoSelectionCheck",
                                                   new PluginEventArgument(new Pair<ENTITY_t, TRANSF_t>(lReturns[faultCount].entity_1,
                                                   (TRANSF_t)ENTITY_t.@null))));
                                            }

                                            //Select the second entity if present.
                                            if (lReturns[faultCount].entity_2 != ENTITY_t.@null)
                                            {
                                                PluginManager.SendSynchronousEvent(new PluginEvent(
                                                   "SelectEntitiesWithNoSelectionCheck",
                                                   new PluginEventArgument(new Pair<ENTITY_t, TRANSF_t>(lReturns[faultCount].entity_2,
                                                   (TRANSF_t)ENTITY_t.@null))));
                                            }
                                        }
                                        catch (Exception exception)
                                        {
                                            ExceptionManager.RaiseAndRecover(
                                                new AnalyseException(Properties.Resource.CouldNotHighlightAllInvalidities,
                                                Properties.Resource.CouldNotHighlightAllInvaliditiesDebug,
                                                exception));
                                        }
                                    }
                                }

                                //Count if it's an invalid body.
                                if (lReturnCount > 0)
                                {
                                    // A body counts as invalid if it has at least one fault.
                                    ++lInvalidPartCount;

                                    //Free memory.
                                    errorCode = MEMORY.free(lReturns);
                                    // If freeing the memory fails, an exception is thrown and the
                                    // remaining bodies are not checked.
                                    if (errorCode != ERROR.code_t.PK_no_errors)
                                    {
                                        throw new AnalyseException("",
                                            Properties.Resource.CouldNotFreeCheckMemoryDebug);
                                        
                                    }
                                }
                            }


                            //If everything checks out fine, add a success message.
                            if (lInvalidPartCount == 0)
                            {
                                // When no body has faults, the default item is the only entry and
                                // acts as the success message.
                                faultsFlowLayoutPanel.Controls.Add(new BodyCheckItem());
                            }

                            // For example, three bodies where one has 4 faults gives "1/3 bodies
                            // are invalid. (Total: 4 faults)".
                            checkSummaryLbl.Text = lInvalidPartCount.ToString() + "/" + lParts.Count.ToString() +
                                " bodies are invalid. (Total: " + lTotalFaultCount.ToString() + " faults)";
                        }
                    }
                }

                //Resize the fault items so that they are the full width of the form.
                for (int j = 0; j < faultsFlowLayoutPanel.Controls.Count; j++)
                {
                    // The width subtracted is larger when the vertical scroll bar is showing, to
                    // leave room for it. With the 406-pixel panel, items become 380 wide with the
                    // scroll bar and 398 without it.
                    if (faultsFlowLayoutPanel.VerticalScroll.Visible)
                    {
                        faultsFlowLayoutPanel.Controls[j].Width = faultsFlowLayoutPanel.Width - 26;
                    }
                    else
                    {
                        faultsFlowLayoutPanel.Controls[j].Width = faultsFlowLayoutPanel.Width - 8;
                    }
                }
            }
            catch (Exception exception)
            {
                // The error is reported through RaiseAndRecover with a message for the user and a
                // debug message. The form stays open and shows whatever was added before the
                // failure.
                ExceptionManager.RaiseAndRecover(
                    new AnalyseException(Properties.Resource.CouldNotCheckParts,
                    Properties.Resource.CouldNotCheckPartsDebug,
                    exception));
            }
        }

        //Indicates whether to highlight the body faults in the graphics window or not.
        public bool HighlightFaults
        {
            // Check reads the value when it runs, so changing it afterwards does not alter results
            // that are already shown.
            get
            {
                return m_HighlightFaults;
            }
            set
            {
                m_HighlightFaults = value;
            }
        }

        //Ok button listener.
        private void OKBtn_Click(object sender, EventArgs e)
        {
            // The button also has DialogResult OK, so a modal caller sees OK when the form closes.
            Close();
        }
    }
}
