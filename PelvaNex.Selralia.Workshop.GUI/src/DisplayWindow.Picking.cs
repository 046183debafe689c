using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using PelvaNex.Selralia.Framework;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation;
using PelvaNex.Selralia.Framework.Plugins;
using PelvaNex.Selralia.PK_.Unsafe;
using PelvaNex.Selralia.Workshop.GUI.Exceptions;
using PelvaNex.Selralia.Workshop.GUI.Properties;

namespace PelvaNex.Selralia.Workshop.GUI
{
    /// <summary>
    /// A user interface window that allows the user to view Selralia parts
    /// </summary>
    public partial class DisplayWindow : Form
    {
        /// <summary>
        /// Picks the entity under a point of the window, as the selection filter of the main
        /// window allows: a vertex or an edge near the pick ray before the face it hits first, a
        /// face's body when bodies are picked instead of faces. A plain pick replaces the
        /// selection, a pick with Control held adds the entity or takes it away again. Each
        /// entity that joins or leaves the selection is sent as EntitySelected or
        /// EntityUnselected.
        /// </summary>
        /// <param name="point">The point to pick at, in client coordinates</param>
        /// <param name="addToSelection">Whether the pick adds to the selection (Control held)</param>
        /// <param name="highlightOnly">Whether the entity is only highlighted (dynamic highlighting)</param>
        private unsafe void PickEntities(Point point, bool addToSelection, bool highlightOnly)
        {
            try
            {
                BODY.pick_topols_r_t pickResults;
                GetPickResults(point, out pickResults, true);

                MainGUI parentWindow = (MainGUI)Parent.FindForm();
                ENTITY_t pickedEntity = ENTITY_t.@null;

                if (parentWindow.PickVertices && pickResults.n_vertices > 0)
                {
                    pickedEntity = pickResults.vertices[FindIndexOfVertexNearestToPickingRay(pickResults)].entity;
                }
                else if (parentWindow.PickEdges && pickResults.n_edges > 0)
                {
                    pickedEntity = pickResults.edges[FindIndexOfEdgeNearestToPickingRay(pickResults)].entity;
                }
                else if (pickResults.n_faces > 0)
                {
                    if (parentWindow.PickFaces)
                    {
                        pickedEntity = pickResults.faces[0].entity;
                    }
                    else if (parentWindow.PickBodies)
                    {
                        BODY_t body = (BODY_t)ENTITY_t.@null;
                        if (FACE.ask_body(new FACE_t(pickResults.faces[0].entity.Value), &body) != 0)
                        {
                            throw new SelectionException("", Resources.CouldNotGetDisplayWindowEntityClassDebug);
                        }
                        pickedEntity = body;
                    }
                }

                MEMORY.free(pickResults.faces);
                MEMORY.free(pickResults.edges);
                MEMORY.free(pickResults.vertices);

                if (highlightOnly)
                {
                    m_HighlightedEntities.Clear();
                    m_HighlightedEntityTransforms.Clear();
                    if (pickedEntity != ENTITY_t.@null)
                    {
                        m_HighlightedEntities.Add(pickedEntity);
                        m_HighlightedEntityTransforms.Add((TRANSF_t)ENTITY_t.@null);
                    }
                    UpdateHighlightedEntities();
                    return;
                }

                int index = m_PickedEntities.IndexOf(pickedEntity);

                // A plain pick first takes every other entity out of the selection
                if (!addToSelection)
                {
                    for (int i = m_PickedEntities.Count - 1; i >= 0; i--)
                    {
                        if (m_PickedEntities[i] != pickedEntity)
                        {
                            ENTITY_t unselected = m_PickedEntities[i];
                            m_PickedEntities.RemoveAt(i);
                            m_PickedEntityTransforms.RemoveAt(i);
                            PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.EntityUnselected,
                                new PluginEventArgument(unselected, typeof(ENTITY_t))));
                        }
                    }
                }

                if (pickedEntity != ENTITY_t.@null)
                {
                    if (index < 0)
                    {
                        m_PickedEntities.Add(pickedEntity);
                        m_PickedEntityTransforms.Add((TRANSF_t)ENTITY_t.@null);
                        PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.EntitySelected,
                            new PluginEventArgument(pickedEntity, typeof(ENTITY_t))));
                    }
                    else if (addToSelection)
                    {
                        // Picking a selected entity with Control held takes it out of the selection
                        m_PickedEntities.RemoveAt(index);
                        m_PickedEntityTransforms.RemoveAt(index);
                        PluginManager.SendSynchronousEvent(new PluginEvent(StandardPluginEvents.EntityUnselected,
                            new PluginEventArgument(pickedEntity, typeof(ENTITY_t))));
                    }
                }

                UpdatePickedEntities();
            }
            catch (Exception ex)
            {
                throw new SelectionException(Resources.CouldNotPickEntities, Resources.CouldNotPickEntitiesDebug, ex);
            }
        }

        /// <summary>
        /// Finds the point of the models under a point of the window: where the pick ray first
        /// hits a face, or else the point of the edge nearest to the ray.
        /// </summary>
        /// <param name="point">The point to pick at, in client coordinates</param>
        /// <returns>The point on the models</returns>
        /// <exception cref="MouseActionException">Thrown if no model lies under the point</exception>
        private unsafe Vertex PickRotationCentreOnModels(Point point)
        {
            try
            {
                BODY.pick_topols_r_t pickResults;
                GetPickResults(point, out pickResults, false);

                VECTOR_t position = new VECTOR_t();
                bool found = false;
                if (pickResults.n_faces > 0)
                {
                    position = pickResults.faces[0].position;
                    found = true;
                }
                else if (pickResults.n_edges > 0)
                {
                    position = pickResults.edges[FindIndexOfEdgeNearestToPickingRay(pickResults)].position;
                    found = true;
                }

                MEMORY.free(pickResults.faces);
                MEMORY.free(pickResults.edges);
                MEMORY.free(pickResults.vertices);

                if (!found)
                {
                    throw new MouseActionException("", Resources.CouldNotPickRotationCentreOnModelDebug);
                }

                return new Vertex(null, position.coord[0], position.coord[1], position.coord[2], null, Color.Empty);
            }
            catch (Exception ex)
            {
                throw new MouseActionException(Resources.CouldNotPickRotationCentreOnModel,
                    Resources.CouldNotPickRotationCentreOnModelDebug, ex);
            }
        }

        // Colour the models, collections and polylines of the currently highlighted entities in
        // the display; unlike picked entities, no colour attribute is attached
        private VisualisationModel[] ColourHighlightedEntities(VisualisationModel[] models, Color colour)
        {
            for (int i = 0; i < m_HighlightedEntities.Count; i++)
            {
                int entity = m_HighlightedEntities[i].Value;
                for (int m = 0; m < models.Length; m++)
                {
                    if (models[m].HasEntityID(entity))
                    {
                        models[m].ItemColour = colour;
                    }
                    for (int c = 0; c < models[m].Collections.Length; c++)
                    {
                        VisualisationCollection collection = models[m].Collections[c];
                        if (collection.HasEntityID(entity))
                        {
                            collection.ItemColour = colour;
                        }
                        for (int p = 0; p < collection.NumberOfPolyLines; p++)
                        {
                            if (collection.GetPolyLine(p).HasEntityID(entity))
                            {
                                collection.GetPolyLine(p).ItemColour = colour;
                            }
                        }
                    }
                }
            }

            return models;
        }
    }
}
