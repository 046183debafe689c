/*
 * Switches the display window between its primary 3D display and named alternative displays,
 * applies colour and facet settings from the workshop settings, sets the view, and acts on the
 * current pick list. The two picked-entity methods read this display's visualisation models from
 * MultipleItemManager under m_DisplayID, alter the colours of the picked items in place, then
 * clear, re-add and call SwapBuffers for that same id before invalidating the control.
 * TranslatePickedBodies moves picked Parasolid-style bodies by the latest drag translation, either
 * in place or on a single copy that is added to m_Parts. Most failures are wrapped in
 * DisplayWindowException or SelectionException with resource-string messages.
 */
using System;
using System.Collections.Generic;

using PelvaNex.Selralia.Framework.Exceptions;

using PLM = PelvaNex.Selralia.Framework;
using PKUnsafe = PelvaNex.Selralia.PK_.Unsafe;

namespace PelvaNex.Selralia.Workshop.GUI
{
	public partial class DisplayWindow : System.Windows.Forms.Form
	{
		#region Public Functions

		/// <summary>
		/// Makes at most one alternative display visible at a time; a null or empty identifier, or
		/// one matching no registered control, falls back to the primary display with the main
		/// window's view controls enabled.
		/// </summary>
		public void SetActiveDisplayControl(string identifier)
		{
			try
			{
				// Each branch that shows the primary display also clears
				// m_CurrentAlternativeDisplayControl, so the "current" field is null whenever the
				// primary is showing.
				if (identifier == null || identifier == "")
				{
					if (m_CurrentAlternativeDisplayControl != null)
					{
						m_CurrentAlternativeDisplayControl.Visible = false;
						m_CurrentAlternativeDisplayControl = null;
					}

					m_ShowAlternativeDisplayControl = false;
					m_PrimaryDisplayControl.Visible = true;

					// The cast assumes the window is hosted inside a MainGUI form; a null Parent
					// or a different form type throws, which lands in the recovery catch below.
					MainGUI mainGUI = (MainGUI)this.Parent.FindForm();
					mainGUI.ToggleViewControls(true, m_ViewStyle, m_MouseAction);
				}
				else
				{
					bool found = false;
					for (int i = 0; i < m_AlternativeDisplayControls.Count; ++i)
					{
						// The match ignores case, so "Graph" and "graph" select the same control;
						// the first match in list order wins because of the break.
						if (m_AlternativeDisplayControls[i].GetIdentifier().ToLower() == identifier.ToLower())
						{
							// The previous alternative is hidden before the new one is assigned,
							// so switching between two alternatives never leaves both visible.
							if (m_CurrentAlternativeDisplayControl != null)
							{
								m_CurrentAlternativeDisplayControl.Visible = false;
								m_CurrentAlternativeDisplayControl = null;
							}

							m_CurrentAlternativeDisplayControl = m_AlternativeDisplayControls[i];
							m_ShowAlternativeDisplayControl = true;

							// Hide the primary display.
							m_PrimaryDisplayControl.Visible = false;

							// Show the alternative display.
							m_CurrentAlternativeDisplayControl.Visible = true;
							// The alternative control is stretched to fill the whole window from
							// its top-left corner, taking the space the hidden primary control
							// used.
							m_CurrentAlternativeDisplayControl.Size = this.Size;
							m_CurrentAlternativeDisplayControl.Left = 0;
							m_CurrentAlternativeDisplayControl.Top = 0;

							MainGUI mainGUI = (MainGUI)this.Parent.FindForm();

							// An alternative control decides whether the main window's view
							// buttons stay active; when it does not, they are disabled and reset
							// to ViewStyle.None with the Rotate mouse action.
							if (m_CurrentAlternativeDisplayControl.ShowMainWindowViewControls)
							{
								mainGUI.ToggleViewControls(true, m_ViewStyle, m_MouseAction);
							}
							else
							{
								mainGUI.ToggleViewControls(false, ViewStyle.None, PLM.CommonLibraries.Utility.Visualisation.MouseAction.Rotate);
							}

							found = true;
							break;
						}
					}

					// If we haven't found an alternative display with the given identifier, then show the primary instead.
					if (!found)
					{
						if (m_CurrentAlternativeDisplayControl != null)
						{
							m_CurrentAlternativeDisplayControl.Visible = false;
							m_CurrentAlternativeDisplayControl = null;
						}

						m_ShowAlternativeDisplayControl = false;
						m_PrimaryDisplayControl.Visible = true;

						MainGUI mainGUI = (MainGUI)this.Parent.FindForm();
						mainGUI.ToggleViewControls(true, m_ViewStyle, m_MouseAction);
					}
				}
			}
			catch (Exception exception)
			{
				// The error is reported through RaiseAndRecover rather than rethrown, then the
				// state is forced back to the primary display; ToggleViewControls is not called
				// here, so the main window's view buttons keep whatever state they had.
				PLM.ExceptionManager.RaiseAndRecover(new Workshop.GUI.Exceptions.DisplayWindowException(
					Properties.Resources.CouldNotSetActiveDisplayControl,
					Properties.Resources.CouldNotSetActiveDisplayControlDebug,
					exception));

				// Error recovery, just make sure we show the primary display.
				if (m_CurrentAlternativeDisplayControl != null)
				{
					m_CurrentAlternativeDisplayControl.Visible = false;
					m_CurrentAlternativeDisplayControl = null;
				}

				m_ShowAlternativeDisplayControl = false;
				m_PrimaryDisplayControl.Visible = true;
			}
		}

		/// <summary>
		/// Pushes every display colour and flag from the workshop settings into the primary
		/// control, in order; if one lookup or setter throws, the earlier settings stay applied and
		/// the rest are skipped.
		/// </summary>
		public void SetColours()
		{
			try
			{
				m_PrimaryDisplayControl.SetBackgroundColour(Utilities.GetColourWorkshopSetting("BackgroundColour"));
				m_PrimaryDisplayControl.SetSecondaryBackgroundColour(Utilities.GetColourWorkshopSetting("SecondaryBackgroundColour"));
				m_PrimaryDisplayControl.SetBodyColour(Utilities.GetColourWorkshopSetting("BodyColour"));
				m_PrimaryDisplayControl.SetVisibleLineColour(Utilities.GetColourWorkshopSetting("VisibleLineColour"));
				m_PrimaryDisplayControl.SetHiddenLineColour(Utilities.GetColourWorkshopSetting("HiddenLineColour"));
				m_PrimaryDisplayControl.SetUseDifferentHiddenLineColour(Utilities.GetBoolWorkshopSetting("UseDifferentHiddenLineColour"));
				m_PrimaryDisplayControl.SetInvisibleLineColour(Utilities.GetColourWorkshopSetting("InvisibleLineColour"));
				m_PrimaryDisplayControl.SetUseDifferentInvisibleLineColour(Utilities.GetBoolWorkshopSetting("UseDifferentInvisibleLineColour"));
				m_PrimaryDisplayControl.SetSilhouetteLineColour(Utilities.GetColourWorkshopSetting("SilhouetteLineColour"));
				m_PrimaryDisplayControl.SetUseDifferentSilhouetteLineColour(Utilities.GetBoolWorkshopSetting("UseDifferentSilhouetteLineColour"));
				m_PrimaryDisplayControl.SetGeometryLineColour(Utilities.GetColourWorkshopSetting("GeometryColour"));
				m_PrimaryDisplayControl.SetCurveGeometryLineColour(Utilities.GetColourWorkshopSetting("CurveGeometryColour"));
				m_PrimaryDisplayControl.SetSurfaceGeometryLineColour(Utilities.GetColourWorkshopSetting("SurfaceGeometryColour"));
				m_PrimaryDisplayControl.SetSelectedEntityColour(Utilities.GetColourWorkshopSetting("SelectedColour"));
				m_PrimaryDisplayControl.SetToleranceBubbleColour(Utilities.GetColourWorkshopSetting("ToleranceBubbleColour"));
				m_PrimaryDisplayControl.SetUseGradientBackground(Utilities.GetBoolWorkshopSetting("EnableBackgroundGradient"));
				m_PrimaryDisplayControl.SetHighlightedEntityColour(Utilities.GetColourWorkshopSetting("DynamicHighlightColour"));
			}
			catch (Exception exception)
			{
				throw new Workshop.GUI.Exceptions.DisplayWindowException(
					Properties.Resources.CouldNotSetDisplayColours,
					Properties.Resources.CouldNotSetDisplayColoursDebug,
					exception);
			}
		}

		/// <summary>
		/// Accepts "shaded", "flat", "wire" or "point" in any letter case and maps each to a
		/// FacetStyle through the DisplayFacetStyle property.
		/// </summary>
		public void SetFacetStyle(string facetStyle)
		{
			try
			{
				if (facetStyle.ToLower() == "shaded")
				{
					DisplayFacetStyle = PLM.CommonLibraries.CommonControls.Display.FacetStyle.ShadedFacets;
				}
				else if (facetStyle.ToLower() == "flat")
				{
					DisplayFacetStyle = PLM.CommonLibraries.CommonControls.Display.FacetStyle.FlatFacets;
				}
				else if (facetStyle.ToLower() == "wire")
				{
					DisplayFacetStyle = PLM.CommonLibraries.CommonControls.Display.FacetStyle.WireframeFacets;
				}
				else if (facetStyle.ToLower() == "point")
				{
					DisplayFacetStyle = PLM.CommonLibraries.CommonControls.Display.FacetStyle.PointFacets;
				}
				else
				{
					// An unknown name throws here with an empty user message, but the catch below
					// wraps it, so callers always receive the CouldNotSetFacetStyle message; a
					// null facetStyle fails at ToLower and is wrapped the same way.
					Workshop.GUI.Exceptions.DisplayWindowException theException = new Workshop.GUI.Exceptions.DisplayWindowException("", Properties.Resources.UnknownFacetStyleDebug);
					throw theException;
				}
			}
			catch (Exception exception)
			{
				throw new Workshop.GUI.Exceptions.DisplayWindowException(
					Properties.Resources.CouldNotSetFacetStyle,
					Properties.Resources.CouldNotSetFacetStyleDebug,
					exception);
			}
		}

		/// <summary>
		/// Redraws the picked entities with the given alpha; Color.FromArgb rejects values outside
		/// 0 to 255, and that error surfaces as a SelectionException.
		/// </summary>
		public void SetPickedEntitiesTransparency(int alpha)
		{
			try
			{
				PLM.CommonLibraries.Utility.Visualisation.VisualisationModel[] models = PLM.CommonLibraries.Utility.Collections.MultipleItemManager<PLM.CommonLibraries.Utility.Visualisation.VisualisationModel>.GetItems(m_DisplayID);
				// With no models stored for this display there is nothing to recolour, but the
				// control is still invalidated so it repaints.
				if (models == null)
				{
					m_PrimaryDisplayControl.Invalidate();
					return;
				}
				PLM.CommonLibraries.Utility.Visualisation.VisualisationModel[] newModels = SetPickedEntitiesTransparency(models, alpha);

				// Clearing and re-adding keeps the stored models in the order returned by the
				// private overload; the same model objects go back, since the overload changes
				// them in place.
				PLM.CommonLibraries.Utility.Collections.MultipleItemManager<PLM.CommonLibraries.Utility.Visualisation.VisualisationModel>.ClearItems(m_DisplayID);

				for (int i = 0; i < newModels.Length; ++i)
				{
					PLM.CommonLibraries.Utility.Collections.MultipleItemManager<PLM.CommonLibraries.Utility.Visualisation.VisualisationModel>.AddItem(m_DisplayID, models[i]);
				}

				// SwapBuffers is called only after every model has been re-added, so it sees the
				// complete set for m_DisplayID.
				PLM.CommonLibraries.Utility.Collections.MultipleItemManager<PLM.CommonLibraries.Utility.Visualisation.VisualisationModel>.SwapBuffers(m_DisplayID);

				m_PrimaryDisplayControl.Invalidate();
			}
			catch (Exception exception)
			{
				throw new Workshop.GUI.Exceptions.SelectionException(
					Properties.Resources.CouldNotUpdatePickedEntities,
					Properties.Resources.CouldNotUpdatePickedEntitiesDebug,
					exception);
			}
		}

		#endregion

		#region Private Functions

		/// <summary>
		/// Walks model, then collection, then facet and polyline, and applies the alpha to anything
		/// whose entity ids include a picked entity; a match at a higher level passes down, so a
		/// picked model recolours all of its collections, facets and polylines.
		/// </summary>
		private PLM.CommonLibraries.Utility.Visualisation.VisualisationModel[] SetPickedEntitiesTransparency(PLM.CommonLibraries.Utility.Visualisation.VisualisationModel[] models, int alpha)
		{
			PLM.CommonLibraries.Utility.Visualisation.VisualisationModel[] newModels = null;
			try
			{
				List<PLM.CommonLibraries.Utility.Visualisation.VisualisationModel> modelList = new List<PLM.CommonLibraries.Utility.Visualisation.VisualisationModel>();
				for (int i = 0; i < models.Length; ++i)
				{
					PLM.CommonLibraries.Utility.Visualisation.VisualisationModel visualisationModel = models[i];

					bool foundModel = false;
					// A null or empty id list means the model has no entity of its own to match,
					// so only its children can still be picked.
					if (visualisationModel.ItemEntityIDs != null && visualisationModel.ItemEntityIDs.Length > 0)
					{
						for (int j = 0; j < m_PickedEntities.Count; ++j)
						{
							if (visualisationModel.HasEntityID(m_PickedEntities[j].Value))
							{
								// An unset colour is replaced by the body colour with the new
								// alpha; for example, alpha 80 on a body colour of (200, 200, 200)
								// gives ARGB (80, 200, 200, 200), while a set colour keeps its RGB
								// and only changes alpha.
								if (visualisationModel.ItemColour == System.Drawing.Color.Empty)
								{
									visualisationModel.ItemColour = System.Drawing.Color.FromArgb(alpha, m_PrimaryDisplayControl.GetBodyColour());
								}
								else
								{
									visualisationModel.ItemColour = System.Drawing.Color.FromArgb(alpha, visualisationModel.ItemColour);
								}
								foundModel = true;
							}
						}
					}

					for (int j = 0; j < visualisationModel.Collections.Length; ++j)
					{
						PLM.CommonLibraries.Utility.Visualisation.VisualisationCollection visualisationCollection = visualisationModel.Collections[j];

						bool foundCollection = false;

						// A picked model makes every collection count as found, so the
						// per-collection id search is skipped.
						if (foundModel)
						{
							if (visualisationCollection.ItemColour == System.Drawing.Color.Empty)
							{
								visualisationCollection.ItemColour = System.Drawing.Color.FromArgb(alpha, m_PrimaryDisplayControl.GetBodyColour());
							}
							else
							{
								visualisationCollection.ItemColour = System.Drawing.Color.FromArgb(alpha, visualisationCollection.ItemColour);
							}
							foundCollection = true;
						}
						else if (visualisationCollection.ItemEntityIDs != null &&
							visualisationCollection.ItemEntityIDs.Length > 0)
						{
							for (int l = 0; l < m_PickedEntities.Count; ++l)
							{
								if (visualisationCollection.HasEntityID(m_PickedEntities[l].Value))
								{
									if (visualisationCollection.ItemColour == System.Drawing.Color.Empty)
									{
										visualisationCollection.ItemColour = System.Drawing.Color.FromArgb(alpha, m_PrimaryDisplayControl.GetBodyColour());
									}
									else
									{
										visualisationCollection.ItemColour = System.Drawing.Color.FromArgb(alpha, visualisationCollection.ItemColour);
									}
									foundCollection = true;
								}
							}
						}

						for (int k = 0; k < visualisationCollection.Facets.Length; ++k)
						{
							PLM.CommonLibraries.Utility.Visualisation.Facet visualisationFacet = visualisationCollection.Facets[k];

							// Every facet is marked as a sheet facet, whether or not it belongs to
							// a picked entity.
							visualisationFacet.IsSheetFacet = true;

							// Facets take the alpha when their model or collection was matched,
							// and otherwise only when their own ids contain a picked entity.
							if (foundModel || foundCollection)
							{
								if (visualisationFacet.ItemColour == System.Drawing.Color.Empty)
								{
									visualisationFacet.ItemColour = System.Drawing.Color.FromArgb(alpha, m_PrimaryDisplayControl.GetBodyColour());
								}
								else
								{
									visualisationFacet.ItemColour = System.Drawing.Color.FromArgb(alpha, visualisationFacet.ItemColour);
								}
							}
							else if (visualisationFacet.ItemEntityIDs != null &&
								visualisationFacet.ItemEntityIDs.Length > 0)
							{
								for (int l = 0; l < m_PickedEntities.Count; ++l)
								{
									if (visualisationFacet.HasEntityID(m_PickedEntities[l].Value))
									{
										if (visualisationFacet.ItemColour == System.Drawing.Color.Empty)
										{
											visualisationFacet.ItemColour = System.Drawing.Color.FromArgb(alpha, m_PrimaryDisplayControl.GetBodyColour());
										}
										else
										{
											visualisationFacet.ItemColour = System.Drawing.Color.FromArgb(alpha, visualisationFacet.ItemColour);
										}
									}
								}
							}
						}

						for (int k = 0; k < visualisationCollection.PolyLines.Length; ++k)
						{
							PLM.CommonLibraries.Utility.Visualisation.PolyLine polyLine = visualisationCollection.PolyLines[k];

							// Polylines follow the same rule as facets, but an unset polyline
							// colour falls back to the visible line colour instead of the body
							// colour.
							if (foundModel || foundCollection)
							{
								if (polyLine.ItemColour == System.Drawing.Color.Empty)
								{
									polyLine.ItemColour = System.Drawing.Color.FromArgb(alpha, m_PrimaryDisplayControl.GetVisibleLineColour());
								}
								else
								{
									polyLine.ItemColour = System.Drawing.Color.FromArgb(alpha, polyLine.ItemColour);
								}
							}
							else if (polyLine.ItemEntityIDs != null &&
								polyLine.ItemEntityIDs.Length > 0)
							{
								for (int l = 0; l < m_PickedEntities.Count; ++l)
								{
									if (polyLine.HasEntityID(m_PickedEntities[l].Value))
									{
										if (polyLine.ItemColour == System.Drawing.Color.Empty)
										{
											polyLine.ItemColour = System.Drawing.Color.FromArgb(alpha, m_PrimaryDisplayControl.GetVisibleLineColour());
										}
										else
										{
											polyLine.ItemColour = System.Drawing.Color.FromArgb(alpha, polyLine.ItemColour);
										}
									}
								}
							}
						}
					}

					// The model object itself is added, so the returned array holds the same
					// references, in the same order, as the input.
					modelList.Add(models[i]);
				}

				newModels = modelList.ToArray();
			}
			catch (Exception exception)
			{
				throw new Workshop.GUI.Exceptions.DisplayWindowException(
					Properties.Resources.CouldNotUpdatePickedEntities,
					Properties.Resources.CouldNotUpdatePickedEntitiesDebug,
					exception);
			}
			return newModels;
		}

		#endregion

		#region Public Functions

		/// <summary>
		/// Changes only the camera direction on the primary control and redraws at once.
		/// </summary>
		public void SetViewDirection(PLM.CommonLibraries.Utility.Visualisation.Vector viewDirection)
		{
			try
			{
				m_PrimaryDisplayControl.SetViewDirection(viewDirection);
				Redraw();
			}
			catch (Exception exception)
			{
				throw new Workshop.GUI.Exceptions.DisplayWindowException(Properties.Resources.CouldNotSetDisplayViewDirection,
					Properties.Resources.CouldNotSetDisplayViewDirectionDebug, exception);
			}
		}

		public void SetViewMatrix(PLM.CommonLibraries.Utility.Visualisation.Matrix viewMatrix)
		{
			try
			{
				// The explicit-matrix flag is set before the matrix itself, so the control treats
				// the following matrix as set by the caller.
				m_PrimaryDisplayControl.SetSettingViewMatrixExplicitly(true);
				m_PrimaryDisplayControl.SetViewMatrix(viewMatrix);
				Redraw();
			}
			catch (Exception exception)
			{
				throw new Workshop.GUI.Exceptions.DisplayWindowException(Properties.Resources.CouldNotSetDisplayViewMatrix,
					Properties.Resources.CouldNotSetDisplayViewMatrixDebug, exception);
			}
		}

		/// <exception cref="PelvaNex.Selralia.Workshop.GUI.Exceptions.DisplayWindowException"></exception>
		/// <exception cref="PelvaNex.Selralia.Workshop.GUI.Exceptions.DisplayWindowException"></exception>
		/// <exception cref="PelvaNex.Selralia.Workshop.GUI.Exceptions.DisplayWindowException"></exception>
		public unsafe void TranslatePickedBodies()
		{
			// Every failure below, including the empty-message exceptions thrown for kernel error
			// codes, is caught at the end and rethrown with the CouldNotTransformPart message and
			// the original as its inner exception.
			try
			{
				// The translation comes from the primary control's latest drag, already given in
				// object coordinates, so it can build a kernel transform directly.
				PLM.CommonLibraries.Utility.Visualisation.Vector objectCoordTranslationVector = m_PrimaryDisplayControl.GetLatestTranslationForPartInObjectCoords();
				

				// Create the translation.
				PKUnsafe.ERROR.code_t error = PKUnsafe.ERROR.code_t.PK_ERROR_no_errors;
				PKUnsafe.TRANSF_t translationTransform = (PKUnsafe.TRANSF_t)PKUnsafe.ENTITY_t.@null;

				PKUnsafe.VECTOR_t translationVector = new PKUnsafe.VECTOR_t(
					objectCoordTranslationVector[0],
					objectCoordTranslationVector[1],
					objectCoordTranslationVector[2]);

				// One translation transform is created and reused for every body that is moved.
				error = PKUnsafe.TRANSF.create_translation(translationVector, &translationTransform);
				if (error != PKUnsafe.ERROR.code_t.PK_ERROR_no_errors)
				{
					throw new Workshop.GUI.Exceptions.DisplayWindowException("",
						Properties.Resources.CouldNotGetTransformationEntityFromSelraliaDebug);
				}
				
				// Get the body only picked entities.

				List<PKUnsafe.BODY_t> bodies = new List<PKUnsafe.BODY_t>();

				// Only picked entities whose class is body are collected; faces, edges and other
				// picked classes are skipped without error, but a failed class query stops the
				// whole operation.
				for (int i = 0; i < m_PickedEntities.Count; ++i)
				{
					PKUnsafe.CLASS_t entityClass = PKUnsafe.CLASS_t.PK_CLASS_null;
					error = PKUnsafe.ENTITY.ask_class(m_PickedEntities[i], &entityClass);
					if (error != PKUnsafe.ERROR.code_t.PK_ERROR_no_errors)
					{
						throw new Workshop.GUI.Exceptions.DisplayWindowException("",
							Properties.Resources.CouldNotGetDisplayWindowEntityClassDebug);
					}

					if (entityClass == PKUnsafe.CLASS_t.PK_CLASS_body)
					{
						bodies.Add((PKUnsafe.BODY_t)m_PickedEntities[i]);
					}
				}

				// With no bodies the user sees a dialog; the loop below then does nothing, and the
				// method still redraws.
				if (bodies.Count == 0)
				{
					ExceptionDialog form = new ExceptionDialog(Properties.Resources.YouMustSelectAtLeastOneBodyToTransform);
					form.ShowDialog();
				}

				// Perform the transformation.

				for (int i = 0; i < bodies.Count; ++i)
				{
					// The tolerance of 0.00001 and the onTolerance output go to the kernel
					// transform call; onTolerance is not read afterwards.
					double tolerance = 0.00001;
					int onTolerance = 0;
					// When copying is requested, the body is duplicated and the copy is moved,
					// leaving the original where it was; the flag is cleared after the first copy,
					// so any later bodies in the same call are moved in place.
					if (m_CopyWhenTransformingPart)
					{
						PKUnsafe.ENTITY_t partEntity = PKUnsafe.ENTITY_t.@null;
						error = PKUnsafe.ENTITY.copy((PKUnsafe.ENTITY_t)bodies[i], &partEntity);
						if (error != PKUnsafe.ERROR.code_t.PK_ERROR_no_errors)
						{
							throw new Workshop.GUI.Exceptions.DisplayWindowException("",
								Properties.Resources.CouldNotCopyEntityDebug);
						}
						error = PKUnsafe.BODY.transform((PKUnsafe.BODY_t)partEntity, translationTransform, tolerance, &onTolerance, null, null);

						// The moved copy is recorded in m_Parts, cast to PART_t, so the window
						// tracks it alongside its other parts.
						m_Parts.Add((PKUnsafe.PART_t)partEntity);

						m_CopyWhenTransformingPart = false;
					}
					else
					{
						error = PKUnsafe.BODY.transform(bodies[i], translationTransform, tolerance, &onTolerance, null, null);
					}
					// This one check covers both the copy path and the in-place path, since both
					// assign the transform result to error.
					if (error != PKUnsafe.ERROR.code_t.PK_ERROR_no_errors)
					{
						throw new Workshop.GUI.Exceptions.DisplayWindowException("",
							Properties.Resources.CouldNotTransformPartDebug);
					}
				}

				Redraw();

				// When rotation centres on the entity box, the centre is reset after the move,
				// because the old centre no longer matches where the bodies are, and its indicator
				// is hidden.
				if (m_RotationMethod == RotateMethod.RotateAroundEntityBox)
				{
					m_PrimaryDisplayControl.ResetRotationCentre();
					m_PrimaryDisplayControl.SetShowRotationCentreIndicator(false);
				}
			}
			catch (Exception exception)
			{
				throw new Workshop.GUI.Exceptions.DisplayWindowException(Properties.Resources.CouldNotTransformPart,
					Properties.Resources.CouldNotTransformPartDebug, exception);
			}
		}

		/// <summary>
		/// Refreshes the picked-entity display with the same fetch, clear, re-add and SwapBuffers
		/// sequence as SetPickedEntitiesTransparency, using an overload of UpdatePickedEntities to
		/// change the models.
		/// </summary>
		public void UpdatePickedEntities()
		{
			try
			{
				PLM.CommonLibraries.Utility.Visualisation.VisualisationModel[] models = PLM.CommonLibraries.Utility.Collections.MultipleItemManager<PLM.CommonLibraries.Utility.Visualisation.VisualisationModel>.GetItems(m_DisplayID);
				
				// When no models are stored, the store is left untouched and only the repaint
				// below happens.
				if (models != null)
				{
					PLM.CommonLibraries.Utility.Visualisation.VisualisationModel[] newModels = UpdatePickedEntities(models);

					PLM.CommonLibraries.Utility.Collections.MultipleItemManager<PLM.CommonLibraries.Utility.Visualisation.VisualisationModel>.ClearItems(m_DisplayID);

					for (int i = 0; i < newModels.Length; ++i)
					{
						PLM.CommonLibraries.Utility.Collections.MultipleItemManager<PLM.CommonLibraries.Utility.Visualisation.VisualisationModel>.AddItem(m_DisplayID, models[i]);
					}

					PLM.CommonLibraries.Utility.Collections.MultipleItemManager<PLM.CommonLibraries.Utility.Visualisation.VisualisationModel>.SwapBuffers(m_DisplayID);
				}

				// Invalidate runs whether or not models existed, so the control always repaints
				// after the call.
				m_PrimaryDisplayControl.Invalidate();
			}
			catch (Exception exception)
			{
				throw new Workshop.GUI.Exceptions.SelectionException(
					Properties.Resources.CouldNotUpdatePickedEntities,
					Properties.Resources.CouldNotUpdatePickedEntitiesDebug,
					exception);
			}
		}

		#endregion
	}
}
