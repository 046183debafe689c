/*
 * Shows one body-check fault as a small card with a description line, two entity rows and a
 * position row, or shows a single "No Errors Found!" line when there are no faults. The fault
 * constructor copies the entity tags and coordinates into fields. It turns the check state into
 * text with GetStringFromError, turns each tag into a class-prefixed label with
 * BuildEntityTagString, and adds identifiers from ENTITY.ask_identifier. ResizeControl then sizes
 * the labels from measured text, and every Resize event runs it again. The double-click handlers
 * read only the stored fields and send synchronous plugin events. Failures in construction, label
 * building and layout are wrapped in AnalyseException, with the cause kept as the inner exception.
 */
namespace PelvaNex.Selralia.Workshop.Analyse
{
    #region Using Directives
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using PelvaNex.Selralia.Framework;
    using PelvaNex.Selralia.Framework.Plugins;
    using PelvaNex.Selralia.PK_.Unsafe;
    using PelvaNex.Selralia.Workshop.Analyse.Exceptions;
    using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation;
    using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections;
    #endregion

    /// <summary>
    /// Panel for one fault from a body check: a description, up to two faulty entities, and the
    /// fault position. Double-clicking an underlined entity asks the plugin host to select it in
    /// the analysis tree. Double-clicking the position asks the host to draw that point.
    /// </summary>
    public class BodyCheckItem : UserControl
    {
        #region Class Data
        /// <summary>
        /// Parent of every label. ResizeControl sets its size and position, then copies its height
        /// to the control itself.
        /// </summary>
        PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel backgroundGradientPanel;
        /// <summary>
        /// The three fault coordinates, read by index 0 to 2 in positionLbl_DoubleClick. Only the
        /// fault constructor assigns it.
        /// </summary>
        Vector m_Position;
        /// <summary>
        /// Disposed in Dispose(bool) when it has been set.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the state name and its sentence. Its measured height sets the Top of both entity
        /// rows, and through entity 1 the Top of the position row.
        /// </summary>
        private Label errorDescriptionLbl;
        /// <summary>
        /// Its Text also serves as state: "--" means no entity, and anything else is a class
        /// prefix, a tag value and an optional identifier suffix.
        /// </summary>
        private Label entity1Lbl;
        /// <summary>
        /// Caption "Position:". Its width decides where positionLbl starts and how wide the
        /// position text may wrap.
        /// </summary>
        private Label positionTextLbl;
        /// <summary>
        /// Caption for the second entity. ResizeControl pins its Left to the panel's midpoint.
        /// </summary>
        private Label entity2TextLbl;
        /// <summary>
        /// Caption for the first entity. ResizeControl also subtracts its width when it measures
        /// entity 2's text.
        /// </summary>
        private Label entity1TextLbl;
        /// <summary>
        /// Shows "(x y z)". A double-click on it sends the stored position as an indicator point.
        /// </summary>
        private Label positionLbl;
        /// <summary>
        /// Follows the same text rules as entity1Lbl: "--" for no entity, otherwise prefix, tag and
        /// optional identifier.
        /// </summary>
        private Label entity2Lbl;

        /// <summary>
        /// Both entities start as the null tag, so the double-click handlers do nothing unless a
        /// constructor stores a real entity.
        /// </summary>
        private ENTITY_t m_Entity1 = ENTITY_t.@null, m_Entity2 = ENTITY_t.@null;
        #endregion

        #region Constructors
        /// <summary>
        /// Placeholder panel for a check with no faults. Only the description line is shown; the
        /// entity and position rows are hidden.
        /// </summary>
        public BodyCheckItem()
        {
            try
            {
                // Must run first, because every label used below is created inside it. It sets the
                // 406 by 90 size before it attaches the Resize handler, so that first size raises
                // no layout pass.
                this.InitializeComponent();

                // Replaces the designer text "Error Description". m_Entity1, m_Entity2 and
                // m_Position stay at their defaults.
                this.errorDescriptionLbl.Text = "No Errors Found!";

                // Hidden labels stay in the layout. ResizeControl still measures "--" for them and
                // adds their heights, so this panel keeps room for the hidden rows below the
                // message.
                this.entity1Lbl.Visible = false;
                this.entity1TextLbl.Visible = false;

                // The second entity row is hidden the same way. Its "--" text still takes part in
                // the width measurements.
                this.entity2Lbl.Visible = false;
                this.entity2TextLbl.Visible = false;

                // A hidden label gets no mouse input, so the position double-click cannot fire on
                // this panel while m_Position is unset.
                this.positionLbl.Visible = false;
                this.positionTextLbl.Visible = false;

                // Sizes the panel to fit the placeholder text, as if the designer size had been
                // replaced by measured text.
                this.ResizeControl();
            }
            catch (Exception exception)
            {
                // Any failure, including one from the designer setup, is rethrown as an
                // AnalyseException with the original exception kept as the inner one.
                throw new AnalyseException(Properties.Resource.CouldNotCreateBodyCheckItem, Properties.Resource.CouldNotCreateBodyCheckItemDebug, exception);
            }
        }

        /// <summary>
        /// Fills the panel from one check fault. Either entity may be the null tag; that row then
        /// shows "--" and cannot be double-clicked.
        /// </summary>
        public unsafe BodyCheckItem(check_fault_t bodyCheckItem)
        {
            // This call sits outside the try, so a failure in the designer setup leaves this
            // constructor unwrapped, unlike in the default constructor.
            this.InitializeComponent();

            // Every step below, including the native lookups and label building, ends in the
            // single catch at the bottom.
            try
            {
                // Reused for both entities and reset to 0 before each lookup, so a value from
                // entity 1 cannot carry into entity 2's label.
                int identifier;
                // The starting value is never read before ask_identifier overwrites it.
                ERROR.code_t errorCode = ERROR.code_t.no_errors;

                // The stored tags are what the double-click handlers send. The labels only show
                // text derived from the same values.
                this.m_Entity1 = bodyCheckItem.entity_1;
                // A null second entity is stored as is, and entity2Lbl_DoubleClick then does
                // nothing.
                this.m_Entity2 = bodyCheckItem.entity_2;
                // The coordinates are copied into a Vector now. The double-click handler then has
                // the position without keeping the native fault struct.
                this.m_Position = new Vector(new double[] { bodyCheckItem.position.coord[0], bodyCheckItem.position.coord[1], bodyCheckItem.position.coord[2] });

                // The description shows the fault state name and a readable sentence on the next
                // line, so it can take two or more lines. ResizeControl measures its height to
                // fit.
                this.errorDescriptionLbl.Text = this.GetStringFromError(bodyCheckItem.state);

                // A real tag gets a class-prefixed label, an identifier lookup and underlining. A
                // null tag gets "--" and no lookup at all.
                if (bodyCheckItem.entity_1 != ENTITY_t.@null)
                {
                    // For a class that BuildEntityTagString does not list, this is an empty
                    // string, and only the identifier suffix may follow.
                    this.entity1Lbl.Text = this.BuildEntityTagString(bodyCheckItem.entity_1);

                    // Set before the call so the variable holds a known value if the native side
                    // writes nothing.
                    identifier = 0;
                    // The identifier is looked up separately from the class prefix. A failed
                    // lookup aborts the whole panel rather than showing a partial label.
                    errorCode = ENTITY.ask_identifier(new ENTITY_t(bodyCheckItem.entity_1), &identifier);
                    // Any code other than no_errors counts as failure, whatever its kind.
                    if (errorCode != ERROR.code_t.no_errors)
                    {
                        // The empty first message is replaced for the caller, because the catch
                        // below wraps this exception in the generic creation message and keeps it
                        // as the inner one.
                        throw new AnalyseException("", Properties.Resource.CouldNotGetBodyCheckItemNodeIDDebug);
                    }

                    // An identifier of zero is treated as none, and the suffix is left off. A
                    // label then reads only as the class prefix followed by the tag value.
                    if (identifier != 0)
                    {
                        // For example, an identifier of 42 appends " (Identifier: 42)" after the
                        // prefix and tag value.
                        this.entity1Lbl.Text += " (Identifier: " + identifier.ToString() + ")";
                    }

                    // Underlining marks the label as double-clickable. Only rows that hold a real
                    // entity get it.
                    this.entity1Lbl.Font = new Font(this.entity1Lbl.Font, FontStyle.Underline);
                }
                else
                {
                    // "--" is the sentinel the double-click handler checks for, so the text must
                    // match there.
                    this.entity1Lbl.Text = "--";
                }

                // Same steps as entity 1, written into entity2Lbl and its own stored tag.
                if (bodyCheckItem.entity_2 != ENTITY_t.@null)
                {
                    // As for entity 1, an unlisted class gives an empty prefix string here.
                    this.entity2Lbl.Text = this.BuildEntityTagString(bodyCheckItem.entity_2);

                    // Reset again, because a nonzero value from entity 1 would otherwise be reused
                    // if the native call left the value untouched.
                    identifier = 0;
                    // Same lookup and zero rule as for the first entity.
                    errorCode = ENTITY.ask_identifier(new ENTITY_t(bodyCheckItem.entity_2), &identifier);
                    // A failure here discards everything already set for entity 1, because the
                    // whole constructor throws.
                    if (errorCode != ERROR.code_t.no_errors)
                    {
                        // Wrapped a second time by the catch below, like the entity 1 failure.
                        throw new AnalyseException("", Properties.Resource.CouldNotGetBodyCheckItemNodeIDDebug);
                    }

                    // Zero again means no identifier, and the label keeps only prefix and tag.
                    if (identifier != 0)
                    {
                        // Example: 7 gives " (Identifier: 7)".
                        this.entity2Lbl.Text += " (Identifier: " + identifier.ToString() + ")";
                    }

                    // The new Font is built from the label's current font, so family and size stay
                    // Tahoma 8.25 and only the style changes.
                    this.entity2Lbl.Font = new Font(this.entity2Lbl.Font, FontStyle.Underline);
                }
                else
                {
                    // Must match the "--" literal tested in entity2Lbl_DoubleClick.
                    this.entity2Lbl.Text = "--";
                }

                // GetPositionString never throws, and a formatting failure leaves this label
                // empty.
                this.positionLbl.Text = this.GetPositionString(bodyCheckItem.position);

                // The position row is always shown for a real fault, even when both entities are
                // null.
                this.positionLbl.Visible = true;
                // Unlike the default constructor, this one ends without calling ResizeControl. The
                // labels keep their designer sizes and places until a Resize event runs the
                // layout.
                this.positionTextLbl.Visible = true;
            }
            catch (Exception exception)
            {
                // Exceptions from BuildEntityTagString arrive already wrapped once. This catch
                // wraps them again, so the chain is two AnalyseExceptions deep above the original
                // cause.
                throw new AnalyseException(Properties.Resource.CouldNotCreateBodyCheckItem, Properties.Resource.CouldNotCreateBodyCheckItemDebug, exception);
            }
        }
        #endregion

        #region MyRegion
        /// <summary>
        /// Returns a resource prefix for the entity's class followed by its tag value. A null tag,
        /// or a class not listed below, gives an empty string, and the label is then blank rather
        /// than "--".
        /// </summary>
        private unsafe string BuildEntityTagString(ENTITY_t entity)
        {
            // Stays empty for a null tag or an unlisted class, so both cases return "".
            var entityTagString = "";
            // The try covers the native class lookup and every concatenation below.
            try
            {
                // A null tag skips the native call entirely.
                if (entity != ENTITY_t.@null)
                {
                    // The starting value is only a placeholder. ask_class overwrites it on
                    // success, and on failure the method throws before it is read.
                    var entityClass = (CLASS_t)500;
                    // ask_class writes the class through the pointer into the local entityClass.
                    var errorCode = ENTITY.ask_class(entity, &entityClass);
                    // Any error code other than no_errors aborts the method.
                    if (errorCode != ERROR.code_t.no_errors)
                    {
                        // Caught by this method's own catch and wrapped with the tag-string
                        // messages before it reaches the constructor.
                        throw new AnalyseException("", Properties.Resource.CouldNotGetBodyCheckItemEntityClassDebug);
                    }

                    // The branches are tested in order and the first match sets the string. Each
                    // one joins a resource prefix with the tag's Value.
                    if (entityClass == CLASS_t.assembly)
                    {
                        // The tag's Value is turned into text by string concatenation, so the
                        // label ends in its decimal number.
                        entityTagString =
                            Properties.Resource.AssemblyEntityPrefix + entity.Value;
                    }
                    else if (entityClass == CLASS_t.instance)
                    {
                        // An instance gets its own prefix, separate from assembly.
                        entityTagString =
                            Properties.Resource.InstanceEntityPrefix + entity.Value;
                    }
                    else if (entityClass == CLASS_t.body)
                    {
                        // A body is the usual subject of a body-check fault.
                        entityTagString =
                            Properties.Resource.BodyEntityPrefix + entity.Value;
                    }
                    else if (entityClass == CLASS_t.loop)
                    {
                        entityTagString =
                            Properties.Resource.LoopEntityPrefix + entity.Value;
                    }
                    else if (entityClass == CLASS_t.face)
                    {
                        // A face gets its own prefix, separate from the general surface group
                        // below.
                        entityTagString =
                            Properties.Resource.FaceEntityPrefix + entity.Value;
                    }
                    else if (entityClass == CLASS_t.edge)
                    {
                        // An edge is kept apart from the curve group below, like face from
                        // surface.
                        entityTagString =
                            Properties.Resource.EdgeEntityPrefix + entity.Value;
                    }
                    else if (entityClass == CLASS_t.fin)
                    {
                        // A fin gets its own prefix, distinct from edge.
                        entityTagString =
                            Properties.Resource.FinEntityPrefix + entity.Value;
                    }
                    else if (entityClass == CLASS_t.surf ||
                             entityClass == CLASS_t.plane ||
                             entityClass == CLASS_t.cyl ||
                             entityClass == CLASS_t.cone ||
                             entityClass == CLASS_t.sphere ||
                             entityClass == CLASS_t.torus ||
                             entityClass == CLASS_t.blendsf ||
                             entityClass == CLASS_t.offset ||
                             entityClass == CLASS_t.spun ||
                             entityClass == CLASS_t.swept ||
                             entityClass == CLASS_t.bsurf ||
                             entityClass == CLASS_t.fsurf)
                    {
                        // Twelve surface classes, from the general surf to each specific kind,
                        // share one prefix. The label therefore names only the category, and the
                        // tag value tells them apart.
                        entityTagString =
                            Properties.Resource.SurfaceEntityPrefix + entity.Value;
                    }
                    else if (entityClass == CLASS_t.curve ||
                             entityClass == CLASS_t.line ||
                             entityClass == CLASS_t.circle ||
                             entityClass == CLASS_t.ellipse ||
                             entityClass == CLASS_t.bcurve ||
                             entityClass == CLASS_t.icurve ||
                             entityClass == CLASS_t.fcurve ||
                             entityClass == CLASS_t.spcurve ||
                             entityClass == CLASS_t.trcurve ||
                             entityClass == CLASS_t.cpcurve)
                    {
                        // Ten curve classes share the curve prefix in the same way, so a line and
                        // a bcurve read alike except for the tag.
                        entityTagString =
                            Properties.Resource.CurveEntityPrefix + entity.Value;
                    }
                    else if (entityClass == CLASS_t.vertex)
                    {
                        // A vertex and a point get different prefixes, so topology and geometry
                        // stay distinct in the label.
                        entityTagString =
                            Properties.Resource.VertexEntityPrefix + entity.Value;
                    }
                    else if (entityClass == CLASS_t.point)
                    {
                        // Point geometry gets its own prefix, separate from vertex.
                        entityTagString =
                            Properties.Resource.PointEntityPrefix + entity.Value;
                    }
                    else if (entityClass == CLASS_t.transf)
                    {
                        // Transforms get their own prefix, though the position handler passes a
                        // null transform.
                        entityTagString =
                            Properties.Resource.TransformEntityPrefix + entity.Value;
                    }
                    else if (entityClass == CLASS_t.attrib)
                    {
                        // Attributes and attribute definitions get separate prefixes.
                        entityTagString =
                            Properties.Resource.AttributeEntityPrefix + entity.Value;
                    }
                    else if (entityClass == CLASS_t.attdef)
                    {
                        // The last listed class. Any class after this falls through and leaves the
                        // string empty.
                        entityTagString =
                            Properties.Resource.AttdefEntityPrefix + entity.Value;
                    }
                }
            }
            catch (Exception exception)
            {
                // Failures are wrapped so the constructor's own catch reports them as a
                // panel-creation error with the chain intact.
                throw new AnalyseException(
                    Properties.Resource.CouldNotBuildBodyCheckItemEntityString,
                    Properties.Resource.CouldNotBuildBodyCheckItemEntityStringDebug,
                    exception);
            }
            // Returns "" for a null tag or an unlisted class, and the class-prefixed text
            // otherwise.
            return entityTagString;
        }

        /// <summary>
        /// Formats the position as "(x y z)" using the current culture's number format.
        /// </summary>
        private unsafe string GetPositionString(VECTOR_t position)
        {
            // Assigned on both paths below, so it is always set when returned.
            string positionString;
            // Any exception while reading or formatting the coordinates is swallowed.
            try
            {
                // For example, coordinates 1.5, 0 and -2 give "(1.5 0 -2)", and "(1,5 0 -2)" under
                // a culture whose decimal separator is a comma.
                positionString =
                    "(" +
                    position.coord[0] +
                    " " + position.coord[1] +
                    " " + position.coord[2] + ")";
            }
            catch
            {
                // An empty result leaves positionLbl blank but still visible.
                positionString = "";
            }
            // Either the formatted triple or "".
            return positionString;
        }

        /// <summary>
        /// Maps a check state to its enum name plus a sentence. The enum name comes first, so the
        /// text stays searchable even when the sentence is vague.
        /// </summary>
        private string GetStringFromError(check_state_t error)
        {
            // Each branch returns the enum name, a line break and one sentence. For example,
            // check_inside_out gives "check_inside_out", then a new line, then "Body is inside
            // out.".
            try
            {
                // The states are tested in order, and the first match returns at once.
                if (error == check_state_t.check2_assembly_bad)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Assembly data structure is corrupt.";
                }
                else if (error == check_state_t.check_attdef_name_untidy)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "An attribute definition name is not transmissible in text XT format.";
                }
                else if (error == check_state_t.check_attrib_string_untidy)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "An attribute string field is not transmissible in text XT format.";
                }
                else if (error == check_state_t.check2_bulletin_board_corrupt)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Bulletin board is corrupt.";
                }
                else if (error == check_state_t.check2_bcurve_knot)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Bcurve has knot values closer than allowed.";
                }
                else if (error == check_state_t.check_body_region)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Regions of body are inconsistent.";
                }
                else if (error == check_state_t.check_corrupt)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Data structure is corrupt.";
                }
                else if (error == check_state_t.check_inside_out)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Body is inside out.";
                }
                else if (error == check_state_t.check_invalid_id)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Body has invalid or duplicate identifiers.";
                }
                else if (error == check_state_t.check_items_match)
                {
                    // This state gets "OK." as its sentence rather than a fault description.
                    return error.ToString() +
                        Environment.NewLine +
                        "OK.";
                }
                else if (error == check_state_t.check2_surface_knot_in_u)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Surface has u knot values closer than allowed.";
                }
                else if (error == check_state_t.check2_surface_knot_in_v)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Surface has v knot values closer than allowed.";
                }
                else if (error == check_state_t.check_loop_direction)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Inconsistent directions of loops of curves.";
                }
                else if (error == check_state_t.check_order_nmf_face_face)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "On a non-manifold edge, the face order around the edge does not match the order of the faces' surfaces around the edge.";
                }
                else if (error == check_state_t.check_order_loop_fin)
                {
                    // This sentence is repeated word for word for check_edge_order_loop_fin below.
                    // Only the enum name line tells the two apart.
                    return error.ToString() +
                        Environment.NewLine +
                        "The edge order around the face does not match the order of the edges' curves around the face.";
                }
                else if (error == check_state_t.check_parcur_off_edge)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Spcurve not within edge's tolerance of nominal geometry.";
                }
                else if (error == check_state_t.check_parcur_off_edge_curve)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Spcurve not within edge's tolerance.";
                }
                else if (error == check_state_t.check_position_off_fin_curve)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Vertex does not lie on edge's curve.";
                }
                else if (error == check_state_t.check_position_off_geometry)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Vertex does not lie on nominal geometry.";
                }
                else if (error == check_state_t.check_position_on_edge)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Two wireframe edges intersect at a position other than a vertex.";
                }
                else if (error == check_state_t.check_ring_edge_curve)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Open or non-periodic curve on ring edge.";
                }
                else if (error == check_state_t.check_ring_edge_geometry)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Open or non-periodic nominal geometry on ring edge.";
                }
                else if (error == check_state_t.check_same_sense_curve)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Curve in wrong direction for edge.";
                }
                else if (error == check_state_t.check_same_sense_geometry)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Nominal geometry in wrong direction.";
                }
                else if (error == check_state_t.check_sibs_of_edge_same_vertex)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Vertices of edge touch.";
                }
                else if (error == check_state_t.check_state_null)
                {
                    // The null state has a sentence of its own, so it does not fall through to the
                    // generic text.
                    return error.ToString() +
                        Environment.NewLine +
                        "The entity, usually geometric, is invalid.";
                }
                else if (error == check_state_t.check_edge_on_face_surface)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Edge does not lie on face's surface.";
                }
                else if (error == check_state_t.check_edge_order_loop_fin)
                {
                    // Same sentence as check_order_loop_fin above.
                    return error.ToString() +
                        Environment.NewLine +
                        "The edge order around the face does not match the order of the edges' curves around the face.";
                }
                else if (error == check_state_t.check_face_fault)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Face-face inconsistency.";
                }
                else if (error == check_state_t.check_face_loop)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Loops inconsistent.";
                }
                else if (error == check_state_t.check_vertex_on_face_surface)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Vertex does not lie on face's surface.";
                }
                else if (error == check_state_t.check_wireframe_edge_on_face_surface)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "A wireframe edge intersects a face at a position other than a vertex.";
                }
                else if (error == check_state_t.check_failed)
                {
                    // check_failed and check_topology_fault both describe a checker failure. Only
                    // the enum line separates them.
                    return error.ToString() +
                        Environment.NewLine +
                        "Checker failure during face/face check.";
                }
                else if (error == check_state_t.check_order_loop_fin_singular)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "A surface singularity has no accompanying vertex.";
                }
                else if (error == check_state_t.check_redundant_face)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Face redundant with respect to tolerances.";
                }
                else if (error == check_state_t.check_self_int_face)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Face is self intersecting.";
                }
                else if (error == check_state_t.check_geom_corrupt)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Geometry is corrupt.";
                }
                else if (error == check_state_t.check_geometry_degenerate)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Degenerate geometry.";
                }
                else if (error == check_state_t.check_self_int_geometry)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Self intersecting geometry.";
                }
                else if (error == check_state_t.check2_orphan)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Item is not attached to any owner.";
                }
                else if (error == check_state_t.check2_ki_list_corrupt)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "KI list is corrupt.";
                }
                else if (error == check_state_t.check_singularity)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Invalid loop combination for surface type.";
                }
                else if (error == check_state_t.check2_partition_bad)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Partition is corrupt.";
                }
                else if (error == check_state_t.check2_partition_single)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Two partitions reference a single item.";
                }
                else if (error == check_state_t.check_shell_region)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Inconsistent shells.";
                }
                else if (error == check_state_t.check2_session_bad)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Session is corrupt.";
                }
                else if (error == check_state_t.check_shell_alone_fault)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Shell shell inconsistency.";
                }
                else if (error == check_state_t.check_topol_off)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "A topological entity belonging to a shell is not geometrically within the shell.";
                }
                else if (error == check_state_t.check_topology_fault)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Checker failure.";
                }
                else if (error == check_state_t.check2_topology_invalid_box)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Topology has invalid box.";
                }
                else if (error == check_state_t.check_topology_missing_geometry)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Missing geometry.";
                }
                else if (error == check_state_t.check_G1_or_G1_fault)
                {
                    // The name's mixed case is kept exactly as the enum defines it, because
                    // ToString returns it unchanged.
                    return error.ToString() +
                        Environment.NewLine +
                        "Topology's geometry is not G1 continuous.";
                }
                else if (error == check_state_t.check_outside_size_box)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Some or all of entity is outside size box.";
                }
                else if (error == check_state_t.check2_transf_bad)
                {
                    return error.ToString() +
                        Environment.NewLine +
                        "Transform is corrupt.";
                }

                // Any state not listed above still shows its enum name, with a generic second
                // line.
                return error.ToString() +
                    Environment.NewLine +
                    "No further information available.";
            }
            catch
            {
                // Any exception yields an empty description instead of failing the constructor.
                // ResizeControl then measures an empty string for the first row.
                return "";
            }
        }
        #endregion

        #region Utility
        /// <summary>
        /// Lays the panel out by hand from measured text. The order matters: each row's Top is
        /// taken from the Height set for the row above it, so a row's height must be set before the
        /// next row is placed.
        /// </summary>
        private void ResizeControl()
        {
            // Every step is inside the try, including the handle creation and text measurement.
            try
            {
                // The panel is pinned to the top-left corner of the control.
                this.backgroundGradientPanel.Left = 0;
                this.backgroundGradientPanel.Top = 0;
                // The width follows the control, and the height is set last from the rows below.
                this.backgroundGradientPanel.Width = this.Width;

                // Leaves a 3 pixel margin on each side. A 406 pixel panel gives a 400 pixel
                // description.
                this.errorDescriptionLbl.Width = this.backgroundGradientPanel.Width - 6;
                this.errorDescriptionLbl.Left = 3;
                // The Top of every later row counts down from this 3 pixel margin.
                this.errorDescriptionLbl.Top = 3;

                // Text is measured on the description label's own window, so the sizes match what
                // that label draws.
                Graphics g = Graphics.FromHwnd(this.errorDescriptionLbl.Handle);
                // Measuring with a width limit wraps long descriptions. The returned height
                // therefore grows with the number of lines, and the rows below shift down.
                SizeF textSize = g.MeasureString(this.errorDescriptionLbl.Text, this.errorDescriptionLbl.Font, this.errorDescriptionLbl.Width);
                // The cast truncates, so a measured 26.7 becomes 26.
                this.errorDescriptionLbl.Height = (int)textSize.Height;

                // Entity 1 may use half the control width less its caption and 9 pixels: a 3 pixel
                // left margin and a 6 pixel gap. For example, Width 406 with a 48 pixel caption
                // gives 203 - 57 = 146.
                textSize = g.MeasureString(this.entity1Lbl.Text, this.entity1Lbl.Font, (Width / 2) - (this.entity1TextLbl.Width + 9));
                // The extra pixel keeps the rounded-down measurement from clipping the last
                // character.
                this.entity1Lbl.Width = (int)textSize.Width + 1;
                // The measured label height gets the same one-pixel allowance as its width.
                this.entity1Lbl.Height = (int)textSize.Height + 1;
                // The caption sits on the same 3 pixel left margin as the description.
                this.entity1TextLbl.Left = 3;
                // Caption width plus a 6 pixel gap. With the designer's 48 pixel caption this
                // gives 3 + 48 + 6 = 57.
                this.entity1Lbl.Left = this.entity1TextLbl.Left + this.entity1TextLbl.Width + 6;
                // Both entity rows sit directly under the description, with no gap.
                this.entity1Lbl.Top = this.errorDescriptionLbl.Top + this.errorDescriptionLbl.Height;
                // The caption shares the label's Top, so both line up on the row.
                this.entity1TextLbl.Top = this.errorDescriptionLbl.Top + this.errorDescriptionLbl.Height;

                // Entity 2 is measured against half the width less the entity 1 caption and 6
                // pixels. For example, 203 - 54 = 149 at the designer size.
                textSize = g.MeasureString(this.entity2Lbl.Text, this.entity2Lbl.Font, Width / 2 - (this.entity1TextLbl.Width + 6));
                // Rounded down by the cast, then padded by one pixel, as for entity 1.
                this.entity2Lbl.Width = (int)textSize.Width + 1;
                // This height does not move the position row, which is placed from entity 1 only.
                this.entity2Lbl.Height = (int)textSize.Height + 1;
                // Entity 2 always starts at the panel's midpoint, whatever length entity 1 has.
                this.entity2TextLbl.Left = this.backgroundGradientPanel.Width / 2;
                // At a 406 pixel width with a 48 pixel caption, this gives 203 + 48 + 6 = 257.
                this.entity2Lbl.Left = this.entity2TextLbl.Left + this.entity2TextLbl.Width + 6;
                // Same Top as entity 1, so the two entities share one row.
                this.entity2Lbl.Top = this.errorDescriptionLbl.Top + this.errorDescriptionLbl.Height;
                // The caption shares the label's Top, as on the entity 1 row.
                this.entity2TextLbl.Top = this.errorDescriptionLbl.Top + this.errorDescriptionLbl.Height;

                // Aligned on the same 3 pixel margin as the other captions.
                this.positionTextLbl.Left = 3;
                // The position gets the full width less its caption and 9 pixels. For example, 406
                // - 57 = 349.
                textSize = g.MeasureString(this.positionLbl.Text, this.positionLbl.Font, this.Width - (this.positionTextLbl.Width + 9));
                // Padded by two pixels here rather than the one used for the entity labels.
                this.positionLbl.Width = (int)textSize.Width + 2;
                // This height plus the Top set below decides the whole panel's height.
                this.positionLbl.Height = (int)textSize.Height + 1;
                // 3 + 48 + 6 = 57 with the designer caption, matching the entity 1 label's Left.
                this.positionLbl.Left = this.positionTextLbl.Left + this.positionTextLbl.Width + 6;
                // The position row goes under entity 1's row. Entity 2's height is not considered,
                // so a taller entity 2 label can overlap the position row.
                this.positionTextLbl.Top = this.entity1Lbl.Top + this.entity1Lbl.Height;
                // The caption and value share one Top, so the row reads on one line.
                this.positionLbl.Top = this.entity1Lbl.Top + this.entity1Lbl.Height;

                // The 2 pixel bottom margin sets the panel height, and the control then takes the
                // panel's height, so the item shrinks or grows to its content.
                this.backgroundGradientPanel.Height = this.positionLbl.Top + this.positionLbl.Height + 2;

                // A new height raises Resize and runs this method once more. That pass computes
                // the same height, so no further event follows.
                this.Height = this.backgroundGradientPanel.Height;
            }
            catch (Exception exception)
            {
                // This method runs from Resize events, so the wrapped exception reaches whichever
                // code changed the control's size.
                throw new AnalyseException(
                    Properties.Resource.CouldNotReszieBodyCheckItemControl,
                    Properties.Resource.CouldNotReszieBodyCheckItemControlDebug,
                    exception);
            }
        }
        /// <summary>
        /// Wired to Resize in InitializeComponent. A width change re-wraps the text and recomputes
        /// every height.
        /// </summary>
        private void BodyCheckItem_Resize(object sender, EventArgs e)
        {
            // Runs the full layout on every size change, including the one ResizeControl causes
            // itself.
            this.ResizeControl();
        }
        #endregion

        #region Click Events
        /// <summary>
        /// Sends the stored tag's Value rather than parsing the label, so neither the class prefix
        /// nor the identifier suffix affects which entity is selected.
        /// </summary>
        private void entity1Lbl_DoubleClick(object sender, EventArgs e)
        {
            // Both the "--" text and the null tag are checked. Either one alone marks a row with
            // no entity.
            if (this.entity1Lbl.Text != "--" && this.m_Entity1 != ENTITY_t.@null)
            {
                // Sent synchronously, so the tree selection has finished before the handler
                // returns.
                PluginManager.SendSynchronousEvent(
                    new PluginEvent(
                        "SelectEntityInAnalysisTree",
                        new PluginEventArgument(this.m_Entity1.Value)));
            }
        }

        /// <summary>
        /// Mirrors entity1Lbl_DoubleClick for the second stored tag.
        /// </summary>
        private void entity2Lbl_DoubleClick(object sender, EventArgs e)
        {
            // Both conditions must hold, as for entity 1.
            if (this.entity2Lbl.Text != "--" && this.m_Entity2 != ENTITY_t.@null)
            {
                // The same event name as entity 1, so the host cannot tell which row sent it.
                PluginManager.SendSynchronousEvent(
                    new PluginEvent(
                        "SelectEntityInAnalysisTree",
                        new PluginEventArgument(this.m_Entity2.Value)));
            }
        }

        /// <summary>
        /// No guard here: only a panel built from a fault shows the position row. The point is
        /// marked with no transform, as the body check selects the fault entities.
        /// </summary>
        private void positionLbl_DoubleClick(object sender, EventArgs e)
        {
            // Builds a one-element array pairing a VECTOR_t rebuilt from the three stored
            // coordinates with a null transform. The host gets exactly one point.
            PluginManager.SendSynchronousEvent(
                new PluginEvent(
                    StandardPluginEvents.MakeIndicatorPoints,
                    new PluginEventArgument(new Pair<VECTOR_t, TRANSF_t>[] {
                        new Pair<VECTOR_t, TRANSF_t>(new VECTOR_t(this.m_Position[0], this.m_Position[1], this.m_Position[2]), (TRANSF_t)ENTITY_t.@null) })));
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes designer components only when called from Dispose, not from a finaliser.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // With disposing false, only the base class runs, and components is left untouched.
            if (disposing && (this.components != null))
            {
                // Releases whatever the designer container holds.
                this.components.Dispose();
            }
            // Always called, on both paths, so the base UserControl disposes its child controls
            // and the gradient panel with it.
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Designer Generated Code
        /// <summary>
        /// Designer layout. The gradient panel holds every label, and ResizeControl later replaces
        /// all sizes and positions set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.backgroundGradientPanel = new PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Containers.GradientPanel();
            this.positionLbl = new System.Windows.Forms.Label();
            this.entity2Lbl = new System.Windows.Forms.Label();
            this.entity1Lbl = new System.Windows.Forms.Label();
            this.positionTextLbl = new System.Windows.Forms.Label();
            this.entity2TextLbl = new System.Windows.Forms.Label();
            this.entity1TextLbl = new System.Windows.Forms.Label();
            this.errorDescriptionLbl = new System.Windows.Forms.Label();
            this.backgroundGradientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundGradientPanel
            // 
            this.backgroundGradientPanel.Angle = 90F;
            this.backgroundGradientPanel.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.backgroundGradientPanel.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(208)))), ((int)(((byte)(241)))));
            this.backgroundGradientPanel.Controls.Add(this.positionLbl);
            this.backgroundGradientPanel.Controls.Add(this.entity2Lbl);
            this.backgroundGradientPanel.Controls.Add(this.entity1Lbl);
            this.backgroundGradientPanel.Controls.Add(this.positionTextLbl);
            this.backgroundGradientPanel.Controls.Add(this.entity2TextLbl);
            this.backgroundGradientPanel.Controls.Add(this.entity1TextLbl);
            this.backgroundGradientPanel.Controls.Add(this.errorDescriptionLbl);
            this.backgroundGradientPanel.GradientStyle = PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Common.GradientType.Linear;
            this.backgroundGradientPanel.Location = new System.Drawing.Point(0, 0);
            this.backgroundGradientPanel.Name = "backgroundGradientPanel";
            this.backgroundGradientPanel.RadialCentre = new System.Drawing.Point(0, 0);
            this.backgroundGradientPanel.Size = new System.Drawing.Size(406, 72);
            this.backgroundGradientPanel.TabIndex = 0;
            // 
            // positionLbl
            // 
            this.positionLbl.BackColor = System.Drawing.Color.Transparent;
            this.positionLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.positionLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.positionLbl.Location = new System.Drawing.Point(57, 46);
            this.positionLbl.Name = "positionLbl";
            this.positionLbl.Size = new System.Drawing.Size(346, 24);
            this.positionLbl.TabIndex = 6;
            this.positionLbl.Text = "--";
            this.positionLbl.DoubleClick += new System.EventHandler(this.positionLbl_DoubleClick);
            // 
            // entity2Lbl
            // 
            this.entity2Lbl.BackColor = System.Drawing.Color.Transparent;
            this.entity2Lbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.entity2Lbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.entity2Lbl.Location = new System.Drawing.Point(258, 27);
            this.entity2Lbl.Name = "entity2Lbl";
            this.entity2Lbl.Size = new System.Drawing.Size(141, 13);
            this.entity2Lbl.TabIndex = 5;
            this.entity2Lbl.Text = "--";
            this.entity2Lbl.DoubleClick += new System.EventHandler(this.entity2Lbl_DoubleClick);
            // 
            // entity1Lbl
            // 
            this.entity1Lbl.BackColor = System.Drawing.Color.Transparent;
            this.entity1Lbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.entity1Lbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.entity1Lbl.Location = new System.Drawing.Point(57, 27);
            this.entity1Lbl.Name = "entity1Lbl";
            this.entity1Lbl.Size = new System.Drawing.Size(141, 13);
            this.entity1Lbl.TabIndex = 4;
            this.entity1Lbl.Text = "--";
            this.entity1Lbl.DoubleClick += new System.EventHandler(this.entity1Lbl_DoubleClick);
            // 
            // positionTextLbl
            // 
            this.positionTextLbl.AutoSize = true;
            this.positionTextLbl.BackColor = System.Drawing.Color.Transparent;
            this.positionTextLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.positionTextLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.positionTextLbl.Location = new System.Drawing.Point(3, 46);
            this.positionTextLbl.Name = "positionTextLbl";
            this.positionTextLbl.Size = new System.Drawing.Size(48, 13);
            this.positionTextLbl.TabIndex = 3;
            this.positionTextLbl.Text = "Position:";
            // 
            // entity2TextLbl
            // 
            this.entity2TextLbl.AutoSize = true;
            this.entity2TextLbl.BackColor = System.Drawing.Color.Transparent;
            this.entity2TextLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.entity2TextLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.entity2TextLbl.Location = new System.Drawing.Point(204, 27);
            this.entity2TextLbl.Name = "entity2TextLbl";
            this.entity2TextLbl.Size = new System.Drawing.Size(48, 13);
            this.entity2TextLbl.TabIndex = 2;
            this.entity2TextLbl.Text = "Entity 2:";
            // 
            // entity1TextLbl
            // 
            this.entity1TextLbl.AutoSize = true;
            this.entity1TextLbl.BackColor = System.Drawing.Color.Transparent;
            this.entity1TextLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.entity1TextLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.entity1TextLbl.Location = new System.Drawing.Point(3, 27);
            this.entity1TextLbl.Name = "entity1TextLbl";
            this.entity1TextLbl.Size = new System.Drawing.Size(48, 13);
            this.entity1TextLbl.TabIndex = 1;
            this.entity1TextLbl.Text = "Entity 1:";
            // 
            // errorDescriptionLbl
            // 
            this.errorDescriptionLbl.BackColor = System.Drawing.Color.Transparent;
            this.errorDescriptionLbl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.errorDescriptionLbl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(61)))), ((int)(((byte)(178)))));
            this.errorDescriptionLbl.Location = new System.Drawing.Point(3, 3);
            this.errorDescriptionLbl.Name = "errorDescriptionLbl";
            this.errorDescriptionLbl.Size = new System.Drawing.Size(346, 24);
            this.errorDescriptionLbl.TabIndex = 0;
            this.errorDescriptionLbl.Text = "Error Description";
            // 
            // BodyCheckItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.backgroundGradientPanel);
            this.Name = "BodyCheckItem";
            this.Size = new System.Drawing.Size(406, 90);
            this.Resize += new System.EventHandler(this.BodyCheckItem_Resize);
            this.backgroundGradientPanel.ResumeLayout(false);
            this.backgroundGradientPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
