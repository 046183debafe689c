/*
 * Rebuilds what the window shows from three sources: the parts, the additional display entities
 * that are topology, and the indicator points. It computes a model box and rendering tolerances,
 * then splits every body and assembly into path maps. The view style then decides which stages
 * run: faceting bodies into shaded models (by one of two faceting calls chosen by a workshop
 * setting), rendering edges and silhouettes as polylines, and redrawing geometry.
 * m_PathMapCollection and m_Map are built first and read by both the facet and the line stages.
 * Output goes into item-manager buffers keyed by m_DisplayID and m_DisplayID + "_geometry", which
 * are swapped only at the end.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation;
using PelvaNex.Selralia.Framework;
using PelvaNex.Selralia.Framework.Plugins;
using PelvaNex.Selralia.PK_.Unsafe;
using PelvaNex.Selralia.Workshop.GUI.Exceptions;
using PK_DEBUG = PelvaNex.Selralia.PK_DEBUG_.Unsafe;

namespace PelvaNex.Selralia.Workshop.GUI
{
    /// <summary>
    /// GUI to display Selralia entities.
    /// </summary>
    public partial class DisplayWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Redraws the topology and/or geometry.
        /// </summary>
        private unsafe void RedrawTopologyAndGeometry()
        {
            // Every failure inside, including the DisplayWindowExceptions thrown below, reaches
            // the catch and is wrapped again in the redraw resources with the first exception as
            // inner exception. Callers therefore see a single exception type from this method.
            try
            {
                // The wait cursor is requested by a synchronous plugin event. The finally block
                // always sends the arrow cursor back, on success or failure.
                PluginManager.SendSynchronousEvent(new PluginEvent("SetApplicationCursor", new PluginEventArgument(System.Windows.Forms.Cursors.WaitCursor)));

                ConfigureDisplayOptions();

                // pk_err is reused for journalling, debug start and each render call, and each
                // value is checked right after its call. Debug report stops use their own err
                // variable so they do not overwrite the render result before it is checked.
                ERROR.code_t pk_err = ERROR.code_t.no_errors;

                // Get view transform.
                TRANSF_t viewTransf = GetViewTransform();

                // Get bodies to render.
                List<ENTITY_t> entities = new List<ENTITY_t>();

                // Add the parts.
                for (int i = 0; i < m_Parts.Count; i++)
                    entities.Add(m_Parts[i]);

                // Add the part entities.
                for (int i = 0; i < m_AdditionalDisplayEntities.Count; i++)
                {
                    // Additional entities that fail IsTopology are skipped. Parts are added first,
                    // then additional topology, then every indicator point unconditionally. That
                    // order is the order in which path maps are built below.
                    if (EntityUtilities.IsTopology(m_AdditionalDisplayEntities[i]))
                        entities.Add(m_AdditionalDisplayEntities[i]);
                }

                // Add indicator points.
                entities.AddRange(m_IndicatorPoints);

                // When all three sources are empty, nothing inside runs. The model box,
                // tolerances, path maps and buffers are then not recreated, cleared or swapped.
                if (entities.Count > 0)
                {
                    // Get model's bounding box.
                    Box box = VisualisationUtilities.GetEntityBox(entities.ToArray());
                    // The box covers all collected entities, indicator points included, and only
                    // the primary display receives it. The view volume is read after this call, so
                    // the sag factor below is taken once the new box has been set.
                    m_PrimaryDisplayControl.SetModelBox(box);  // Primary display handles all bounding boxes.

                    // Get model's sag factor.
                    double sagFactor = Math.Sqrt(m_PrimaryDisplayControl.GetViewVolumeBox().Width + m_PrimaryDisplayControl.GetViewVolumeBox().Height);

                    // Create rendering tolerances.
                    RenderingTolerances renTols = new RenderingTolerances(box, sagFactor, 1.0);
                    // Computed tolerances come from the box, the sag factor and 1.0; a view volume
                    // of 300 by 100 gives a sag factor of sqrt(400) = 20. In custom mode the
                    // computed set is discarded for the stored one. Otherwise the computed set
                    // overwrites m_CustomRenderingTolerances, so that field always holds the
                    // latest computed values while custom mode is off.
                    if (m_UseCustomRenderingTolerances)
                        renTols = m_CustomRenderingTolerances;
                    else
                        m_CustomRenderingTolerances = renTols;

                    // Recreate the multiple item manager buffer.
                    MultipleItemManager<VisualisationModel>.CreateBufferedItemManager(m_DisplayID);

                    // Clear out buffer.
                    MultipleItemManager<VisualisationModel>.ClearItems(m_DisplayID);

                    // Reset path map.
                    m_PathMapCollection = new List<PathMap>();
                    // Path-map state is reset as a group so nothing from the previous redraw's
                    // bodies survives. m_PathMapCreated becomes true only if at least one body or
                    // assembly is decomposed below, so it stays false for ViewStyle.None.
                    m_PathMapCreated = false;
                    m_Map = new List<List<int>>();
                    // The facet and line collection reference lists are emptied, and their "set"
                    // flags cleared, together with the path maps they relate to.
                    m_facetRepresentationCollectionsRef = new List<VisualisationCollection>();
                    m_lineRepresentationCollectionsRef = new List<PolyLine>();
                    m_isFacetCollectionsSet = false;
                    m_isLineCollectionsSet = false;

                    // The colour2 definition is fetched once and used for every body and assembly
                    // lookup here. It is a different definition from the colour definition used
                    // later for per-collection item colours.
                    ATTDEF_t colour2AttDef = AttdefUtilities.GetColour2AttributeDefinition();
                    Color colour = Color.Empty;
                    List<TOPOL_t> renderedBodies = new List<TOPOL_t>();

                    // With ViewStyle.None no decomposition happens, so renderedBodies and m_Map
                    // stay empty. None also appears in no style list below, so neither the facet
                    // nor the line stage runs, yet both display buffers are still recreated,
                    // cleared and swapped at the end.
                    if (m_ViewStyle != ViewStyle.None)
                    {
                        for (int i = 0; i < entities.Count; i++)
                        {
                            // Bodies give one PathMap each; assemblies expand into many. An entity
                            // of any other class throws, which ends the whole redraw through the
                            // outer catch before any rendering.
                            if (EntityUtilities.GetEntityClass(entities[i]) == CLASS_t.body)
                            {
                                // The colour variable is declared outside the loop and passed by
                                // ref. It is reset for each body, so a body with no colour2
                                // attribute gets an empty colour.
                                colour = Color.Empty;
                                EntityUtilities.FindColourFromAttrib(entities[i], colour2AttDef, ref colour);
                                // The body is paired with the colour found for it, or Color.Empty
                                // when no colour2 attribute was found.
                                m_PathMapCollection.Add(new PathMap((BODY_t)entities[i], colour));
                                m_PathMapCreated = true;
                            }
                            else if (EntityUtilities.GetEntityClass(entities[i]) == CLASS_t.assembly)
                            {
                                // A fresh list per assembly means only that assembly's maps are
                                // appended to m_PathMapCollection, so each assembly's
                                // decomposition lands once and in entity order.
                                List<PathMap> colourTranslationMaps = new List<PathMap>();
                                int numberInstances = 0;
                                // DecomposeAssembly receives the colour2 definition and fills both
                                // ref arguments; only the list of maps is used after the call.
                                PathMap.DecomposeAssembly((ASSEMBLY_t)entities[i], colour2AttDef, ref numberInstances, ref colourTranslationMaps);

                                m_PathMapCollection.AddRange(colourTranslationMaps);

                                // The flag is set even if the assembly produced no maps, so it
                                // records that decomposition ran rather than that maps exist.
                                m_PathMapCreated = true;
                            }
                            else
                                throw new DisplayWindowException("", Workshop.GUI.Properties.Resources.TopologyNotSupportedForVisualisationDebug);
                        }

                        // This runs after every entity is decomposed. It yields renderedBodies,
                        // the flat body array passed to both faceting calls, and m_Map, which goes
                        // with m_PathMapCollection into ProcessVisualisationModels. Both must come
                        // from this one call for that later step to match.
                        PathMap.ProcessPathMap(m_PathMapCollection, ref renderedBodies, ref m_Map);
                    }

                    // Only the three shaded styles facet bodies. Shaded alone gets no line
                    // rendering below, and the two mixed styles get both.
                    if (m_ViewStyle == ViewStyle.Shaded || m_ViewStyle == ViewStyle.ShadedAndWireframe ||
                        m_ViewStyle == ViewStyle.ShadedWireframeAndSilhouettes)
                    {
                        // The first plugin result is consulted, and only when its type is string.
                        // With no answer, or a non-string first result, the default below is used.
                        PluginEventResult[] results = PluginManager.SendSynchronousEvent(new PluginEvent("GetWorkshopSetting", new PluginEventArgument("FacetingMethod", typeof(string))));
                        // The default applies whenever no plugin supplies a string, so facet_2 is
                        // what runs without a FacetingMethod setting.
                        string facetingMethod = "pk_topol_facet_2";
                        if (results.Length > 0)
                        {
                            if (results[0].ResultType == typeof(string))
                            {
                                facetingMethod = (string)results[0].Result;
                                // The value is trimmed and lower-cased before matching, so "
                                // PK_TOPOL_FACET_2 " selects the facet_2 branch. A value matching
                                // neither name throws UnknownFacetingMethod.
                                facetingMethod = facetingMethod.Trim().ToLower();
                            }
                        }

                        if (facetingMethod == "pk_topol_render_facet")
                        {
                            // In this branch the render call returns no result struct. Facets are
                            // read back afterwards from the FacetStruct item manager under
                            // m_DisplayID.
                            TOPOL.render_facet_o_t renderFacetOpts = new TOPOL.render_facet_o_t(true);

                            // Always create normals.
                            renderFacetOpts.go_option.go_normals = facet_go_normals_t.yes_c;

                            // Configure rendering tolerances.
                            if (renTols.CurveChordTolerance != 0)
                            {
                                // Zero means "not set": a tolerance gets its is_ flag and value
                                // only when non-zero. For example, CurveChordTolerance 0.5 sets
                                // both fields, while 0 leaves the option struct's defaults in
                                // place. The same rule applies to every tolerance below.
                                renderFacetOpts.control.is_curve_chord_tol = true;
                                renderFacetOpts.control.curve_chord_tol = renTols.CurveChordTolerance;
                            }
                            if (renTols.CurveChordAng != 0)
                            {
                                renderFacetOpts.control.is_curve_chord_ang = true;
                                renderFacetOpts.control.curve_chord_ang = renTols.CurveChordAng;
                            }
                            if (renTols.SurfacePlaneTolerance != 0)
                            {
                                renderFacetOpts.control.is_surface_plane_tol = true;
                                renderFacetOpts.control.surface_plane_tol = renTols.SurfacePlaneTolerance;
                            }
                            if (renTols.SurfacePlaneAng != 0)
                            {
                                renderFacetOpts.control.is_surface_plane_ang = true;
                                renderFacetOpts.control.surface_plane_ang = renTols.SurfacePlaneAng;
                            }
                            if (renTols.FacetPlaneTolerance != 0)
                            {
                                renderFacetOpts.control.is_facet_plane_tol = true;
                                renderFacetOpts.control.facet_plane_tol = renTols.FacetPlaneTolerance;
                            }
                            if (renTols.FacetPlaneAng != 0)
                            {
                                renderFacetOpts.control.is_facet_plane_ang = true;
                                renderFacetOpts.control.facet_plane_ang = renTols.FacetPlaneAng;
                            }
                            if (renTols.MaxFacetWidth != 0)
                            {
                                renderFacetOpts.control.is_max_facet_width = true;
                                renderFacetOpts.control.max_facet_width = renTols.MaxFacetWidth;
                            }
                            if (renTols.MinFacetWidth != 0)
                            {
                                renderFacetOpts.control.is_min_facet_width = true;
                                renderFacetOpts.control.min_facet_width = renTols.MinFacetWidth;
                            }

                            // Configure shape.
                            string facetShape = Utilities.GetStringWorkshopSetting("FacetShape");
                            // String settings are lower-cased but not trimmed, unlike the faceting
                            // method. So "Convex" matches convex_c, but " convex" falls through
                            // and throws UnknownFacetShape.
                            if (facetShape.ToLower() == "convex")
                                renderFacetOpts.control.shape = facet_shape_t.convex_c;
                            else if (facetShape.ToLower() == "cut")
                                renderFacetOpts.control.shape = facet_shape_t.cut_c;
                            else if (facetShape.ToLower() == "any")
                                renderFacetOpts.control.shape = facet_shape_t.any_c;
                            else
                                throw new DisplayWindowException("", Workshop.GUI.Properties.Resources.UnknownFacetShapeDebug);

                            // Configure match.
                            string facetMatch = Utilities.GetStringWorkshopSetting("FacetMatch");
                            // "geometry", "topology" and "trimmed" map to geom_c, topol_c and
                            // trim_topol_c. Matching is case-insensitive only, and any other text
                            // throws before rendering.
                            if (facetMatch.ToLower() == "geometry")
                                renderFacetOpts.control.match = facet_match_t.geom_c;
                            else if (facetMatch.ToLower() == "topology")
                                renderFacetOpts.control.match = facet_match_t.topol_c;
                            else if (facetMatch.ToLower() == "trimmed")
                                renderFacetOpts.control.match = facet_match_t.trim_topol_c;
                            else
                                throw new DisplayWindowException("", Workshop.GUI.Properties.Resources.UnknownFacetMatchTypeDebug);

                            // Configure over wire edges.
                            bool overWireEdges = Utilities.GetBoolWorkshopSetting("FacetOverWireEdges");
                            // Each boolean workshop setting maps straight onto a yes/no enum pair;
                            // the same pattern follows for quality, inflection and small-feature
                            // settings.
                            if (overWireEdges)
                                renderFacetOpts.control.wire_edges = facet_wire_edges_t.from_fin_c;
                            else
                                renderFacetOpts.control.wire_edges = facet_wire_edges_t.ignore_c;

                            // Configure quality.
                            bool performQualityChecks = Utilities.GetBoolWorkshopSetting("PerformExtraFacetQualityChecks");
                            if (performQualityChecks)
                                renderFacetOpts.control.quality = facet_quality_t.yes_c;
                            else
                                renderFacetOpts.control.quality = facet_quality_t.no_c;

                            // Configure inflection refinement.
                            bool refineAroundPointsInflection = Utilities.GetBoolWorkshopSetting("RefineFacetsAroundPointsOfInflection");
                            if (refineAroundPointsInflection)
                                renderFacetOpts.control.inflect = facet_inflect_t.yes_c;
                            else
                                renderFacetOpts.control.inflect = facet_inflect_t.no_c;

                            // Configure ignore small features.
                            bool ignoreSmallFeatures = Utilities.GetBoolWorkshopSetting("IgnoreSmallFeatures");
                            // Small-feature ignoring is set independently of the ignore scope and
                            // value below. Those two are still read and validated when this flag
                            // is false, so an invalid scope throws either way.
                            if (ignoreSmallFeatures)
                                renderFacetOpts.control.ignore = facet_ignore_t.small_c;
                            else
                                renderFacetOpts.control.ignore = facet_ignore_t.none_c;

                            // Configure ignore scope.
                            string ignoreScope = Utilities.GetStringWorkshopSetting("IgnoreScope");
                            // Only "global" and "local", in any case, are accepted; anything else
                            // aborts the redraw.
                            if (ignoreScope.ToLower() == "global")
                                renderFacetOpts.control.ignore_scope = facet_ignore_scope_t.global_c;
                            else if (ignoreScope.ToLower() == "local")
                                renderFacetOpts.control.ignore_scope = facet_ignore_scope_t.local_c;
                            else
                                throw new DisplayWindowException("", Workshop.GUI.Properties.Resources.UnknownIgnoreScopeDebug);

                            // Configure ignore value.
                            renderFacetOpts.control.ignore_value = Utilities.GetDoubleWorkshopSetting("IgnoreValue");

                            // Configure symmetrical multiprocessing.
                            bool useSMP = Utilities.GetBoolWorkshopSetting("UseSMPInRendering");
                            // In this branch the SMP setting controls go_interleaved on go_option,
                            // whereas the facet_2 branch maps the same setting to choice.smp.
                            if (useSMP)
                                renderFacetOpts.go_option.go_interleaved = facet_go_interleaved_t.yes_c;
                            else
                                renderFacetOpts.go_option.go_interleaved = facet_go_interleaved_t.no_c;

                            // Create multiple item manager buffers.
                            MultipleItemManager<PolyLine>.CreateBufferedItemManager(m_DisplayID);
                            // The FacetStruct default buffer is set before the render call, and
                            // its items are cleared again after they are read. Items from this
                            // redraw are therefore not left for the next one.
                            MultipleItemManager<FacetStruct>.SetDefaultBuffer(m_DisplayID);

                            // Debug rendering.
                            if (m_OutputRenderingDebugXML && (m_RenderingDebugXMLFilename != ""))
                            {
                                // Journalling is switched off before the debug report starts. A
                                // failure here throws before any file is deleted or opened.
                                pk_err = SESSION.set_journalling(false);
                                if (pk_err != ERROR.code_t.no_errors)
                                    throw new DisplayWindowException("", Workshop.GUI.Properties.Resources.CouldNotTurnOffJournallingDebug);

                                // The debug file sits beside the configured file, with a suffix
                                // naming the call; for example "logs\run.xml" becomes
                                // "logs\run_render_facet.xml".
                                string debugFilename = Path.GetDirectoryName(m_RenderingDebugXMLFilename) + Path.DirectorySeparatorChar +
                                    Path.GetFileNameWithoutExtension(m_RenderingDebugXMLFilename) + "_render_facet.xml";
                                // An existing report from an earlier redraw is deleted first, so
                                // the report that follows is written to a file that did not exist.
                                if (File.Exists(debugFilename))
                                    File.Delete(debugFilename);
                                PK_DEBUG.report_start_o_t debugStartOpts = new PK_DEBUG.report_start_o_t(true);
                                // fixed pins the converted byte array only for the duration of
                                // report_start, so the pointer is used inside the block alone.
                                fixed (byte* filename = StringUtilities.StringToByteArray(debugFilename))
                                { pk_err = PK_DEBUG.UNCLASSED.report_start(filename, &debugStartOpts); }
                                if (pk_err != ERROR.code_t.no_errors)
                                    throw new DisplayWindowException("", Workshop.GUI.Properties.Resources.CouldNotStartDebugXMLFileDebug);
                            }

                            // The body array is pinned for the call. Transforms are passed as
                            // null, so facets come from the bodies as held in renderedBodies, with
                            // only the view transform applied.
                            fixed (TOPOL_t* bodyF = renderedBodies.ToArray())
                            { pk_err = TOPOL.render_facet(renderedBodies.Count, bodyF, null, viewTransf, &renderFacetOpts); }

                            // The report is stopped before the render result is checked, so it is
                            // closed even when rendering failed. If stopping fails, that exception
                            // is the one thrown and the render error code is not reported.
                            if (m_OutputRenderingDebugXML && (m_RenderingDebugXMLFilename != ""))
                            {
                                ERROR.code_t err = PK_DEBUG.UNCLASSED.report_stop();
                                if (err != ERROR.code_t.no_errors)
                                    throw new DisplayWindowException("", Workshop.GUI.Properties.Resources.CouldNotStopDebugXMLFileDebug);
                            }

                            if (pk_err != ERROR.code_t.no_errors)
                                throw new DisplayWindowException("", Workshop.GUI.Properties.Resources.PKTopolRenderFacetErrorDebug + " " + pk_err.ToString());
                            else
                            {
                                // Buffers are swapped before GetItems, so the facets read are
                                // those gathered into the default buffer during the call.
                                MultipleItemManager<FacetStruct>.SwapBuffers(m_DisplayID);
                                FacetStruct[] modelsToAdd = MultipleItemManager<FacetStruct>.GetItems(m_DisplayID);
                                VisualisationModel[] visModelsToAdd = VisualisationUtilities.ConvertFacetsToModels(modelsToAdd);

                                // Models pass by ref, so this step may replace the array.
                                // Everything after it uses the returned models, which are matched
                                // against the path maps and m_Map built above.
                                PathMap.ProcessVisualisationModels(true, m_PathMapCollection, m_Map, ref visModelsToAdd);

                                MultipleItemManager<FacetStruct>.ClearItems(m_DisplayID);

                                // Item colours use the colour definition, not colour2. Each
                                // collection takes the colour of its first item entity, or
                                // Color.Empty when that entity has none.
                                ATTDEF_t colourDef = AttdefUtilities.GetColourAttributeDefinition();

                                // Update the item colours.
                                foreach (VisualisationModel model in visModelsToAdd)
                                {
                                    foreach (VisualisationCollection col in model.Collections)
                                    {
                                        // The colour is reset for every collection, so a
                                        // collection without the attribute does not inherit the
                                        // previous collection's colour.
                                        Color itemCol = Color.Empty;
                                        EntityUtilities.FindColourFromAttrib((ENTITY_t)col.ItemEntityIDs[0], colourDef, ref itemCol);
                                        col.ItemColour = itemCol;
                                    }
                                }

                                // The array returned by UpdatePickedEntities, not the converted
                                // one, is what gets added to the display buffer.
                                visModelsToAdd = UpdatePickedEntities(visModelsToAdd);

                                // Add facet models to display.
                                for (int i = 0; i < visModelsToAdd.Length; i++)
                                    MultipleItemManager<VisualisationModel>.AddItem(m_DisplayID, visModelsToAdd[i]);
                            }
                        }
                        else if (facetingMethod == "pk_topol_facet_2")
                        {
                            // facet_2 returns its data in renderFacetResults, unlike render_facet.
                            // These choice flags ask for the fin, point, normal, facet-to-face and
                            // fin-to-edge tables that ConvertFacetsToModels reads from that
                            // struct.
                            TOPOL.facet_2_o_t facet2Opts = new TOPOL.facet_2_o_t(true);
                            facet2Opts.choice.facet_fin = true;
                            facet2Opts.choice.fin_data = true;
                            facet2Opts.choice.data_point_idx = true;
                            facet2Opts.choice.data_normal_idx = true;
                            facet2Opts.choice.point_vec = true;
                            facet2Opts.choice.normal_vec = true;
                            facet2Opts.choice.facet_face = true;
                            facet2Opts.choice.fin_edge = true;

                            // Configure rendering tolerances.
                            if (renTols.CurveChordTolerance != 0)
                            {
                                // The same non-zero rule as the render_facet branch: a zero
                                // tolerance leaves the flag false and the default value in place.
                                facet2Opts.control.is_curve_chord_tol = true;
                                facet2Opts.control.curve_chord_tol = renTols.CurveChordTolerance;
                            }
                            if (renTols.CurveChordAng != 0)
                            {
                                facet2Opts.control.is_curve_chord_ang = true;
                                facet2Opts.control.curve_chord_ang = renTols.CurveChordAng;
                            }
                            if (renTols.SurfacePlaneTolerance != 0)
                            {
                                facet2Opts.control.is_surface_plane_tol = true;
                                facet2Opts.control.surface_plane_tol = renTols.SurfacePlaneTolerance;
                            }
                            if (renTols.SurfacePlaneAng != 0)
                            {
                                facet2Opts.control.is_surface_plane_ang = true;
                                facet2Opts.control.surface_plane_ang = renTols.SurfacePlaneAng;
                            }
                            if (renTols.FacetPlaneTolerance != 0)
                            {
                                facet2Opts.control.is_facet_plane_tol = true;
                                facet2Opts.control.facet_plane_tol = renTols.FacetPlaneTolerance;
                            }
                            if (renTols.FacetPlaneAng != 0)
                            {
                                facet2Opts.control.is_facet_plane_ang = true;
                                facet2Opts.control.facet_plane_ang = renTols.FacetPlaneAng;
                            }
                            if (renTols.MaxFacetWidth != 0)
                            {
                                facet2Opts.control.is_max_facet_width = true;
                                facet2Opts.control.max_facet_width = renTols.MaxFacetWidth;
                            }
                            if (renTols.MinFacetWidth != 0)
                            {
                                facet2Opts.control.is_min_facet_width = true;
                                facet2Opts.control.min_facet_width = renTols.MinFacetWidth;
                            }

                            // Configure shape.
                            string facetShape = Utilities.GetStringWorkshopSetting("FacetShape");
                            // Shape, match, wire-edge, quality, inflection and ignore settings are
                            // read and validated exactly as in the render_facet branch, so both
                            // methods throw on the same bad values.
                            if (facetShape.ToLower() == "convex")
                                facet2Opts.control.shape = facet_shape_t.convex_c;
                            else if (facetShape.ToLower() == "cut")
                                facet2Opts.control.shape = facet_shape_t.cut_c;
                            else if (facetShape.ToLower() == "any")
                                facet2Opts.control.shape = facet_shape_t.any_c;
                            else
                                throw new DisplayWindowException("", Workshop.GUI.Properties.Resources.UnknownFacetShapeDebug);

                            // Configure match.
                            string facetMatch = Utilities.GetStringWorkshopSetting("FacetMatch");
                            if (facetMatch.ToLower() == "geometry")
                                facet2Opts.control.match = facet_match_t.geom_c;
                            else if (facetMatch.ToLower() == "topology")
                                facet2Opts.control.match = facet_match_t.topol_c;
                            else if (facetMatch.ToLower() == "trimmed")
                                facet2Opts.control.match = facet_match_t.trim_topol_c;
                            else
                                throw new DisplayWindowException("", Workshop.GUI.Properties.Resources.UnknownFacetMatchTypeDebug);

                            // Configure over wire edges.
                            bool overWireEdges = Utilities.GetBoolWorkshopSetting("FacetOverWireEdges");
                            if (overWireEdges)
                                facet2Opts.control.wire_edges = facet_wire_edges_t.from_fin_c;
                            else
                                facet2Opts.control.wire_edges = facet_wire_edges_t.ignore_c;

                            // Configure quality.
                            bool performQualityChecks = Utilities.GetBoolWorkshopSetting("PerformExtraFacetQualityChecks");
                            if (performQualityChecks)
                                facet2Opts.control.quality = facet_quality_t.yes_c;
                            else
                                facet2Opts.control.quality = facet_quality_t.no_c;

                            // Configure inflection refinement.
                            bool refineAroundPointsInflection = Utilities.GetBoolWorkshopSetting("RefineFacetsAroundPointsOfInflection");
                            if (refineAroundPointsInflection)
                                facet2Opts.control.inflect = facet_inflect_t.yes_c;
                            else
                                facet2Opts.control.inflect = facet_inflect_t.no_c;

                            // Configure ignore small features.
                            bool ignoreSmallFeatures = Utilities.GetBoolWorkshopSetting("IgnoreSmallFeatures");
                            if (ignoreSmallFeatures)
                                facet2Opts.control.ignore = facet_ignore_t.small_c;
                            else
                                facet2Opts.control.ignore = facet_ignore_t.none_c;

                            // Configure ignore scope.
                            string ignoreScope = Utilities.GetStringWorkshopSetting("IgnoreScope");
                            if (ignoreScope.ToLower() == "global")
                                facet2Opts.control.ignore_scope = facet_ignore_scope_t.global_c;
                            else if (ignoreScope.ToLower() == "local")
                                facet2Opts.control.ignore_scope = facet_ignore_scope_t.local_c;
                            else
                                throw new DisplayWindowException("", Workshop.GUI.Properties.Resources.UnknownIgnoreScopeDebug);

                            // Configure ignore value.
                            facet2Opts.control.ignore_value = Utilities.GetDoubleWorkshopSetting("IgnoreValue");

                            // Configure symmetrical multiprocessing.
                            bool useSMP = Utilities.GetBoolWorkshopSetting("UseSMPInRendering");
                            // The SMP setting is written to choice.smp here, rather than to a
                            // go_option field.
                            if (useSMP)
                                facet2Opts.choice.smp = facet_smp_t.yes_c;
                            else
                                facet2Opts.choice.smp = facet_smp_t.no_c;

                            // The results struct is filled by facet_2 and freed only on the
                            // success path after conversion.
                            TOPOL.facet_2_r_t renderFacetResults = new TOPOL.facet_2_r_t();

                            // Debug rendering.
                            if (m_OutputRenderingDebugXML && (m_RenderingDebugXMLFilename != ""))
                            {
                                pk_err = SESSION.set_journalling(false);
                                if (pk_err != ERROR.code_t.no_errors)
                                    throw new DisplayWindowException("", Workshop.GUI.Properties.Resources.CouldNotTurnOffJournallingDebug);                                    

                                // The suffix differs from the other branches, so "logs\run.xml"
                                // gives "logs\run_facet_2.xml", and reports from different calls
                                // do not overwrite each other.
                                string debugFilename = Path.GetDirectoryName(m_RenderingDebugXMLFilename) + Path.DirectorySeparatorChar +
                                    Path.GetFileNameWithoutExtension(m_RenderingDebugXMLFilename) + "_facet_2.xml";
                                if (File.Exists(debugFilename))
                                    File.Delete(debugFilename);
                                PK_DEBUG.report_start_o_t debugStartOpts = new PK_DEBUG.report_start_o_t(true);
                                fixed (byte* filename = StringUtilities.StringToByteArray(debugFilename))
                                { pk_err = PK_DEBUG.UNCLASSED.report_start(filename, &debugStartOpts); }
                                if (pk_err != ERROR.code_t.no_errors)
                                    throw new DisplayWindowException("", Workshop.GUI.Properties.Resources.CouldNotStartDebugXMLFileDebug);
                            }

                            // The body array is pinned for the call, with null transforms, as in
                            // the render_facet branch.
                            fixed (TOPOL_t* bodyF = renderedBodies.ToArray())
                            { pk_err = TOPOL.facet_2(renderedBodies.Count, bodyF, null, &facet2Opts, &renderFacetResults); }

                            if (m_OutputRenderingDebugXML && (m_RenderingDebugXMLFilename != ""))
                            {
                                ERROR.code_t err = PK_DEBUG.UNCLASSED.report_stop();
                                if (err != ERROR.code_t.no_errors)
                                    throw new DisplayWindowException("", Workshop.GUI.Properties.Resources.CouldNotStopDebugXMLFileDebug);
                            }

                            // On failure the error code is appended to the resource text and
                            // thrown, after the debug report has already been stopped.
                            if (pk_err == ERROR.code_t.no_errors)
                            {
                                VisualisationModel[] visModelsToAdd = VisualisationUtilities.ConvertFacetsToModels(renderFacetResults);
                                // Results are freed immediately after conversion; nothing after
                                // this line reads renderFacetResults.
                                TOPOL.facet_2_r_f(&renderFacetResults);

                                // The shared path-map state is applied to the facet_2 models just
                                // as for render_facet.
                                PathMap.ProcessVisualisationModels(true, m_PathMapCollection, m_Map, ref visModelsToAdd);

                                ATTDEF_t colourDef = AttdefUtilities.GetColourAttributeDefinition();

                                // Update the item colours.
                                foreach (VisualisationModel model in visModelsToAdd)
                                {
                                    foreach (VisualisationCollection col in model.Collections)
                                    {
                                        // The colour starts empty for each collection, so a
                                        // missing attribute yields Color.Empty rather than the
                                        // previous collection's colour.
                                        Color itemCol = Color.Empty;
                                        EntityUtilities.FindColourFromAttrib((ENTITY_t)col.ItemEntityIDs[0], colourDef, ref itemCol);
                                        col.ItemColour = itemCol;
                                    }
                                }

                                // The models returned here, including any picked-entity changes,
                                // are the ones added to the display buffer.
                                visModelsToAdd = UpdatePickedEntities(visModelsToAdd);

                                // Add facet models to display.
                                for (int i = 0; i < visModelsToAdd.Length; i++)
                                    MultipleItemManager<VisualisationModel>.AddItem(m_DisplayID, visModelsToAdd[i]);
                            }
                            else
                                throw new DisplayWindowException("", Workshop.GUI.Properties.Resources.PKTopolFacet2ErrorDebug + " " + pk_err.ToString());
                        }
                        else
                            throw new DisplayWindowException("", Workshop.GUI.Properties.Resources.UnknownFacetingMethodDebug);
                    }

                    // The line stage runs for every style that has wireframe or silhouettes; only
                    // None and Shaded skip it.
                    if (m_ViewStyle == ViewStyle.ShadedAndWireframe ||
                        m_ViewStyle == ViewStyle.ShadedWireframeAndSilhouettes ||
                        m_ViewStyle == ViewStyle.Wireframe || m_ViewStyle == ViewStyle.WireframeAndSilhouettes ||
                        m_ViewStyle == ViewStyle.WireframeHidden ||
                        m_ViewStyle == ViewStyle.Silhouettes || m_ViewStyle == ViewStyle.WireframeHiddenAndSilhouettes)
                    {
                        if (entities.Count > 0)
                        {
                            // Edge, silhouette and visibility options are set per style. For
                            // example, WireframeHidden gives no edges, silhouettes with normals
                            // and hloh; Silhouettes gives no edges, silhouettes and all_c.
                            // ShadedAndWireframe with m_RenderShadedAndWireframeAsHidden set is
                            // treated like WireframeHidden.
                            TOPOL.render_line_o_t renderLineOpts = new TOPOL.render_line_o_t(true);

                            // Configure rendering style.
                            if (((m_ViewStyle == ViewStyle.ShadedAndWireframe) && m_RenderShadedAndWireframeAsHidden == false) ||
                                ((m_ViewStyle == ViewStyle.ShadedWireframeAndSilhouettes) && m_RenderShadedAndWireframeAsHidden == false) ||
                                m_ViewStyle == ViewStyle.Wireframe || m_ViewStyle == ViewStyle.WireframeAndSilhouettes || m_ViewStyle == ViewStyle.WireframeHiddenAndSilhouettes)
                            {
                                // Edges are drawn for plain wireframe styles,
                                // WireframeHiddenAndSilhouettes, and the two shaded-and-wireframe
                                // styles when they are not rendered as hidden.
                                renderLineOpts.edge = render_edge_t.yes_c;
                            }
                            else
                                renderLineOpts.edge = render_edge_t.no_c;
                            if (m_ViewStyle == ViewStyle.ShadedWireframeAndSilhouettes ||
                                ((m_ViewStyle == ViewStyle.ShadedAndWireframe) && m_RenderShadedAndWireframeAsHidden) ||
                                m_ViewStyle == ViewStyle.WireframeAndSilhouettes || m_ViewStyle == ViewStyle.WireframeHidden ||
                                m_ViewStyle == ViewStyle.WireframeHiddenAndSilhouettes ||
                                m_ViewStyle == ViewStyle.Silhouettes)
                            {
                                // ShadedWireframeAndSilhouettes gets silhouettes whether or not it
                                // is rendered as hidden. ShadedAndWireframe gets them only when
                                // rendered as hidden.
                                renderLineOpts.silhouette = render_silhouette_t.with_norm_c;
                            }
                            else
                                renderLineOpts.silhouette = render_silhouette_t.no_c;
                            if (m_ViewStyle == ViewStyle.WireframeHidden || m_ViewStyle == ViewStyle.WireframeHiddenAndSilhouettes ||
                                (m_ViewStyle == ViewStyle.ShadedAndWireframe && m_RenderShadedAndWireframeAsHidden) ||
                                (m_ViewStyle == ViewStyle.ShadedWireframeAndSilhouettes && m_RenderShadedAndWireframeAsHidden))
                            {
                                // The hidden cases are tested first, so
                                // WireframeHiddenAndSilhouettes gets hloh even though it also
                                // appears in the next condition. Hidden
                                // ShadedWireframeAndSilhouettes likewise gets hloh rather than
                                // no_c.
                                renderLineOpts.visibility = render_vis_t.hloh_c;
                            }
                            else if (m_ViewStyle == ViewStyle.ShadedWireframeAndSilhouettes ||
                                m_ViewStyle == ViewStyle.WireframeAndSilhouettes || m_ViewStyle == ViewStyle.WireframeHiddenAndSilhouettes)
                            {
                                // Only non-hidden ShadedWireframeAndSilhouettes and
                                // WireframeAndSilhouettes reach no_c; the remaining styles fall to
                                // all_c.
                                renderLineOpts.visibility = render_vis_t.no_c;
                            }
                            else
                                renderLineOpts.visibility = render_vis_t.all_c;

                            // Configure tolerances.
                            if (renTols.CurveChordTolerance != 0)
                            {
                                // Only the two curve tolerances apply to line rendering, under the
                                // same non-zero rule. The surface, facet and width tolerances are
                                // not passed here.
                                renderLineOpts.is_curve_chord_tol = true;
                                renderLineOpts.curve_chord_tol = renTols.CurveChordTolerance;
                            }
                            if (renTols.CurveChordAng != 0)
                            {
                                renderLineOpts.is_curve_chord_ang = true;
                                renderLineOpts.curve_chord_ang = renTols.CurveChordAng;
                            }

                            // Create multiple item manager buffers.
                            MultipleItemManager<PolyLine>.CreateBufferedItemManager(m_DisplayID);
                            // Both managers are created, cleared and set to their default buffer
                            // before the call, so the polylines and points read afterwards come
                            // only from this render.
                            MultipleItemManager<VisualisationPoint>.CreateBufferedItemManager(m_DisplayID);

                            // Clear out buffers.
                            MultipleItemManager<PolyLine>.ClearItems(m_DisplayID);
                            MultipleItemManager<VisualisationPoint>.ClearItems(m_DisplayID);

                            // Set the buffers to default.
                            MultipleItemManager<PolyLine>.SetDefaultBuffer(m_DisplayID);
                            MultipleItemManager<VisualisationPoint>.SetDefaultBuffer(m_DisplayID);

                            // Debug rendering.
                            if (m_OutputRenderingDebugXML && (m_RenderingDebugXMLFilename != ""))
                            {
                                // Journalling and debug-report start follow the facet branches,
                                // with a "_render_line.xml" suffix on the report file.
                                pk_err = SESSION.set_journalling(false);
                                if (pk_err != ERROR.code_t.no_errors)
                                    throw new DisplayWindowException("", Workshop.GUI.Properties.Resources.CouldNotTurnOffJournallingDebug);

                                string debugFilename = Path.GetDirectoryName(m_RenderingDebugXMLFilename) + Path.DirectorySeparatorChar +
                                    Path.GetFileNameWithoutExtension(m_RenderingDebugXMLFilename) + "_render_line.xml";
                                if (File.Exists(debugFilename))
                                    File.Delete(debugFilename);
                                PK_DEBUG.report_start_o_t debugStartOpts = new PK_DEBUG.report_start_o_t(true);
                                fixed (byte* filename = StringUtilities.StringToByteArray(debugFilename))
                                { pk_err = PK_DEBUG.UNCLASSED.report_start(filename, &debugStartOpts); }
                                if (pk_err != ERROR.code_t.no_errors)
                                    throw new DisplayWindowException("", Workshop.GUI.Properties.Resources.CouldNotStartDebugXMLFileDebug);
                            }

                            List<TOPOL_t> renderBodies = new List<TOPOL_t>();
                            List<TRANSF_t> renderBodyTransforms = new List<TRANSF_t>();

                            // Unlike the facet calls, line rendering takes bodies and their
                            // transforms from the path maps rather than renderedBodies. Only
                            // renderBodies.Count is passed, so the two lists must have the same
                            // length and order.
                            PathMap.ExtractBodiesAndTransfsFromPathMap(m_PathMapCollection, ref renderBodies, ref renderBodyTransforms);

                            fixed (TOPOL_t* bodyF = renderBodies.ToArray())
                            {
                                // Both arrays are pinned together, so body i is rendered with
                                // transform i and the view transform.
                                fixed (TRANSF_t* bodyTransfsF = renderBodyTransforms.ToArray())
                                { pk_err = TOPOL.render_line(renderBodies.Count, bodyF, bodyTransfsF, viewTransf, &renderLineOpts); }
                            }

                            if (m_OutputRenderingDebugXML && (m_RenderingDebugXMLFilename != ""))
                            {
                                // The report stops before pk_err is checked. A stop failure throws
                                // first and hides any render_line error code.
                                ERROR.code_t err = PK_DEBUG.UNCLASSED.report_stop();
                                if (err != ERROR.code_t.no_errors)
                                    throw new DisplayWindowException("", Workshop.GUI.Properties.Resources.CouldNotStopDebugXMLFileDebug);
                            }

                            if (pk_err != ERROR.code_t.no_errors)
                                throw new DisplayWindowException("", Workshop.GUI.Properties.Resources.PKTopolRenderLineErrorDebug + " " + pk_err.ToString());
                            else
                            {
                                // Both buffers are swapped before reading, and only the PolyLine
                                // items are cleared afterwards.
                                MultipleItemManager<PolyLine>.SwapBuffers(m_DisplayID);
                                MultipleItemManager<VisualisationPoint>.SwapBuffers(m_DisplayID);
                                PolyLine[] modelsToAdd = MultipleItemManager<PolyLine>.GetItems(m_DisplayID);
                                VisualisationPoint[] pointsToAdd = MultipleItemManager<VisualisationPoint>.GetItems(m_DisplayID);
                                VisualisationModel[] visModelsToAdd = VisualisationUtilities.ConvertPolyLinesToModels(modelsToAdd);
                                MultipleItemManager<PolyLine>.ClearItems(m_DisplayID);

                                // All points go into one extra collection on the first polyline
                                // model. With no polyline models, the points are not added to any
                                // model.
                                if (visModelsToAdd.Length > 0)
                                    visModelsToAdd[0].AddCollections(new VisualisationCollection(null, null, null, pointsToAdd, Color.Empty));

                                // Add curve models to display.
                                for (int i = 0; i < visModelsToAdd.Length; i++)
                                    MultipleItemManager<VisualisationModel>.AddItem(m_DisplayID, visModelsToAdd[i]);

                                visModelsToAdd = UpdatePickedEntities(visModelsToAdd);
                            }
                        }
                    }

                    // The geometry buffer has its own key. It is recreated and cleared on every
                    // redraw, even for styles that skip RedrawGeometry, so those styles leave it
                    // empty.
                    MultipleItemManager<VisualisationModel>.CreateBufferedItemManager(m_DisplayID + "_geometry");

                    // Clear out geometry buffer.
                    MultipleItemManager<VisualisationModel>.ClearItems(m_DisplayID + "_geometry");

                    // The same style list as the line stage. RedrawGeometry receives the same
                    // tolerances the body rendering used.
                    if (m_ViewStyle == ViewStyle.ShadedAndWireframe || 
                        m_ViewStyle == ViewStyle.ShadedWireframeAndSilhouettes ||
                        m_ViewStyle == ViewStyle.Wireframe || m_ViewStyle == ViewStyle.WireframeAndSilhouettes 
                        || m_ViewStyle == ViewStyle.WireframeHidden || 
                        m_ViewStyle == ViewStyle.Silhouettes || m_ViewStyle == ViewStyle.WireframeHiddenAndSilhouettes)
                    {
                        // Draw geometry.
                        RedrawGeometry(renTols);
                    }

                    // Both swaps come last, after every AddItem. An exception anywhere earlier
                    // leaves both buffers unswapped.
                    MultipleItemManager<VisualisationModel>.SwapBuffers(m_DisplayID);
                    MultipleItemManager<VisualisationModel>.SwapBuffers(m_DisplayID + "_geometry");
                }
            }
            catch (Exception ex)
            {
                // The user-facing and debug resource texts are combined with the original
                // exception as inner exception. The cursor is still restored by the finally block.
                throw new DisplayWindowException(Workshop.GUI.Properties.Resources.CouldNotRedrawDisplayWindow,
                    Workshop.GUI.Properties.Resources.CouldNotRedrawDisplayWindowDebug, ex);
            }
            finally
            {
                // This runs on every exit path, so the wait cursor set at the start never remains
                // after the method returns or throws.
                PluginManager.SendSynchronousEvent(new PluginEvent("SetApplicationCursor", new PluginEventArgument(System.Windows.Forms.Cursors.Arrow)));
            }
        }
    }
}
