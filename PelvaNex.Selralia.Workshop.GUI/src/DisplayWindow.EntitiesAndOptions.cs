using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Display;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Application;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation;
using PelvaNex.Selralia.PK_.Unsafe;
using PelvaNex.Selralia.Workshop.GUI.Exceptions;

namespace PelvaNex.Selralia.Workshop.GUI
{
    /// <summary>
    /// This class acts as a display window container i.e. it houses the main display control from the parent form.
    /// The class has the potential to also hold other display controls such as a WPF display control (see HybridDisplayWindow).
    /// This class is used to house the display control for the main parts of Workshop i.e. 
    /// the core API methods, sample applications and the visualisation API. The controls can also be 
    /// added to a tab control to provide a tabbed display window and the control itself can be scaled and 
    /// positioned using the designer in Visual Studio.
    /// </summary>
    public partial class DisplayWindow : System.Windows.Forms.Form
    {
        // Topology class tokens of the picked entities
        private const int TopolClassEdge = 5002;
        /// <summary>
        /// These are the class tokens compared against the result of GetEntityClass when deciding
        /// how a picked entity is recoloured.
        /// </summary>
        private const int TopolClassFace = 5004;
        private const int TopolClassShell = 5006;
        private const int TopolClassRegion = 5007;
        private const int TopolClassBody = 5008;

        #region Public Methods

        /// <summary>
        /// Method to add an alternative display control to the display window. All these display controls
        /// will be added as new tabs to the tab control.
        /// </summary>
        /// <param name="control">The display control to add to the display window</param>
        public void AddAlternativeDisplayControls(DisplayControl control)
        {
            try
            {
                // The control is tracked in the alternative list and also added to this form's
                // Controls, so it is shown as well as remembered.
                m_AlternativeDisplayControls.Add(control);
                this.Controls.Add(control);
            }
            catch (Exception ex)
            {
                throw new DisplayWindowException(Properties.Resources.CouldNotAddAlternativeDisplayControl,
                                                 Properties.Resources.CouldNotAddAlternativeDisplayControlDebug,
                                                 ex);
            }
        }

        /// <summary>
        /// Method to add an additional entity to the list of entities to display (in addition to those being 
        /// displayed in the current part tree from the application).
        /// </summary>
        /// <param name="entity">The entity to add to the list of additional display entities</param>
        public void AddAdditionalDisplayEntity(ENTITY_t entity)
        {
            try
            {
                m_AdditionalDisplayEntities.Add(entity);
            }
            catch (Exception ex)
            {
                throw new DisplayWindowException(Properties.Resources.CouldNotAddEntityToDisplayWindow,
                                                 Properties.Resources.CouldNotAddEntityToDisplayWindowDebug,
                                                 ex);
            }
        }

        /// <summary>
        /// Method to add some point entities to the display i.e to show the entities in
        /// addition to faces, edges or points that have been selected. Can be used to 
        /// indicate the presence of, say, vectors in a picked local coordinate system.
        /// </summary>
        /// <param name="indicatorVectorsAndTransfs">Pairs of vectors to indicate and their corresponding transforms</param>
        /// <exception cref="DisplayWindowException">Thrown if the points can't be created</exception>
        public unsafe void AddIndicatorPoints(Pair<VECTOR_t, TRANSF_t>[] indicatorVectorsAndTransfs)
        {
            ERROR.code_t returnCode = ERROR.code_t.PK_ERROR_no_errors;

            try
            {
                // An empty array creates nothing and leaves every list unchanged.
                if (indicatorVectorsAndTransfs.Length > 0)
                {
                    // A single point tag and definition are reused for every entry. Each
                    // POINT.create call writes a new tag, which is stored before the next
                    // iteration overwrites it.
                    POINT_t point = (POINT_t)ENTITY_t.@null;
                    POINT_sf_t pointDef = new POINT_sf_t();
                    VECTOR_t pos = new VECTOR_t();

                    for (int count = 0; count < indicatorVectorsAndTransfs.Length; count++)
                    {
                        pos = indicatorVectorsAndTransfs[count].First;

                        pointDef.position.coord[0] = pos.coord[0];
                        pointDef.position.coord[1] = pos.coord[1];
                        pointDef.position.coord[2] = pos.coord[2];

                        // If creation fails part-way through, the points already created stay in
                        // m_IndicatorPoints and the picked lists. The exception thrown here is
                        // wrapped again by the catch below.
                        returnCode = POINT.create(&pointDef, &point);

                        if (returnCode != ERROR.code_t.PK_ERROR_no_errors)
                        {
                            throw new DisplayWindowException("",
                                                             Properties.Resources.
                                                                 CouldNotCreatePointDebug);
                        }

                        m_IndicatorPoints.Add(point);

                        // Also add this point to the list of picked entities
                        // so that when return is hit, they are removed from the session
                        this.PickedEntities.Add(point);
                        this.PickedEntitiesTransforms.Add(indicatorVectorsAndTransfs[count].Second);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the one for a failed point creation, is surfaced as a
                // DisplayWindowException carrying this message, with the original as the inner
                // exception.
                throw new DisplayWindowException(Properties.Resources.CouldNotAddIndicatorPoints,
                                                 Properties.Resources.
                                                     CouldNotAddIndicatorPointsDebug, ex);
            }
        }

        /// <summary>
        /// Method to add a part entity to the list of parts to be rendered, i.e. these parts will be added 
        /// to the display in addition to the currently active parts being rendered from the application
        /// </summary>
        /// <param name="part">The part tag to add to the list of additional parts to display</param>
        public void AddPart(PART_t part)
        {
            try
            {
                // When loading a model we need to add all parts to this list which are
                // to be rendered. Some models have multiple parts and so we need to
                // display all of those parts at once.
                m_Parts.Add(part);
            }
            catch (Exception ex)
            {
                throw new DisplayWindowException(Properties.Resources.CouldNotAddPartToDisplayWindow,
                                                 Properties.Resources.CouldNotAddPartToDisplayWindowDebug,
                                                 ex);
            }
        }


        /// <summary>
        /// Query the DisplayWindow's primary display control for a Bitmap of its current rendering
        /// </summary>
        /// <returns>The image from the display control as a Bitmap</returns>
        public Bitmap CaptureImageFromDisplay()
        {
            try
            {
                // The window is refreshed before the bitmap is read so that the capture reflects
                // the current state, not an earlier frame.
                this.Refresh();
                return m_PrimaryDisplayControl.GetBitmapFromDisplayControl();
            }
            catch (Exception ex)
            {
                throw new DisplayWindowException(Properties.Resources.CouldNotCaptureImageFromDisplayWindow,
                                                 Properties.Resources.
                                                     CouldNotCaptureImageFromDisplayWindowDebug, ex);
            }
        }


        /// <summary>
        /// Query the DisplayWindow's primary display control for MIF of its current rendering
        /// without side effect of re-rendering the display
        /// </summary>
        /// <returns>The image from the display control in MIF format</returns>
        public string CaptureMIFFromDisplay()
        {
            try
            {
                // No refresh is done here, unlike the bitmap capture, so the MIF is taken from
                // whatever was last rendered.
                return m_PrimaryDisplayControl.GetMIF();
            }
            catch (Exception ex)
            {
                throw new DisplayWindowException(Properties.Resources.CouldNotCaptureMIFFromDisplayWindow,
                                                 Properties.Resources.
                                                     CouldNotCaptureMIFFromDisplayWindowDebug, ex);
            }
        }


        /// <summary>
        /// Method that calls into the model view and geometry experts to clean up
        /// any models that are still referenced in the internal dictionaries
        /// </summary>
        private void CleanUpWindow()
        {
            try
            {
                // See visualisation API for MultipleItemManager explanation
                MultipleItemManager<VisualisationModel>.DeleteBufferedItemManager(m_DisplayID);
                // Two buffered managers exist per window: one keyed by the display ID and one
                // keyed by the display ID with "_geometry" appended. Both are deleted so that
                // neither keeps its models alive.
                MultipleItemManager<VisualisationModel>.DeleteBufferedItemManager(m_DisplayID + "_geometry");
            }
            catch (Exception ex)
            {
                throw new DisplayWindowException(Properties.Resources.CouldNotCleanUpDisplayWindow,
                                                 Properties.Resources.
                                                     CouldNotCleanUpDisplayWindowDebug, ex);
            }
        }



        /// <summary>
        /// Method to clear the list of additional display entities
        /// </summary>
        public void ClearAdditionalDisplayEntities()
        {
            try
            {
                m_AdditionalDisplayEntities.Clear();
            }
            catch (Exception ex)
            {
                throw new DisplayWindowException(Properties.Resources.CouldNotClearAdditionalEntityList,
                                                 Properties.Resources.
                                                     CouldNotClearAdditionalEntityListDebug, ex);
            }
        }

        /// <summary>
        /// Clears any temporary entities (usually just points) that have been created in the session
        /// as well as the list containing those references in the display window
        /// </summary>
        /// <exception cref="DisplayWindowException">Thrown if the indicator points can't be cleared</exception>
        public unsafe void ClearIndicatorPoints()
        {
            try
            {
                // Delete any points that have been created to show any
                // indicartor points in the session
                if (m_IndicatorPoints.Count > 0)
                {
                    ERROR.code_t returnCode = ERROR.code_t.PK_ERROR_no_errors;

                    List<ENTITY_t> tmpEntities = new List<ENTITY_t>();
                    for (int count = 0; count < m_IndicatorPoints.Count; count++)
                    {
                        tmpEntities.Add(m_IndicatorPoints[count]);
                    }

                    fixed (ENTITY_t* entityArr = tmpEntities.ToArray())
                    {
                        ENTITY.delete(m_IndicatorPoints.Count,
                                              entityArr);
                    }



                    if (returnCode != ERROR.code_t.PK_ERROR_no_errors)
                    {
                        throw new DisplayWindowException("",
                                                         Properties.Resources.
                                                             CouldNotDeleteIndicatorPointFromSessionDebug);
                    }
                }

                // Make sure the entities list is clear
                m_IndicatorPoints.Clear();
            }
            catch (Exception ex)
            {
                throw new DisplayWindowException(Properties.Resources.CouldNotClearIndicatorPoints,
                                                 Properties.Resources.
                                                     CouldNotClearIndicatorPointsDebug, ex);
            }
        }

        /// <summary>
        /// Clears the list of parts currently being shown in the display window.
        /// </summary>
        public void ClearParts()
        {
            try
            {
                m_Parts.Clear();
                // The path maps describe the displayed parts, so they are cleared with the parts.
                // Resetting the flag lets the maps be built again for the next set of parts.
                m_PathMapCollection.Clear();
                m_PathMapCreated = false;
            }
            catch (Exception ex)
            {
                throw new DisplayWindowException(Properties.Resources.CouldNotClearPartsList,
                                                 Properties.Resources.
                                                     CouldNotClearPartsListDebug, ex);
            }
        }


        /// <summary>
        /// Method to clear the picked entities from the display window
        /// </summary>
        public void ClearPickedEntities()
        {
            try
            {
                m_PickedEntities.Clear();
                m_PickedEntityTransforms.Clear();
                // Indicator points are also in the picked lists, so clearing the picks clears the
                // indicator points too.
                ClearIndicatorPoints();
            }
            catch (Exception ex)
            {
                throw new DisplayWindowException(Properties.Resources.CouldNotClearPickedEntitiesList,
                                                 Properties.Resources.
                                                     CouldNotClearPickedEntitiesListDebug, ex);
            }
        }


        /// <summary>
        /// Colour all of the currently picked entities using the supplied 
        /// colour
        /// </summary>
        /// <param name="entityColour">The colour to fill the picked entities with</param>
        public void ColourPickedEntities(Color entityColour)
        {
            try
            {
                VisualisationModel[] models = MultipleItemManager<VisualisationModel>.GetItems(m_DisplayID);
                VisualisationModel[] modifiedModels = ColourPickedEntities(models, entityColour);

                // The manager's items are replaced with the recoloured models and then the buffers
                // are swapped, so the display picks up the new set. The display control is only
                // invalidated after the swap, so the repaint draws the recoloured models.
                MultipleItemManager<VisualisationModel>.ClearItems(m_DisplayID);
                for (int count = 0; count < modifiedModels.Length; count++)
                {
                    MultipleItemManager<VisualisationModel>.AddItem(m_DisplayID,
                                                                    modifiedModels[count]);
                }

                MultipleItemManager<VisualisationModel>.SwapBuffers(m_DisplayID);
                m_PrimaryDisplayControl.Invalidate();
            }
            catch (Exception ex)
            {
                throw new SelectionException(Properties.Resources.CouldNotUpdatePickedEntities,
                                             Properties.Resources.
                                                 CouldNotUpdatePickedEntitiesDebug, ex);
            }
        }



        // Attach colour attributes to the picked entities and then colour the
        // matching path maps, face collections and edge polylines of the models
        private VisualisationModel[] ColourPickedEntities(VisualisationModel[] models, Color colour)
        {
            bool pathMapChanged = false;
            List<int> colourChangedFaces = new List<int>();
            List<int> colourChangedEdges = new List<int>();
            bool facesChanged = false;
            bool edgesChanged = false;

            for (int pick = 0; pick < m_PickedEntities.Count; pick++)
            {
                CLASS_t entityClass = EntityUtilities.GetEntityClass(m_PickedEntities[pick]);
                bool attributeAttached = false;
                EntityUtilities.AttachColourAttribToEntity(m_PickedEntities[pick], entityClass, colour,
                                                           ref attributeAttached);

                // The display is recoloured only when the colour attribute was actually attached.
                // Entities of other classes, or those the attribute could not be attached to,
                // leave the models untouched.
                if (attributeAttached)
                {
                    // Bodies, regions and shells are drawn through the path maps, so they are
                    // recoloured there. Faces and edges are recoloured directly in the facet and
                    // line collections further down.
                    if ((int)entityClass == TopolClassBody || (int)entityClass == TopolClassRegion ||
                        (int)entityClass == TopolClassShell)
                    {
                        // Each path map holding the entity has its final colour set there.
                        PathMap.SetEntityColourInPathMap(m_PathMapCollection, m_PickedEntities[pick], colour);
                        pathMapChanged = true;
                    }
                    else if ((int)entityClass == TopolClassFace)
                    {
                        // The entity tag is cast to int so it can be compared with the
                        // entity IDs of the facet collections and the first entity ID of the
                        // polylines.
                        colourChangedFaces.Add((int)m_PickedEntities[pick]);
                        facesChanged = true;
                    }
                    else if ((int)entityClass == TopolClassEdge)
                    {
                        colourChangedEdges.Add((int)m_PickedEntities[pick]);
                        edgesChanged = true;
                    }
                }
            }

            if (pathMapChanged)
            {
                // The models are rebuilt from the path maps only when a path map entry changed,
                // which avoids reprocessing every model for face or edge picks.
                PathMap.ProcessVisualisationModels(false, m_PathMapCollection, m_Map, ref models);
            }

            // The face collections of every facet model are gathered once, on the first call that
            // recolours a face, and reused on later calls. The flag stays set until something else
            // resets it, so collections from models loaded after that first gathering are not
            // picked up here.
            if (!m_isFacetCollectionsSet)
            {
                if (facesChanged)
                {
                    for (int model_index = 0; model_index < models.Length; model_index++)
                    {
                        if (models[model_index].IsFacetModel)
                        {
                            m_facetRepresentationCollectionsRef.AddRange(
                                new List<VisualisationCollection>(models[model_index].Collections));
                        }
                    }
                    m_isFacetCollectionsSet = true;
                }
            }

            // The polylines of every non-facet model are gathered once in the same way, on the
            // first call that recolours an edge. Later edge recolouring searches only this cached
            // list.
            if (!m_isLineCollectionsSet)
            {
                if (edgesChanged)
                {
                    for (int model_index = 0; model_index < models.Length; model_index++)
                    {
                        if (!models[model_index].IsFacetModel)
                        {
                            for (int collectionIndex = 0; collectionIndex < models[model_index].Collections.Length; collectionIndex++)
                            {
                                m_lineRepresentationCollectionsRef.AddRange(
                                    new List<PolyLine>(models[model_index].Collections[collectionIndex].PolyLines));
                            }
                        }
                    }
                    m_isLineCollectionsSet = true;
                }
            }

            if (facesChanged)
            {
                for (int face = 0; face < colourChangedFaces.Count; face++)
                {
                    // FindIndex is used only for its side effect. The first collection whose
                    // entity IDs contain the face tag is recoloured, and the search stops
                    // there, so the face is coloured in at most one collection.
                    m_facetRepresentationCollectionsRef.FindIndex(collection =>
                        {
                            int index = Array.IndexOf(collection.ItemEntityIDs, colourChangedFaces[face]);
                            if (index >= 0)
                            {
                                collection.ItemColour = colour;
                                return true;
                            }
                            return false;
                        });
                }
            }

            if (edgesChanged)
            {
                for (int edge = 0; edge < colourChangedEdges.Count; edge++)
                {
                    // FindAll is used only for its side effect. Unlike the face search, it visits
                    // every polyline, so an edge drawn as several polylines has all of them
                    // recoloured. The returned list is discarded.
                    m_lineRepresentationCollectionsRef.FindAll(polyLine =>
                        {
                            if (polyLine.GetFirstEntityID() == colourChangedEdges[edge])
                            {
                                polyLine.ItemColour = colour;
                                return true;
                            }
                            return false;
                        });
                }
            }

            return models;
        }

        /// <summary>
        /// Remove the flags from highlighted entities
        /// </summary>
        public void ClearHighlightedEntities()
        {
            try
            {
                m_HighlightedEntities.Clear();
                m_HighlightedEntityTransforms.Clear();
            }
            catch (Exception ex)
            {
                throw new DisplayWindowException(Properties.Resources.CouldNotClearHighlightedEntitiesList,
                                                 Properties.Resources.
                                                     CouldNotClearHighlightedEntitiesListDebug, ex);
            }
        }

        /// <summary>
        /// Method to set the currently highlighted entities to the supplied colour
        /// </summary>
        /// <param name="entityColour">The colour to selected highlighted entities</param>
        public void ColourHighlightedEntities(Color entityColour)
        {
            try
            {
                VisualisationModel[] models = MultipleItemManager<VisualisationModel>.GetItems(m_DisplayID);
                VisualisationModel[] modifiedModels = ColourHighlightedEntities(models, entityColour);

                // The same replace, swap and invalidate order is used as for picked entities, so
                // the repaint shows the new colours.
                MultipleItemManager<VisualisationModel>.ClearItems(m_DisplayID);
                for (int count = 0; count < modifiedModels.Length; count++)
                {
                    MultipleItemManager<VisualisationModel>.AddItem(m_DisplayID,
                                                                    models[count]);
                }

                MultipleItemManager<VisualisationModel>.SwapBuffers(m_DisplayID);
                m_PrimaryDisplayControl.Invalidate();
            }
            catch (Exception ex)
            {
                throw new SelectionException(Properties.Resources.CouldNotColourHighlightedEntities,
                                             Properties.Resources.
                                                 CouldNotColourHighlightedEntitiesDebug, ex);
            }
        }

        /// <summary>
        /// Method to configure all of the display options by setting variables and calling through into the
        /// concrete display control to ensure the correct properties are set
        /// </summary>
        /// <exception cref="DisplayWindowException">Thrown if the options can't be configured</exception>
        public void ConfigureDisplayOptions()
        {
            try
            {
                // Colours are applied first, before the facet style and the other options below.
                SetColours();

                // Set the facet style variable and tell the display control 
                // the new style
                string facetStyle = Utilities.GetStringWorkshopSetting("FacetStyle");
                SetFacetStyle(facetStyle);

                //Turn display axes on/off
                bool show = Utilities.GetBoolWorkshopSetting("DisplayAxes");
                m_PrimaryDisplayControl.SetAxesEnabled(show);

                //Turn tolerance bubbles on/off
                bool showTolerance = Utilities.GetBoolWorkshopSetting("DisplayToleranceBubbles");
                m_PrimaryDisplayControl.SetToleranceBubblesEnabled(showTolerance);

                //Turn tolerance bubble count on/off
                bool onlyShowOnSelection = Utilities.GetBoolWorkshopSetting("OnlyShowToleranceBubblesWhenSelected");
                m_PrimaryDisplayControl.SetOnlyShowToleranceBubblesWhenSelected(onlyShowOnSelection);

                //Set the tolerance bubble transparency
                double toleranceTransparency = Utilities.GetDoubleWorkshopSetting("ToleranceBubbleTransparency");
                // The setting is stored as a double, but the control takes a float, so it is
                // narrowed here.
                m_PrimaryDisplayControl.SetToleranceBubbleAlphaTransparancy((float)toleranceTransparency);

                //Turn antialiasing on/off
                bool useAntialiasing = Utilities.GetBoolWorkshopSetting("UseAntiAliasing");
                m_PrimaryDisplayControl.SetAntiAliasingEnabled(useAntialiasing);

                //Set the number of jittered samples in antialising [1-16]
                int aaSampleSize = Utilities.GetIntegerWorkshopSetting("AntiAliasingSampleSize");
                // The value is passed through unchecked. The expected range is 1 to 16 jittered
                // samples.
                m_PrimaryDisplayControl.SetNumberOfAntiAliasJitterSamples(aaSampleSize);

                //Turn display lists on/off
                bool useDisplayLists = Utilities.GetBoolWorkshopSetting("UseOpenGLDisplayLists");
                m_PrimaryDisplayControl.SetUseDisplayLists(useDisplayLists);

                // Display normal arrows on planar faces
                bool showTangentArrows = Utilities.GetBoolWorkshopSetting("ShowSurfaceNormalArrows");
                m_ShowSurfaceNormalArrows = showTangentArrows;

                // Display surfaces within face boundaries
                bool showSurfaces = Utilities.GetBoolWorkshopSetting("ShowSurfacesWithinFaceBoundaries");
                m_ShowSurfacesWithinFaceBoundaries = showSurfaces;

                // Display direction arrows on line curves
                bool showLineArrows = Utilities.GetBoolWorkshopSetting("ShowCurveDirectionArrows");
                m_ShowCurveDirectionArrows = showLineArrows;

                //Turn render shaded and wireframe as hidden on/off
                bool renderAsHidden = Utilities.GetBoolWorkshopSetting("RenderShadedAndWireframeAsHidden");
                m_RenderShadedAndWireframeAsHidden = renderAsHidden;

                //Turn re-render on mouse move on/off
                bool reRender = Utilities.GetBoolWorkshopSetting("ReRenderOnMouseMove");
                m_ReRenderOnMouseMove = reRender;

                // Turn highlighting on/off
                bool highlighting = Utilities.GetBoolWorkshopSetting("DynamicHighlighting");
                m_DynamicHighlighting = highlighting;

                // WPF display turns dynamic highlighting off for this window. The display control
                // is still given the value read from the setting.
                if (m_UsingWPF)
                {
                    m_DynamicHighlighting = false;
                }

                m_PrimaryDisplayControl.SetIsHighlighting(highlighting);
            }
            catch (Exception ex)
            {
                throw new DisplayWindowException(Properties.Resources.CouldNotConfigureDisplayOptions,
                                                 Properties.Resources.
                                                     CouldNotConfigureDisplayOptionsDebug, ex);
            }
        }

        /// <summary>
        /// Fit the displayed entities in the window (essentially zoom to the model)
        /// </summary>
        public void FitDisplayEntitiesToWindow()
        {
            try
            {
                m_PrimaryDisplayControl.FitToWindow();
                m_PrimaryDisplayControl.Invalidate();

                // This assumes the window is parented inside a MainGUI form. Any other host makes
                // this cast throw, and that is reported as a fit failure.
                MainGUI mainForm = (MainGUI)this.Parent.FindForm();
                // An empty string clears the status bar text after the fit.
                mainForm.SetStatusBarText("");
            }
            catch (Exception ex)
            {
                throw new DisplayWindowException(Properties.Resources.CouldNotFitEntitiesInDisplayWindow,
                                                 Properties.Resources.
                                                     CouldNotFitEntitiesInDisplayWindowDebug, ex);
            }
        }

        /// <summary>
        /// Returns the identifier of the current alternative display control, or an empty string
        /// when none is set.
        /// </summary>
        public string GetActiveDisplayControl()
        {
            // A null current alternative control means the primary control is in use.
            if (m_CurrentAlternativeDisplayControl != null)
                return m_CurrentAlternativeDisplayControl.GetIdentifier();
            return "";
        }

        #endregion
    }
}
