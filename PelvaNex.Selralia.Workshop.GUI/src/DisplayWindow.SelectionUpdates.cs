/*
 * Recomputes the selected and highlighted flags on visualisation models from the current picked
 * and highlighted entity ID lists. Each pass walks a model, its collections, and each collection's
 * facets, polylines and points. At every level it first clears the flag, then sets it when one of
 * the element's entity IDs matches an entry in the list. The two passes use the same walk and the
 * same polyline rule, differing only in which list and which flag they use. The public
 * UpdateHighlightedEntities reads the models registered under m_DisplayID, runs the highlight
 * pass, re-registers them, swaps the manager's buffers and repaints the primary display control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PelvaNex.Selralia.PK_.Unsafe;
using PelvaNex.Selralia.Workshop.GUI.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Collections;
using PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Display;

namespace PelvaNex.Selralia.Workshop.GUI
{
	public partial class DisplayWindow : Form
	{
		#region Private Methods
        /// <summary>
        /// Marks each model, collection, facet, polyline and point whose entity IDs intersect
        /// m_PickedEntities as selected. The flags are changed on the passed objects themselves,
        /// and the returned array holds those same references in input order.
        /// </summary>
        private VisualisationModel[] UpdatePickedEntities(VisualisationModel[] models)
        {
            try
            {
                // A null input yields an empty array, not null.
                List<VisualisationModel> listModels = new List<VisualisationModel>();
                if (models != null)
                {
                    for (int i = 0; i < models.Length; i++)
                    {
                        VisualisationModel model = models[i];
                        // Every flag is reset to false before matching, so an element picked
                        // earlier but absent from m_PickedEntities now ends up unselected; an
                        // empty picked list clears every selection in the walk.
                        model.IsSelected = false;
                        // Elements with null or empty ItemEntityIDs keep the false flag and skip
                        // the search.
                        if (model.ItemEntityIDs != null && model.ItemEntityIDs.Length > 0)
                        {
                            // Linear scan over the picked list, stopping at the first match; with
                            // 3 picked entries and a hit on the second, the third is never tested.
                            for (int j = 0; j < m_PickedEntities.Count; j++)
                            {
                                if (model.HasEntityID(m_PickedEntities[j].Value))
                                {
                                    model.IsSelected = true;
                                    break;
                                }
                            }
                        }

                        // Collections are walked even when the model itself did not match, so a
                        // child can be selected while its parent model is not.
                        for (int j = 0; j < model.Collections.Length; j++)
                        {
                            VisualisationCollection col = model.Collections[j];
                            col.IsSelected = false;
                            if (col.ItemEntityIDs != null && col.ItemEntityIDs.Length > 0)
                            {
                                for (int k = 0; k < m_PickedEntities.Count; k++)
                                {
                                    if (col.HasEntityID(m_PickedEntities[k].Value))
                                    {
                                        col.IsSelected = true;
                                        break;
                                    }
                                }
                            }

                            // Facets, polylines and points each carry their own flag and are
                            // matched independently of the collection's result.
                            for (int k = 0; k < col.NumberOfFacets; k++)
                            {
                                Facet facet = col.GetFacet(k);
                                facet.IsSelected = false;
                                if (facet.ItemEntityIDs != null && facet.ItemEntityIDs.Length > 0)
                                {
                                    for (int l = 0; l < m_PickedEntities.Count; l++)
                                    {
                                        if (facet.HasEntityID(m_PickedEntities[l].Value))
                                        {
                                            facet.IsSelected = true;
                                            break;
                                        }
                                    }
                                }
                            }

                            for (int k = 0; k < col.NumberOfPolyLines; k++)
                            {
                                PolyLine line = col.GetPolyLine(k);
                                line.IsSelected = false;
                                if (line.ItemEntityIDs != null && line.ItemEntityIDs.Length > 0)
                                {
                                    // In the two wireframe-over-shaded view styles, edge lines use
                                    // a stricter rule than other polylines.
                                    if (m_ViewStyle == ViewStyle.ShadedAndWireframe
                                    || m_ViewStyle == ViewStyle.ShadedWireframeAndSilhouettes)
                                    {
                                        if (line.IsEdgeLine)
                                        {
                                            for (int l = 0; l < m_PickedEntities.Count; l++)
                                            {
                                                // Only the line's first entity ID is compared. If
                                                // GetFirstEntityID returns 7 and the picked list
                                                // holds only 12, the line stays unselected even when
                                                // HasEntityID(12) would be true.
                                                if (line.GetFirstEntityID() == m_PickedEntities[l].Value)
                                                {
                                                    line.IsSelected = true;
                                                    break;
                                                }
                                            }
                                            // Skips the general HasEntityID test below, so edge
                                            // lines in these view styles never fall back to
                                            // matching on any of their IDs.
                                            continue;
                                        }
                                    }

                                    // Used for non-edge lines and for every line in other view
                                    // styles.
                                    for (int l = 0; l < m_PickedEntities.Count; l++)
                                    {
                                        if (line.HasEntityID(m_PickedEntities[l].Value))
                                        {
                                            line.IsSelected = true;
                                            break;
                                        }
                                    }
                                }
                            }

                            for (int k = 0; k < col.NumberOfPoints; k++)
                            {
                                VisualisationPoint point = col.GetPoint(k);
                                point.IsSelected = false;
                                if (point.ItemEntityIDs != null && point.ItemEntityIDs.Length > 0)
                                {
                                    for (int l = 0; l < m_PickedEntities.Count; l++)
                                    {
                                        if (point.HasEntityID(m_PickedEntities[l].Value))
                                        {
                                            point.IsSelected = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        // The list only collects the input references; its count always equals
                        // models.Length.
                        listModels.Add(models[i]);
                    }
                }
                return listModels.ToArray();
            }
            catch (Exception ex)
            {
                // Any exception thrown during the walk is rethrown as DisplayWindowException
                // carrying the user and debug resource messages, with the original kept as the
                // inner exception.
                throw new DisplayWindowException(Properties.Resources.CouldNotUpdatePickedEntities, Properties.Resources.CouldNotUpdatePickedEntitiesDebug, ex);
            }
        }

        /// <summary>
        /// Refreshes highlight flags on the models registered for this display and repaints. Call
        /// it after changing m_HighlightedEntities or m_ViewStyle so the drawn state follows them.
        /// </summary>
        public void UpdateHighlightedEntities()
        {
            try
            {
                // Models are looked up by m_DisplayID, so only this window's models are touched.
                VisualisationModel[] models = MultipleItemManager<VisualisationModel>.GetItems(m_DisplayID);
                if (models != null)
                {
                    // The overload mutates the same model objects it receives, so the flags are
                    // already set on models when it returns.
                    VisualisationModel[] updatedModels = UpdateHighlightedEntities(models);
                    // The registered set is cleared and rebuilt from the updated array.
                    MultipleItemManager<VisualisationModel>.ClearItems(m_DisplayID);
                    for (int i = 0; i < updatedModels.Length; i++)
                    {
                        // models[i] and updatedModels[i] are the same object, because the overload
                        // returns the input references in order and with the same length.
                        MultipleItemManager<VisualisationModel>.AddItem(m_DisplayID, models[i]);
                    }
                    // The swap happens only after every model has been re-added.
                    MultipleItemManager<VisualisationModel>.SwapBuffers(m_DisplayID);
                }
                // Invalidate runs even when no models are registered, so the control still
                // repaints.
                m_PrimaryDisplayControl.Invalidate();
            }
            catch (Exception ex)
            {
                // A DisplayWindowException from the overload ends up nested inside this
                // SelectionException.
                throw new SelectionException(Properties.Resources.CouldNotUpdateHighlightedEntities, Properties.Resources.CouldNotUpdateHighlightedEntitiesDebug, ex);
            }
        }

        /// <summary>
        /// Same walk as UpdatePickedEntities, but it reads m_HighlightedEntities and writes
        /// IsHighlighted; a change to the matching rules in one pass must be mirrored in the other
        /// to keep selection and highlight consistent.
        /// </summary>
        private VisualisationModel[] UpdateHighlightedEntities(VisualisationModel[] models)
        {
            try
            {
                List<VisualisationModel> listModels = new List<VisualisationModel>();
                if (models != null)
                {
                    for (int i = 0; i < models.Length; i++)
                    {
                        VisualisationModel model = models[i];
                        // Clearing first means an empty m_HighlightedEntities removes every
                        // highlight in the walk.
                        model.IsHighlighted = false;
                        if (model.ItemEntityIDs != null && model.ItemEntityIDs.Length > 0)
                        {
                            for (int j = 0; j < m_HighlightedEntities.Count; j++)
                            {
                                if (model.HasEntityID(m_HighlightedEntities[j].Value))
                                {
                                    model.IsHighlighted = true;
                                    break;
                                }
                            }
                        }

                        for (int j = 0; j < model.Collections.Length; j++)
                        {
                            VisualisationCollection col = model.Collections[j];
                            // Collection highlight does not depend on the model's result; each
                            // level is decided only by its own IDs.
                            col.IsHighlighted = false;
                            if (col.ItemEntityIDs != null && col.ItemEntityIDs.Length > 0)
                            {
                                for (int k = 0; k < m_HighlightedEntities.Count; k++)
                                {
                                    if (col.HasEntityID(m_HighlightedEntities[k].Value))
                                    {
                                        col.IsHighlighted = true;
                                        break;
                                    }
                                }
                            }

                            for (int k = 0; k < col.NumberOfFacets; k++)
                            {
                                Facet facet = col.GetFacet(k);
                                facet.IsHighlighted = false;
                                if (facet.ItemEntityIDs != null && facet.ItemEntityIDs.Length > 0)
                                {
                                    for (int l = 0; l < m_HighlightedEntities.Count; l++)
                                    {
                                        if (facet.HasEntityID(m_HighlightedEntities[l].Value))
                                        {
                                            facet.IsHighlighted = true;
                                            break;
                                        }
                                    }
                                }
                            }

                            for (int k = 0; k < col.NumberOfPolyLines; k++)
                            {
                                PolyLine line = col.GetPolyLine(k);
                                line.IsHighlighted = false;
                                if (line.ItemEntityIDs != null && line.ItemEntityIDs.Length > 0)
                                {
                                    // The same view-style rule as for selection: edge lines in
                                    // these styles match only on their first entity ID.
                                    if (m_ViewStyle == ViewStyle.ShadedAndWireframe
                                    || m_ViewStyle == ViewStyle.ShadedWireframeAndSilhouettes)
                                    {
                                        if (line.IsEdgeLine)
                                        {
                                            for (int l = 0; l < m_HighlightedEntities.Count; l++)
                                            {
                                                if (line.GetFirstEntityID() == m_HighlightedEntities[l].Value)
                                                {
                                                    line.IsHighlighted = true;
                                                    break;
                                                }
                                            }
                                            // Prevents the any-ID match below from highlighting an
                                            // edge line whose first ID did not match.
                                            continue;
                                        }
                                    }

                                    for (int l = 0; l < m_HighlightedEntities.Count; l++)
                                    {
                                        if (line.HasEntityID(m_HighlightedEntities[l].Value))
                                        {
                                            line.IsHighlighted = true;
                                            break;
                                        }
                                    }
                                }
                            }


                            for (int k = 0; k < col.NumberOfPoints; k++)
                            {
                                VisualisationPoint point = col.GetPoint(k);
                                // Points follow the general rule; the edge-line restriction
                                // applies to polylines only.
                                point.IsHighlighted = false;
                                if (point.ItemEntityIDs != null && point.ItemEntityIDs.Length > 0)
                                {
                                    for (int l = 0; l < m_HighlightedEntities.Count; l++)
                                    {
                                        if (point.HasEntityID(m_HighlightedEntities[l].Value))
                                        {
                                            point.IsHighlighted = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // Returns the input references unchanged in order, which the public
                        // overload relies on when it re-adds models[i].
                        listModels.Add(models[i]);
                    }
                }
                return listModels.ToArray();
            }
            catch (Exception ex)
            {
                // Wrapped as DisplayWindowException here; the public caller wraps it again as
                // SelectionException.
                throw new DisplayWindowException(Properties.Resources.CouldNotUpdateHighlightedEntities, Properties.Resources.CouldNotUpdateHighlightedEntitiesDebug, ex);
            }
        }
		#endregion
	}
}
