using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation
{
    /// <summary>
    /// The VisualisationItem Class acts as a base class for
    /// items drawn in the graphics window, such as the Facet Class
    /// </summary>
    public abstract class VisualisationItem
    {
        /// <summary>
        /// The IDs are held twice. The list is used for lookups and the array is handed out by the
        /// getter. The setter rebuilds both together.
        /// </summary>
        private List<int> m_ItemEntityIDs = new List<int>();
        private int[] m_ItemEntityIDsArray;
        private Color m_ItemColour = Color.Empty;
        private bool m_IsSelected = false;
        private bool m_IsHighlighted = false;

        /// <summary>Returns boolean, true if specified enitity id is part of this 
        /// Tessellation item.
        /// </summary>
        /// <param name="entity">Specified Entity ID</param>
        /// <returns>Boolean indicating if Facet is part of specified Entity ID.</returns>
        public bool HasEntityID(int entity)
        {
            // With no IDs, no entity can match. Because of this, an item with no IDs is never
            // reported as part of any entity.
            if (m_ItemEntityIDs.Count == 0) return false;
            // The single-ID case is checked directly. Longer lists fall back to a linear search.
            if (m_ItemEntityIDs.Count == 1)
            {
                if (m_ItemEntityIDs[0] == entity) return true;
                else return false;
            }
            else
            {
                return m_ItemEntityIDs.Contains(entity);
            }

        }

        #region Overloaded Constructors for VisualisationItem Class

        /// <overloads> Overloaded constructors for the Visualisation Item class.</overloads>
        /// <summary> Default Constructor - Defaults all parameters</summary>
        protected VisualisationItem() { }

        #endregion

        #region Public Properties

        /// <summary>Gets or Sets the Entity ID that uniquely identifies the facet amongst the others.
        /// When the facet is representing a polyline or group of facetes for an entity, 
        /// then all selected facets belong to the same entity and have the same entity id.
        /// If the facet doesn't represent a line, but belongs to an entity, then
        /// there could be several facets belonging to an entity, each having the same id.
        /// If entityID is negative, that means the tessellation did not
        /// provide an entity id for this facet, and thus it should always be checked for picking.
        /// </summary>
        /// <value>Value of Entity ID.</value>
        public int[] ItemEntityIDs
        {
            get
            {
                return m_ItemEntityIDsArray;
            }
            set
            {
                // Copies the incoming values into the list, so later edits to the caller's array
                // do not change the IDs stored here.
                if (value != null)
                {
                    m_ItemEntityIDs.Clear();
                    for (int i = 0; i < value.Length; i++)
                    {
                        m_ItemEntityIDs.Add(value[i]);
                    }
                    // The array is rebuilt from the list, so the getter returns a snapshot that
                    // matches the list at the time it was set.
                    m_ItemEntityIDsArray = m_ItemEntityIDs.ToArray();
                }
                else
                {
                    m_ItemEntityIDs.Clear();
                    m_ItemEntityIDsArray = null;
                }
            }
        }

        /// <summary>Gets or Sets the colour of the Facet.</summary>
        /// <value>Value of Facet Colour.</value>
        public Color ItemColour
        {
            get
            {
                return m_ItemColour;
            }
            set
            {
                m_ItemColour = value;
            }
        }

        /// <summary>Gets or Sets the Selected State of the Facet.</summary>
        /// <value>Value of Facet's Selected State.</value>
        public bool IsSelected
        {
            get
            {
                return m_IsSelected;
            }
            set
            {
                m_IsSelected = value;
            }
        }

        /// <summary>Gets or Sets the Highlighted State of the Facet.</summary>
        /// <value>Value of Facet's Highlighted State.</value>
        public bool IsHighlighted
        {
            get
            {
                return m_IsHighlighted;
            }
            set
            {
                m_IsHighlighted = value;
            }
        }

        #endregion
    }
}
