/*
 * Shows the mass properties of one modelling entity in a dialog. The entity constructor stores the
 * entity, fills the option controls with defaults and computes at once; the parameterless
 * constructor only shows a placeholder message and disables Recalculate. CalculateMassProperties
 * reads the bounds, mass, faceting, periphery and accuracy controls into an options struct and
 * sizes the output arrays to the chosen bound. It then calls the native evaluator through pinned
 * pointers and writes a text report, labelled by entity class and body type, with a density line
 * taken from an attribute when one exists. Recalculate reruns the same computation with whatever
 * the controls hold at that moment, and any failure surfaces as an AnalyseException wrapping the
 * cause.
 */
using System;
using System.Windows.Forms;
using PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession;
using PelvaNex.Selralia.PK_.Unsafe;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia;
using PelvaNex.Selralia.Framework.Exceptions;
using PelvaNex.Selralia.Workshop.Analyse.Exceptions;
using System.Text;
using System.Globalization;

namespace PelvaNex.Selralia.Workshop.Analyse
{
    /// <summary>
    /// A dialog used to show a body's mass properties.
    /// </summary>
    public partial class MassProperties : Form
    {
        #region Private member variables

        /// <summary>
        /// Entity whose properties are reported; it stays null when the parameterless constructor
        /// is used, and CalculateMassProperties rejects that case.
        /// </summary>
        private ENTITY_t m_Entity = ENTITY_t.@null;

        /// <summary>
        /// Number of decimal places that RoundToTolerance keeps on every value written to the
        /// report.
        /// </summary>
        private const int m_NumberOfDecimalPlaces = 8;

        #endregion

        #region Constructor


        /// <summary>
        /// Initializes a new instance of the <see cref="MassProperties"/> class.
        /// </summary>
        public MassProperties()
        {
            InitializeComponent();

            // Stretches the background panel over the whole form, so its designer size of 444 by
            // 366 is replaced by the form's outer width and height.
            backgroundGradientPanel.Left = 0;
            backgroundGradientPanel.Top = 0;
            backgroundGradientPanel.Width = this.Width;
            backgroundGradientPanel.Height = this.Height;

            // With no entity there is nothing to compute, so only a message is shown.
            massPropertiesTxt.Text = Properties.Resource.NoEntitiesSelected;

            // SetDefaultOptions is not called on this path, so the combo boxes have no selection;
            // keeping Recalculate disabled stops CalculateMassProperties from running against a
            // null entity and empty options.
            recalculateBtn.Enabled = false;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="MassProperties"/> class.
        /// </summary>
        public MassProperties(ENTITY_t entity)
        {
            InitializeComponent();

            backgroundGradientPanel.Left = 0;
            backgroundGradientPanel.Top = 0;
            backgroundGradientPanel.Width = this.Width;
            backgroundGradientPanel.Height = this.Height;

            m_Entity = entity;

            // Must run before CalculateMassProperties, because that method maps the combo boxes'
            // selected text to options and throws when nothing is selected.
            SetDefaultOptions();
            // Runs inside the constructor, so a failed calculation raises an AnalyseException from
            // the constructor itself and no dialog instance is returned.
            CalculateMassProperties();
        }


        #endregion

        #region Private methods

        /// <summary>
        /// Calculates the mass properties.
        /// </summary>
        private unsafe void CalculateMassProperties() 
        {
            // Created before any native call made below.
            SelraliaSession selraliaSession = new SelraliaSession();

            // Every exception thrown inside this block, including the ones raised on purpose
            // below, is caught at the end and rewrapped, with the original kept as the inner
            // exception.
            try
            {
                if (m_Entity != ENTITY_t.@null)
                {
                    ERROR.code_t returnValue = ERROR.code_t.OK;

                    // Get the class of the target entity
                    CLASS_t classType = CLASS_t.LAST_CLASS;
                    // classType is seeded with LAST_CLASS and overwritten through the pointer;
                    // only a call that returns OK is trusted.
                    returnValue = ENTITY.ask_class(m_Entity, &classType);

                    if (returnValue != ERROR.code_t.OK)
                    {
                        throw new AnalyseException("", Properties.Resource.CouldNotGetMassPropertiesEntityClassDebug);
                    }

                    // Only these five topological classes go on to evaluation; any other class
                    // ends with a message in the text box and no exception.
                    if ((classType == CLASS_t.BODY) ||
                        (classType == CLASS_t.FACE) ||
                        (classType == CLASS_t.REGION) ||
                        (classType == CLASS_t.LOOP) ||
                        (classType == CLASS_t.EDGE))
                    {
                        // Constructed with the argument true before the fields below are set, and
                        // every field the report relies on is assigned on each path.
                        TOPOL.eval_mass_props_o_t massOptions = new TOPOL.eval_mass_props_o_t(true);

                        // Set up the bounds of the results
                        if (boundsComboBox.SelectedItem as string == "No Bounds")
                        {
                            // The comparison uses the exact item text from the designer, so
                            // renaming an item there means changing these strings as well, or
                            // every run ends in the unknown-bound exception.
                            massOptions.bound = mass_bound_t.NO_BOUND;
                        }
                        else if (boundsComboBox.SelectedItem as string == "Modulus")
                        {
                            massOptions.bound = mass_bound_t.MODULUS;
                        }
                        else if (boundsComboBox.SelectedItem as string == "Interval")
                        {
                            massOptions.bound = mass_bound_t.INTERVAL;
                        }
                        else
                        {
                            throw new AnalyseException("", "Unknown bound type.");
                        }

                        // Set up the properties of the mass to be returned
                        if (massComboBox.SelectedItem as string == "No Mass Data")
                        {
                            // The mass items build on one another: centre of gravity also reports
                            // amount and mass, and moments of inertia also report the centre of
                            // gravity.
                            massOptions.mass = mass_t.NO_MASS_DATA;
                        }
                        else if (massComboBox.SelectedItem as string == "Amount and Mass")
                        {
                            massOptions.mass = mass_t.AMOUNT_AND_MASS;
                        }
                        else if (massComboBox.SelectedItem as string == "+ Centre of Gravity")
                        {
                            massOptions.mass = mass_t.CENTRE_OF_GRAVITY;
                        }
                        else if (massComboBox.SelectedItem as string == "+ Moments of Inertia")
                        {
                            massOptions.mass = mass_t.MOMENT_OF_INERTIA;
                        }
                        else
                        {
                            throw new AnalyseException("", Properties.Resource.UnknownMassPropertiesMassTypeDebug);
                        }

                        // Set up the faceting options
                        if (alternativeFacetingCheckBox.Checked)
                        {
                            // Facet tolerance only matters when faceting is on; the text box is
                            // enabled in step with this check box by
                            // alternativeFacetingCheckBox_CheckedChanged.
                            massOptions.use_facets = LOGICAL_t.@true;

                            try
                            {
                                // The invariant culture means a dot is always the decimal
                                // separator, so the default "1.0e-5" parses the same way in every
                                // locale.
                                double facetTolerance = double.Parse(toleranceTxt.Text, CultureInfo.InvariantCulture);
                                massOptions.facet_tol = facetTolerance;
                            }
                            catch
                            {
                                // A tolerance that cannot be parsed does not stop the calculation:
                                // the user is told, and the tolerance falls back to 0.0.
                                ExceptionDialog dialog = new ExceptionDialog(Properties.Resource.CouldNotUseSpecifiedMassPropertiesFacetingTolerance);
                                dialog.ShowDialog();

                                massOptions.facet_tol = 0.0; // Default is 0
                            }
                        }
                        else
                        {
                            massOptions.use_facets = LOGICAL_t.@false;
                            massOptions.facet_tol = 0.0; // Default is 0
                        }

                        // Includes periphery or not
                        if (peripheryCheckBox.Checked)
                        {
                            massOptions.periphery = mass_periphery_t.PERIPHERY;
                        }
                        else
                        {
                            massOptions.periphery = mass_periphery_t.SOLID;
                        }

                        // Get the required arguments from the form
                        double accuracy = 0.0;

                        try
                        {
                            // Accuracy is handled more strictly than tolerance: a value that
                            // cannot be parsed aborts the whole calculation.
                            accuracy = double.Parse(accuracyTxt.Text, CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            throw new AnalyseException("", Properties.Resource.CouldNotInterpretMassPropertiesAccuracyValueDebug);
                        }

                        double[] amount = null;
                        double[] mass = null;
                        double[] volCoG = null;
                        double[] MoI = null;
                        double[] periphery = null;

                        // The output arrays grow with the bound type. No bound gives one value per
                        // scalar, 3 for the centre of gravity and 9 for the inertia matrix.
                        // Modulus adds one trailing error term to each (2, 2, 4, 10, 2). Interval
                        // triples each (3, 3, 9, 27, 3) to hold the value plus lower and upper
                        // limits. The report code below indexes these sizes directly.
                        if (massOptions.bound == mass_bound_t.NO_BOUND)
                        {
                            amount = new double[1];
                            mass = new double[1];
                            volCoG = new double[3];
                            MoI = new double[9];
                            periphery = new double[1];
                        }
                        else if (massOptions.bound == mass_bound_t.MODULUS)
                        {
                            amount = new double[2];
                            mass = new double[2];
                            volCoG = new double[4];
                            MoI = new double[10];
                            periphery = new double[2];
                        }
                        else if (massOptions.bound == mass_bound_t.INTERVAL)
                        {
                            amount = new double[3];
                            mass = new double[3];
                            volCoG = new double[9];
                            MoI = new double[27];
                            periphery = new double[3];
                        }
                        else
                        {
                            // Cannot be reached with the three bound values set above; it guards
                            // against options changing between the two checks.
                            throw new AnalyseException("", Properties.Resource.UnknownMassPropertiesBoundTypeDebug);
                        }

                        // Get the result
                        fixed (double* amountPtr = amount)
                        fixed (double* massPtr = mass)
                        fixed (double* volCoGPtr = volCoG)
                        fixed (double* MoIPtr = MoI)
                        fixed (double* peripheryPtr = periphery)
                        {
                            // The evaluator takes an array of topology, so the single entity is
                            // wrapped in a one-element array and the count passed is 1.
                            TOPOL_t[] topols = new TOPOL_t[] { (TOPOL_t)(m_Entity) };

                            fixed (TOPOL_t* ptr = topols)
                            {
                                returnValue = TOPOL.eval_mass_props(1, ptr, accuracy, &massOptions, amountPtr, massPtr, volCoGPtr, MoIPtr, peripheryPtr);

                                if (returnValue != ERROR.code_t.OK)
                                {
                                    throw new AnalyseException("", Properties.Resource.CouldNotCalculateMassPropertiesDebug);
                                }
                            }
                        }

                        // Convert the results into a string
                        StringBuilder massPropertiesString = new StringBuilder();
                        
                        // These labels stay empty for REGION and for body types or dimensions not
                        // listed, so those report lines then begin with just a space before the
                        // value.
                        string amountTypeDescription = "";
                        string peripheryTypeDescription = "";

                        if (classType == CLASS_t.FACE)
                        {
                            amountTypeDescription = "Total amount:";
                            peripheryTypeDescription = "Total periphery:";
                        }
                        else if (classType == CLASS_t.BODY)
                        {
                            BODY.type_t bodyType = BODY.type_t.SOLID;
                            // The label for a body depends on its type: solid, sheet, wire or
                            // general.
                            returnValue = BODY.ask_type((BODY_t)m_Entity, &bodyType);

                            if (returnValue != ERROR.code_t.OK)
                            {
                                throw new AnalyseException("", Properties.Resource.CouldNotGetMassPropertiesBodyTypeDebug);
                            }

                            if (bodyType == BODY.type_t.SOLID)
                            {
                                amountTypeDescription = "Volume:";
                                peripheryTypeDescription = "Surface Area:";
                            }
                            else if (bodyType == BODY.type_t.SHEET)
                            {
                                amountTypeDescription = "Surface Area:";
                                peripheryTypeDescription = "Circumference";
                            }
                            else if (bodyType == BODY.type_t.WIRE)
                            {
                                // A wire body gets no periphery label.
                                amountTypeDescription = "Length:";
                            }
                            else if (bodyType == BODY.type_t.GENERAL)
                            {
                                // A general body is labelled by its dimension; a dimension of 0 or
                                // any other value leaves both labels empty.
                                int dimension = BodyUtilities.GetBodyDimension((BODY_t)m_Entity);

                                if (dimension == 3)
                                {
                                    amountTypeDescription = "Volume:";
                                    peripheryTypeDescription = "Face Area:";
                                }
                                else if (dimension == 2)
                                {
                                    amountTypeDescription = "Surface Area:";
                                    peripheryTypeDescription = "Edge Length";
                                }
                                else if (dimension == 1)
                                {
                                    amountTypeDescription = "Length:";
                                }
                            }
                        }
                        else if (classType == CLASS_t.LOOP)
                        {
                            amountTypeDescription = "Area:";
                            peripheryTypeDescription = "Circumference:";
                        }
                        else if (classType == CLASS_t.EDGE)
                        {
                            amountTypeDescription = "Length:";
                        }

                        // Add the density if any
                        ATTDEF_t attributeDefinition = AttdefUtilities.GetDensityAttributeDefinition();

                        int nAttributes = 0;
                        ATTRIB_t* attributes = null;

                        returnValue = ENTITY.ask_attribs(m_Entity, attributeDefinition, &nAttributes, &attributes);

                        if (returnValue != ERROR.code_t.OK)
                        {
                            throw new AnalyseException("", Properties.Resource.CouldNotGetMassPropertiesDensityDebug);
                        }

                        if (nAttributes > 0)
                        {
                            int n = 0;
                            double* d = null;

                            // Reads the doubles at field index 0 of the first matching attribute
                            // only; the first of those doubles is written as the density.
                            returnValue = ATTRIB.ask_doubles(attributes[0], 0, &n, &d);

                            if (returnValue != ERROR.code_t.OK)
                            {
                                throw new AnalyseException("", Properties.Resource.CouldNotGetMassPropertiesDensityDebug);
                            }

                            if (n > 0)
                            {
                                massPropertiesString.AppendLine(string.Format("Density: {0}", RoundToTolerance(*d)));
                                // The returned double array is freed right after use, and only
                                // when n is greater than zero.
                                returnValue = MEMORY.free(d);

                                if (returnValue != ERROR.code_t.OK)
                                {
                                    throw new AnalyseException("", Properties.Resource.CouldNotFreeMassPropertiesMemoryDebug);
                                }
                            }

                            // The attribute array is freed only when at least one attribute was
                            // returned.
                            returnValue = MEMORY.free(attributes);

                            if (returnValue != ERROR.code_t.OK)
                            {
                                throw new AnalyseException("", Properties.Resource.CouldNotFreeMassPropertiesMemoryDebug);
                            }
                        }

                        // A blank line is appended after each section whether or not that section
                        // wrote anything, so a sparse report can contain several blank lines in a
                        // row.
                        massPropertiesString.AppendLine();

                        // Create the strings for the mass properties
                        if (massOptions.mass != mass_t.NO_MASS_DATA)
                        {
                            if (massOptions.bound == mass_bound_t.NO_BOUND)
                            {
                                // Each value goes through RoundToTolerance and string.Format with
                                // the current culture, so the decimal separator follows the user's
                                // locale even though input is parsed with the invariant culture.
                                massPropertiesString.AppendLine(string.Format("{0} {1}", amountTypeDescription, RoundToTolerance(amount[0])));
                                massPropertiesString.AppendLine(string.Format("{0} {1}", "Mass: ", RoundToTolerance(mass[0])));
                            }
                            else if (massOptions.bound == mass_bound_t.MODULUS)
                            {
                                // In modulus mode element 0 is the value and element 1 its
                                // modulus, matching the two-element arrays allocated above.
                                massPropertiesString.AppendLine(string.Format("{0} {1}, Modulus: {2}", amountTypeDescription, RoundToTolerance(amount[0]), RoundToTolerance(amount[1])));
                                massPropertiesString.AppendLine(string.Format("{0} {1}, Modulus: {2}", "Mass: ", RoundToTolerance(mass[0]), RoundToTolerance(mass[1])));
                            }
                            else if (massOptions.bound == mass_bound_t.INTERVAL)
                            {
                                // In interval mode element 0 is the value and elements 1 and 2 are
                                // the interval ends.
                                massPropertiesString.AppendLine(string.Format("{0} {1}, Interval: ({2}, {3})", amountTypeDescription, RoundToTolerance(amount[0]), RoundToTolerance(amount[1]), RoundToTolerance(amount[2])));
                                massPropertiesString.AppendLine(string.Format("{0} {1}, Interval: ({2}, {3})", "Mass: ", RoundToTolerance(mass[0]), RoundToTolerance(mass[1]), RoundToTolerance(mass[2])));
                            }
                        }

                        massPropertiesString.AppendLine();

                        // Create the strings for the centre of gravity
                        if ((massOptions.mass == mass_t.CENTRE_OF_GRAVITY) ||
                            (massOptions.mass == mass_t.MOMENT_OF_INERTIA))
                        {
                            if (massOptions.bound == mass_bound_t.NO_BOUND)
                            {
                                massPropertiesString.AppendLine(string.Format("Centre of Gravity: ({0}, {1}, {2})", RoundToTolerance(volCoG[0]), RoundToTolerance(volCoG[1]), RoundToTolerance(volCoG[2])));
                            }
                            else if (massOptions.bound == mass_bound_t.MODULUS)
                            {
                                massPropertiesString.AppendLine(string.Format("Centre of Gravity: ({0}, {1}, {2}), Modulus: {3}", RoundToTolerance(volCoG[0]), RoundToTolerance(volCoG[1]), RoundToTolerance(volCoG[2]), RoundToTolerance(volCoG[3])));
                            }
                            else if (massOptions.bound == mass_bound_t.INTERVAL)
                            {
                                massPropertiesString.AppendLine(string.Format("Centre of Gravity: ({0}, {1}, {2})", RoundToTolerance(volCoG[0]), RoundToTolerance(volCoG[1]), RoundToTolerance(volCoG[2])));
                                // The interval part of volCoG holds the lower x, y, z at 3 to 5
                                // and the upper x, y, z at 6 to 8, so each pair is printed as 3
                                // with 6, 4 with 7 and 5 with 8.
                                massPropertiesString.AppendLine(string.Format("Interval: ({0} - {1}, {2} - {3}, {4} - {5})", RoundToTolerance(volCoG[3]), RoundToTolerance(volCoG[6]), RoundToTolerance(volCoG[4]), RoundToTolerance(volCoG[7]), RoundToTolerance(volCoG[5]), RoundToTolerance(volCoG[8])));
                            }
                        }

                        massPropertiesString.AppendLine();

                        // Create the string for the moment of inertia
                        if (massOptions.mass == mass_t.MOMENT_OF_INERTIA)
                        {
                            // The 3 by 3 inertia matrix takes elements 0 to 8, written one row per
                            // line.
                            if (massOptions.bound == mass_bound_t.NO_BOUND)
                            {
                                massPropertiesString.AppendLine("Moment Of Inertia:");
                                massPropertiesString.AppendLine(string.Format("({0}, {1}, {2})", RoundToTolerance(MoI[0]), RoundToTolerance(MoI[1]), RoundToTolerance(MoI[2])));
                                massPropertiesString.AppendLine(string.Format("({0}, {1}, {2})", RoundToTolerance(MoI[3]), RoundToTolerance(MoI[4]), RoundToTolerance(MoI[5])));
                                massPropertiesString.AppendLine(string.Format("({0}, {1}, {2})", RoundToTolerance(MoI[6]), RoundToTolerance(MoI[7]), RoundToTolerance(MoI[8])));
                            }
                            else if (massOptions.bound == mass_bound_t.MODULUS)
                            {
                                massPropertiesString.AppendLine("Moment Of Inertia:");
                                massPropertiesString.AppendLine(string.Format("({0}, {1}, {2})", RoundToTolerance(MoI[0]), RoundToTolerance(MoI[1]), RoundToTolerance(MoI[2])));
                                massPropertiesString.AppendLine(string.Format("({0}, {1}, {2})", RoundToTolerance(MoI[3]), RoundToTolerance(MoI[4]), RoundToTolerance(MoI[5])));
                                massPropertiesString.AppendLine(string.Format("({0}, {1}, {2})", RoundToTolerance(MoI[6]), RoundToTolerance(MoI[7]), RoundToTolerance(MoI[8])));
                                // The single modulus follows the nine matrix elements at index 9,
                                // which is why modulus mode allocates 10 elements.
                                massPropertiesString.AppendLine(string.Format("Modulus: {0}", RoundToTolerance(MoI[9])));
                            }
                            else if (massOptions.bound == mass_bound_t.INTERVAL)
                            {
                                // Interval mode writes each matrix row followed by its interval
                                // line. Lower bounds sit at 9 to 17 and upper bounds at 18 to 26,
                                // so row 0 pairs 9 with 18, 10 with 19 and 11 with 20; rows 1 and
                                // 2 shift by 3 and 6.
                                massPropertiesString.AppendLine("Moment Of Inertia:");
                                massPropertiesString.AppendLine(string.Format("({0}, {1}, {2})", RoundToTolerance(MoI[0]), RoundToTolerance(MoI[1]), RoundToTolerance(MoI[2])));
                                massPropertiesString.AppendLine(string.Format("Interval: ({0} - {1}, {2} - {3}, {4} - {5})", RoundToTolerance(MoI[9]), RoundToTolerance(MoI[18]), RoundToTolerance(MoI[10]), RoundToTolerance(MoI[19]), RoundToTolerance(MoI[11]), RoundToTolerance(MoI[20])));
                                massPropertiesString.AppendLine(string.Format("({0}, {1}, {2})", RoundToTolerance(MoI[3]), RoundToTolerance(MoI[4]), RoundToTolerance(MoI[5])));
                                massPropertiesString.AppendLine(string.Format("Interval: ({0} - {1}, {2} - {3}, {4} - {5})", RoundToTolerance(MoI[12]), RoundToTolerance(MoI[21]), RoundToTolerance(MoI[13]), RoundToTolerance(MoI[22]), RoundToTolerance(MoI[14]), RoundToTolerance(MoI[23])));
                                massPropertiesString.AppendLine(string.Format("({0}, {1}, {2})", RoundToTolerance(MoI[6]), RoundToTolerance(MoI[7]), RoundToTolerance(MoI[8])));
                                massPropertiesString.AppendLine(string.Format("Interval: ({0} - {1}, {2} - {3}, {4} - {5})", RoundToTolerance(MoI[15]), RoundToTolerance(MoI[24]), RoundToTolerance(MoI[16]), RoundToTolerance(MoI[25]), RoundToTolerance(MoI[17]), RoundToTolerance(MoI[26])));
                            }
                        }

                        massPropertiesString.AppendLine();

                        // Create the strings for the periphery
                        if (massOptions.periphery == mass_periphery_t.PERIPHERY)
                        {
                            if (massOptions.bound == mass_bound_t.NO_BOUND)
                            {
                                massPropertiesString.AppendLine(string.Format("{0} {1}", peripheryTypeDescription, RoundToTolerance(periphery[0])));
                            }
                            else if (massOptions.bound == mass_bound_t.MODULUS)
                            {
                                massPropertiesString.AppendLine(string.Format("{0} {1}, Modulus: {2}", peripheryTypeDescription, RoundToTolerance(periphery[0]), RoundToTolerance(periphery[1])));
                            }
                            else if (massOptions.bound == mass_bound_t.INTERVAL)
                            {
                                massPropertiesString.AppendLine(string.Format("{0} {1}, Interval: ({2}, {3})", peripheryTypeDescription, RoundToTolerance(periphery[0]), RoundToTolerance(periphery[1]), RoundToTolerance(periphery[2])));
                            }
                        }

                        massPropertiesTxt.Text = massPropertiesString.ToString();
                    }
                    else
                    {
                        // An entity of a class outside the five accepted ones is reported in the
                        // text box and no exception is raised.
                        massPropertiesTxt.Text = Properties.Resource.SpecifiedMassPropertiesEntityIsNotTopology;
                    }
                }
                else
                {
                    // Thrown inside the try, so the catch below wraps it again in the general
                    // could-not-calculate exception.
                    throw new AnalyseException(Properties.Resource.NoEntitySpecifiedForMassPropertiesCalculation, Properties.Resource.NoEntitySpecifiedForMassPropertiesCalculationDebug);
                }
            }
            catch (Exception er)
            {
                // Callers always receive an AnalyseException from this method, with the specific
                // cause available as the inner exception.
                throw new AnalyseException(Properties.Resource.CouldNotCalculateMassProperties, Properties.Resource.CouldNotCalculateMassPropertiesDebug, er);
            }
        }


        /// <summary>
        /// Rounds the specified value.
        /// </summary>
        /// <param name="d">A double.</param>
        /// <returns></returns>
        private double RoundToTolerance(double d)
        {
            // Math.Round with a digit count uses round-half-to-even; for example 1.234567891
            // becomes 1.23456789 at 8 places.
            return Math.Round(d, m_NumberOfDecimalPlaces);
        }


        /// <summary>
        /// Sets the default options.
        /// </summary>
        private void SetDefaultOptions()
        {
            // Written in invariant form so that CalculateMassProperties, which parses with the
            // invariant culture, reads 0.995 in every locale.
            accuracyTxt.Text = "0.995";
            // Index 0 is "No Bounds" and index 3 below is "+ Moments of Inertia", so the first
            // calculation reports every mass property with no error bounds.
            boundsComboBox.SelectedIndex = 0;
            massComboBox.SelectedIndex = 3;
            toleranceTxt.Text = "1.0e-5";
            // Set directly, because assigning false to a check box that is already unchecked does
            // not raise CheckedChanged, so the handler would leave the box enabled.
            toleranceTxt.Enabled = false;
            alternativeFacetingCheckBox.Checked = false;
            // Ticked by default, so the first report includes the periphery line.
            peripheryCheckBox.Checked = true;
        }

        #endregion

        #region Control events

        /// <summary>
        /// Handles the Click event of the OKBtn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OKBtn_Click(object sender, EventArgs e)
        {
            // The button also carries DialogResult OK; calling Close explicitly closes the form
            // when it is shown modelessly as well, where DialogResult alone does not close it.
            Close();
        }


        /// <summary>
        /// Handles the Click event of the recalculateBtn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void recalculateBtn_Click(object sender, EventArgs e)
        {
            // Reruns the full calculation with the current control values; its AnalyseException is
            // not caught here and so leaves the event handler.
            CalculateMassProperties();
        }


        /// <summary>
        /// Handles the CheckedChanged event of the alternativeFacetingCheckBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void alternativeFacetingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the tolerance box editable only while alternative faceting is on, the only
            // case in which CalculateMassProperties reads it.
            toleranceTxt.Enabled = alternativeFacetingCheckBox.Checked;
        }

        #endregion
    }
}
