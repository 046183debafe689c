using System;
using System.Windows.Forms;

using PelvaNex.Selralia.Framework;
using PelvaNex.Selralia.Framework.CommonLibraries;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers;
using PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections;

using PelvaNex.Selralia.Framework.Exceptions;

using PelvaNex.Selralia.Framework.Plugins;

using PelvaNex.Selralia.PK_.Unsafe;

using PelvaNex.Selralia.Workshop.BodyCreation.Exceptions;
using PelvaNex.Selralia.Workshop.BodyCreation.Properties;

namespace PelvaNex.Selralia.Workshop.BodyCreation
{
    /// <summary>
    /// Main form of the CreateBody Workshop Plugin.  This Form contains the User Interface components which allow users to create box or sphere solid bodies in the Current Partition
    /// </summary>
    public partial class CreateBody : Form
    {
        /// <summary>
        /// Holds the body from the most recent click. It is null until the first successful
        /// creation.
        /// </summary>
        private BODY_t m_NewBody = (BODY_t)ENTITY_t.@null;
        private PART_t[] m_BodyArray = new PART_t[1];
        /// <summary>
        /// Set from the "InExistingWindow" event on each successful click. It decides between
        /// adding to the active display and opening a new one.
        /// </summary>
        private bool m_ExistingWindow = false;
        /// <summary>
        /// Holds the rollback mark for the current partition, or null when none is held. The click
        /// handler and FormClosed rely on this null test.
        /// </summary>
        private PMARK_t m_PMark = PMARK_t.@null;
        private SelraliaSession m_SelraliaSession = new SelraliaSession();
        private string m_BodyType;

        /// <summary>
        /// Default constructor
        /// </summary>
        public CreateBody()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Overloaded Constructor
        /// </summary>
        /// <param name="type">String denoting the body type - can only currently be Block or Sphere</param>
        public CreateBody(string type)
        {
            // The type string is compared exactly and case sensitively. Anything other than
            // "Block" or "Sphere" throws before InitializeComponent, so the form is never built.
            m_BodyType = type;
            if (m_BodyType == "Block")
            {
                InitializeComponent();
            }
            else if (m_BodyType == "Sphere")
            {
                // A sphere reuses the Block layout, hiding the Y and Z inputs and renaming the X
                // input, so the designer file keeps its Block defaults.
                InitializeComponent();
                this.Text = "Sphere";
                this.dimZTextBox.Visible = false;
                this.dimYTextBox.Visible = false;
                this.dimZLabel.Visible = false;
                this.dimYLabel.Visible = false;
                this.dimXLabel.Text = "Radius";
                this.createBodyButton.Text = "Create Sphere";
            }
            else
            {
                throw new BodyCreationException(Resources.BodyTypeFormCreationFailure, Resources.BodyTypeRecogFailure);
            }
        }

        /// <summary>
        /// Method to create a solid or sheet block
        /// </summary>
        /// <returns>BODY_t - the created block</returns>
        /// <remarks>createBlock will allow bodies of zero height and will create a sheet body in this case</remarks>
        private BODY_t createBlock()
        {
            try
            {
                // Dimensions are parsed and validated before location, axis and reference
                // direction, so a dimension error is reported first.
                double[] dimensions = getDimensions(3, true);
                double xDim = dimensions[0];
                double yDim = dimensions[1];
                double zDim = dimensions[2];

                AXIS2_sf_t axis = new AXIS2_sf_t();
                BODY_t block = (BODY_t)ENTITY_t.@null;

                axis.location = getLocation();
                axis.axis = getAxis();
                axis.ref_direction = getRef();

                ERROR.code_t newBodyCreationResult = ERROR.code_t.no_errors;
                // An exact zero height selects a flat rectangle. xDim and yDim are its sides and
                // zDim is not passed on.
                if (zDim == 0)
                {
                    unsafe
                    {
                        newBodyCreationResult = BODY.create_sheet_rectangle(xDim, yDim, &axis, &block);
                    }
                }
                else
                {
                    unsafe
                    {
                        newBodyCreationResult = BODY.create_solid_block(xDim, yDim, zDim, &axis, &block);
                    }
                }

                // Any non zero Selralia code is turned into an exception, which the caller treats
                // as a reason to roll back to the mark.
                if (newBodyCreationResult != ERROR.code_t.no_errors)
                {
                    throw new BodyCreationException(Resources.BlockCreationFailure + newBodyCreationResult.ToString());
                }

                return block;
            }
            catch (Exception ex)
            {
                throw new BodyCreationException(Resources.BlockCreationFailure + ex.Message, ex);
            }
        }

        /// <summary>
        /// Method to create a solid sphere body
        /// </summary>
        /// <returns>BODY_t - the created sphere</returns>
        private BODY_t createSphere()
        {
            try
            {
                // A sphere reads only the X text box, which the constructor relabels as Radius.
                double[] dimensions = getDimensions(1, false);
                double radius = dimensions[0];

                AXIS2_sf_t axis = new AXIS2_sf_t();
                BODY_t sphere = (BODY_t)ENTITY_t.@null;

                axis.location = getLocation();
                axis.axis = getAxis();
                axis.ref_direction = getRef();

                ERROR.code_t newBodyCreationResult = ERROR.code_t.no_errors;
                unsafe
                {
                    newBodyCreationResult = BODY.create_solid_sphere(radius, &axis, &sphere);
                }

                if (newBodyCreationResult != ERROR.code_t.no_errors)
                {
                    throw new BodyCreationException(Resources.SphereCreationFailure + newBodyCreationResult.ToString());
                }

                return sphere;
            }
            catch (Exception ex)
            {
                throw new BodyCreationException(Resources.SphereCreationFailure + ex.Message, ex);
            }
        }

        /// <summary>
        /// Method to create a rollback mark in Selralia in order to revert back to the original model should an error occur 
        /// </summary>
        /// <returns>PMARK_t - The created Selralia rollback mark</returns>
        private unsafe PMARK_t setPMark(PARTITION_t partition)
        {
            try
            {
                PMARK_t pmark;
                // The options are built with the constructor flag set to true, and the same
                // pattern is used for goto and check.
                PARTITION.make_pmark_o_v optionsMake = new PARTITION.make_pmark_o_v(true);
                int nDiscrubedEnts;
                ENTITY_t* discrubedEnts = null;
                int nRetainedEnts = 0;
                ENTITY_t* retainedEnts = null;
                int nErasedJournals = 0;
                int* erasedJournals = null;

                ERROR.code_t rollBackCreationResult = ERROR.code_t.no_errors;
                unsafe
                {
                    rollBackCreationResult = PARTITION.make_pmark_2(partition, &optionsMake, &pmark, &nDiscrubedEnts, &discrubedEnts, &nRetainedEnts, &retainedEnts, &nErasedJournals, &erasedJournals);
                }

                if (rollBackCreationResult != ERROR.code_t.no_errors)
                {
                    throw new BodyCreationException(Resources.PMARKCreateFailure + rollBackCreationResult.ToString());
                }
                // The output arrays of make_pmark_2 are freed only after a successful call; the
                // entity lists themselves are not used here.
                unsafe
                {
                    MEMORY.free(discrubedEnts);
                    MEMORY.free(retainedEnts);
                    MEMORY.free(erasedJournals);
                }
                return pmark;
            }
            catch (Exception ex)
            {
                throw new BodyCreationException(Resources.PMARKCreateFailure, ex);
            }
        }

        /// <summary>
        /// Method to revert back to a rollback mark in Selralia should an error occur, or we have found an error with the body we just created i.e. it fails the Check that follows its creation
        /// </summary>
        private unsafe void goToPMark(PMARK_t pMark)
        {
            try
            {
                PMARK.goto_o_v optionsGoTo = new PMARK.goto_o_v(true);
                int nErasedPartions;
                ENTITY_t* erasedPartitions;
                int nRetainedEnts;
                ENTITY_t* retainedEnts;
                int nErasedJournals = 0;
                int* erasedJournals = null;

                ERROR.code_t goToResult = ERROR.code_t.no_errors;
                unsafe
                {
                    goToResult = PMARK.goto_2(pMark, &optionsGoTo, &nErasedPartions, &erasedPartitions, &nRetainedEnts, &retainedEnts, &nErasedJournals, &erasedJournals);
                }

                if (goToResult != ERROR.code_t.no_errors)
                {
                    throw new Exception(goToResult.ToString());
                }
                // The returned lists are freed after a successful rollback and are not used.
                unsafe
                {
                    MEMORY.free(erasedPartitions);
                    MEMORY.free(retainedEnts);
                    MEMORY.free(erasedJournals);
                }
            }
            catch (Exception ex)
            {
                throw new BodyCreationException(Resources.PMARKMoveFailure, ex.Message);
            }
        }

        /// <summary>
        /// Method to delete a rollback mark in Selralia once it is no longer needed, i.e. before a new mark is taken, after a rollback, or when the form closes
        /// </summary>
        /// <param name="pMark">PMARK_t - The Selralia rollback mark to be deleted</param>
        private unsafe void deletePMark(PMARK_t pMark)
        {
            try
            {
                ERROR.code_t deleteResult = ERROR.code_t.no_errors;
                unsafe
                {
                    deleteResult = PMARK.delete(1, &pMark);
                }

                if (deleteResult != ERROR.code_t.no_errors)
                {
                    throw new Exception(deleteResult.ToString());
                }
            }
            catch (Exception ex)
            {
                throw new BodyCreationException(Resources.PMARKDeleteFailure, Resources.PMARKDeleteFailureDebug, ex);
            }
        }

        /// <summary>
        /// Method to parse the dimensions textbox and convert to an array of doubles
        /// </summary>
        /// <param name="no_dims">int - the number of dimension expected</param>
        /// <param name="allow_zero">bool - If the body allowed to be created with zero height i.e. output a sheet body</param>
        /// <returns>double[] - an array of doubles containing the dimensions of the body to be created</returns>
        private double[] getDimensions(int no_dims, bool allow_zero)
        {
            try
            {
                double[] dims = new double[no_dims];

                // Only 3 (block) and 1 (sphere) are supported. Any other count throws before the
                // text boxes are read.
                if (no_dims == 3)
                {
                    dims[0] = Convert.ToDouble(dimXTextBox.Text);
                    dims[1] = Convert.ToDouble(dimYTextBox.Text);
                    dims[2] = Convert.ToDouble(dimZTextBox.Text);
                }
                else if (no_dims == 1)
                {
                    dims[0] = Convert.ToDouble(dimXTextBox.Text);
                }
                else
                {
                    throw new BodyCreationException(Resources.UnknownDimension);
                }

                // When allow_zero is true only the last dimension may be zero and the others must
                // be strictly positive. For example 2, 3, 0 is accepted and becomes a sheet, while
                // 0, 3, 2 is rejected. With allow_zero false, every value must be greater than
                // zero, so a sphere radius of 0 fails.
                for (int i = 0; i < no_dims; i++)
                {
                    if (allow_zero)
                    {
                        if (i != no_dims - 1)
                        {
                            if (dims[i] <= 0)
                            {
                                throw new BodyCreationException(Resources.DimensionNotAppropriate);
                            }
                        }
                        else
                        {
                            if (dims[i] < 0)
                            {
                                throw new BodyCreationException(Resources.DimensionNotAppropriate);
                            }
                        }
                    }
                    else
                    {
                        if (dims[i] <= 0)
                        {
                            throw new BodyCreationException(Resources.DimensionNotAppropriate);
                        }
                    }
                }

                return dims;
            }
            catch (Exception ex)
            {
                throw new BodyCreationException(Resources.UnsuitableDimensions, ex);
            }
        }

        /// <summary>
        /// Method to parse the location textbox and convert to a VECTOR_t object
        /// </summary>
        /// <returns>VECTOR_t - a VECTOR_t representing the body location</returns>
        private VECTOR_t getLocation()
        {
            //Test for valid data that can be parsed - then split and test for limits
            try
            {
                double[] loc = new double[3];
                string[] locArray;

                string temp = locationTextBox.Text.Trim();
                // Drops the first and last characters whatever they are, so the brackets are
                // required. For example "(1, 2, 3)" becomes "1, 2, 3", then "1  2  3", then
                // ["1","2","3"]. Text shorter than two characters throws, and that is reported as
                // an unsuitable location.
                temp = temp.Substring(1, temp.Length - 2).Trim();       // Remove brackets and whitespace from the start and end
                temp = temp.Replace(',', ' ');                          // Replace any commas with whitespace
                locArray = temp.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries); // split into a string array at the whitespace and eliminate any more empty entries

                // Only the first three entries are read. Extra entries are ignored, and fewer than
                // three throws IndexOutOfRange, which the catch wraps.
                for (int i = 0; i < 3; i++)
                {
                    loc[i] = Double.Parse(locArray[i].Trim());
                    // Each coordinate must lie within -500 to 500, both ends included. For example
                    // 500 is accepted and 500.1 is rejected.
                    if (loc[i] > 500 || loc[i] < -500)            //size limits for viewing
                    {
                        throw new BodyCreationException(Resources.LocOutsideSizeBox);
                    }
                }

                VECTOR_t retVal = new VECTOR_t(loc[0], loc[1], loc[2]);
                return retVal;
            }
            catch (Exception ex)
            {
                throw new BodyCreationException(Resources.UnsuitableLocation, ex.Message, ex);
            }
        }

        /// <summary>
        /// Method to parse the Axis textbox and convert to a VECTOR1_t object
        /// </summary>
        /// <returns>VECTOR1_t - a VECTOR1_t representing the Axis</returns>
        private VECTOR1_t getAxis()
        {
            //Test for valid data that can be parsed - then split and test to see values
            try
            {
                double[] axis = new double[3];
                string[] axisArray;

                string temp = axisTextBox.Text.Trim();
                temp = temp.Substring(1, temp.Length - 2).Trim();       // Remove brackets and whitespace from the start and end
                temp = temp.Replace(',', ' ');                          // Replace any commas with whitespace
                axisArray = temp.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries); // split into a string array at the whitespace and eliminate any more empty entries

                // The axis values are parsed but not range checked or normalised here; Selralia
                // receives them as typed.
                for (int i = 0; i < 3; i++)
                {
                    axis[i] = Double.Parse(axisArray[i].Trim());  //will throw  FormatException when axis values aren't parseable
                }

                VECTOR1_t retVal = new VECTOR1_t(axis[0], axis[1], axis[2]);
                return retVal;
            }
            catch (Exception ex)
            {
                throw new BodyCreationException(Resources.UnsuitableAxis, ex);
            }
        }

        /// <summary>
        /// Method to parse the Reference Direction textbox and convert to a VECTOR1_t object
        /// </summary>
        /// <returns>VECTOR1_t - a VECTOR1_t representing the Reference Direction</returns>
        private VECTOR1_t getRef()
        {
            //Test for valid data that can be parsed - then split and test to see values
            try
            {
                double[] refDir = new double[3];
                string[] refDirArray;

                string temp = refDirTextBox.Text.Trim();
                temp = temp.Substring(1, temp.Length - 2).Trim();       // Remove brackets and whitespace from the start and end
                temp = temp.Replace(',', ' ');                          // Replace any commas with whitespace
                refDirArray = temp.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries); // split into a string array at the whitespace and eliminate any more empty entries

                for (int i = 0; i < 3; i++)
                {
                    refDir[i] = Double.Parse(refDirArray[i].Trim());
                }

                VECTOR1_t retVal = new VECTOR1_t(refDir[0], refDir[1], refDir[2]);
                return retVal;
            }
            catch (Exception ex)
            {
                throw new BodyCreationException(Resources.UnsuitableRefDir, ex);
            }
        }

        /// <summary>
        /// Method to check the resultant body from the body creation shouldn't be deemed as INVALID
        /// </summary>
        /// <param name="body">BODY_t - The body to be checked following its creation in Selralia</param>
        private unsafe void checkResultantBody(BODY_t body)
        {
            try
            {
                BODY.check_o_t options = new BODY.check_o_t(true);
                int nFaults = 0;
                check_fault_t* faults;

                ERROR.code_t checkResult = ERROR.code_t.no_errors;
                unsafe
                {
                    checkResult = BODY.check(body, &options, &nFaults, &faults);
                }

                if (checkResult != ERROR.code_t.no_errors)
                {
                    throw new BodyCreationException(checkResult.ToString());
                }

                // Any fault counts as an invalid body. The exception makes the click handler roll
                // back, so an invalid body is never displayed.
                if (nFaults > 0)
                {
                    unsafe
                    {
                        MEMORY.free(faults);
                    }
                    throw new BodyCreationException(Resources.InvalidBody);
                }
            }
            catch (Exception ex)
            {
                throw new BodyCreationException(Resources.BodyCheckFail + ex.Message, ex);
            }
        }

        /// <summary>
        /// Method to update the display to also show the created body where required
        /// </summary>
        private void displayNewPart()
        {
            try
            {
                // The single element array is reused on every click, so it only ever holds the
                // most recent body.
                m_BodyArray[0] = (PART_t)m_NewBody;

                PluginEventResult[] result = PluginManager.SendSynchronousEvent(new PluginEvent("GetActiveWindowID", default(PluginEventArgument)));
                // With no active window ID the body always goes to a new display, whatever
                // m_ExistingWindow says.
                if (result != null && result.Length > 0)
                {
                    if (m_ExistingWindow) // m_ExistingWindow is set in the createBodyButton_Click, as the body may not always be created in the same window as the form window, even though we have a valid view ID
                    {
                        PluginManager.SendSynchronousEvent(new PluginEvent("AddPartToActiveDisplay", new PluginEventArgument(m_BodyArray[0])));
                    }
                    else
                    {
                        // Passes the body type string along with the parts for the new display.
                        PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.CreateNewSelraliaWindow, new PluginEventArgument(new Triple<PART_t[], ENTITY_t[], string>(m_BodyArray, null, m_BodyType))));
                    }
                }
                else
                {
                    PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.CreateNewSelraliaWindow, new PluginEventArgument(new Triple<PART_t[], ENTITY_t[], string>(m_BodyArray, null, m_BodyType))));
                }
            }
            catch (Exception ex)
            {
                throw new BodyCreationException(Resources.DisplayUpdateFailure, ex);
            }
        }

        /// <summary>
        /// Eventhandler for click event on createBodyButton
        /// </summary>
        /// <param name="sender">object - Sender of the event (createBodyButton)</param>
        /// <param name="e">EventarArgs - Empty as there is no further information required</param>
        /// <remarks>This is the main control of the CreateBody method</remarks>
        private void createBodyButton_Click(object sender, EventArgs e)
        {
            try
            {
                // After a successful click the mark stays open until the next click or until the
                // form closes. It is deleted here before a new one is taken, so at most one mark
                // is held at a time.
                if (m_PMark != PMARK_t.@null)
                {
                    deletePMark(m_PMark);
                    m_PMark = PMARK_t.@null;
                }

                ERROR.code_t getPartitionResult = ERROR.code_t.no_errors;
                PARTITION_t partition;

                unsafe
                {
                    getPartitionResult = SESSION.ask_curr_partition(&partition);
                }

                if (getPartitionResult != ERROR.code_t.no_errors)
                {
                    throw new BodyCreationException(Resources.NoPartitionFound, getPartitionResult.ToString());
                }

                // The mark is taken before any body is created, so a rollback to it removes
                // everything the creation step added to the partition, including a body that was
                // made but then failed the check.
                m_PMark = setPMark(partition);

                try
                {
                    // The body type was fixed and checked in the constructor, so this last branch
                    // is reached only through the default constructor, where m_BodyType is null.
                    if (m_BodyType == "Block")
                    {
                        m_NewBody = createBlock();
                    }
                    else if (m_BodyType == "Sphere")
                    {
                        m_NewBody = createSphere();
                    }
                    else
                    {
                        throw new Exception(Resources.UnknownBody);
                    }

                    checkResultantBody(m_NewBody);
                }
                catch (Exception ex)
                {
                    // Rolls back to the mark, deletes it and clears the field, in that order.
                    // Clearing it stops the next click or the FormClosed handler from deleting the
                    // same mark a second time.
                    goToPMark(m_PMark);
                    deletePMark(m_PMark);
                    m_PMark = PMARK_t.@null;
                    throw new BodyCreationException(ex.Message, ex);
                }

                // The window question is asked only after the body has passed its check. If the
                // first result is missing or not a bool, m_ExistingWindow keeps the value from the
                // previous click, which is false on the first click.
                PluginEventResult[] results = PluginManager.SendSynchronousEvent(new PluginEvent("InExistingWindow", default(PluginEventArgument)));
                if (results != null && results.Length > 0 && results[0].ResultType == typeof(bool))
                {
                    m_ExistingWindow = (bool)results[0].Result;
                }

                displayNewPart();
            }
            catch (Exception ex)
            {
                // Every failure in this handler, including rollback failures, ends here as one
                // BodyCreationException, so the form stays open for another attempt.
                ExceptionManager.RaiseAndRecover(new BodyCreationException(Resources.BodyCreationFailure, ex.Message, ex));
            }
        }

        /// <summary>
        /// Method to perform clean up when user closes the form
        /// </summary>
        /// <param name="sender">object - sender of the form closed event</param>
        /// <param name="e">FormClosedEventArgs - Non empty as other FormClosed methods pass non-empty EventArgs</param>
        private void CreateBody_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Releases the mark left by the last successful creation when the window closes,
                // so no mark outlives the form.
                if (m_PMark != PMARK_t.@null)
                {
                    deletePMark(m_PMark);
                    m_PMark = PMARK_t.@null;
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.RaiseAndRecover(new BodyCreationException(Resources.PMARKClearOnCloseFailure, ex.Message, ex));
            }
        }
    }
}
