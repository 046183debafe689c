/*
 * Holds the visualisation collections that make up one model, with sheet-body and facet-model
 * flags, an overall maximum tolerance, and optional transforms with matching colours. The
 * collections sit in a private list filled by the constructor, the Collections setter,
 * AddCollections or the indexer. Each facet query loops over that list, calls the matching
 * VisualisationCollection method on every entry, joins the results and wraps failures in a
 * VisualisationModelException. The maximum tolerance is the largest line or point maximum among
 * collections passed to the constructor or AddCollections, taken when each was added. Equality and
 * hashing depend only on the collections, in order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Exceptions = PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Properties;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation
{
    [UnitTest]
    public class VisualisationModel : VisualisationItem
    {
        private bool m_IsSheetBody;
        private bool m_IsFacetModel;

        /// <summary>
        /// Default floor for MaximumTolerance; ClearCollections restores it.
        /// </summary>
        private double m_MaxVisModelTolerance = 0.000000005;

        /// <summary>
        /// Set by SetTransformsAndColours and never cleared in this class.
        /// </summary>
        private bool m_IsTransformed;

        private List<VisualisationCollection> m_ModelCollections = new List<VisualisationCollection>();

        /// <summary>
        /// Each inner list holds one transform as doubles; the list given to
        /// SetTransformsAndColours is kept as is, not copied.
        /// </summary>
        private List<List<Double>> m_ModelTransforms = new List<List<Double>>();

        private List<System.Drawing.Color> m_TransformedModelColour = new List<System.Drawing.Color>();

        public VisualisationModel()
        { }

        /// <summary>
        /// A null collections array leaves the model empty. The maximum is then taken over both
        /// tolerance kinds of every collection. Line maxima 1e-6 and 5e-9 with point maxima 3e-6
        /// and 5e-9 give MaximumTolerance 3e-6.
        /// </summary>
        public VisualisationModel(Int32[] entityID, VisualisationCollection[] collections, System.Drawing.Color colour, bool isSheet)
        {
            this.ItemEntityIDs = entityID;
            this.Collections = collections;
            this.ItemColour = colour;
            this.IsSheetBody = isSheet;

            foreach (VisualisationCollection collection in this.Collections)
            {
                if (collection.MaximumLineTolerance > this.m_MaxVisModelTolerance)
                {
                    this.m_MaxVisModelTolerance = collection.MaximumLineTolerance;
                }

                if (collection.MaximumPointTolerance > this.m_MaxVisModelTolerance)
                {
                    this.m_MaxVisModelTolerance = collection.MaximumPointTolerance;
                }
            }
        }

        public double MaximumTolerance
        {
            get { return this.m_MaxVisModelTolerance; }
        }

        /// <summary>
        /// Takes the collection's maxima at this moment; lines or points added to it later do not
        /// raise this model's maximum.
        /// </summary>
        public void AddCollections(VisualisationCollection collection)
        {
            this.m_ModelCollections.Add(collection);

            if (collection.MaximumLineTolerance > this.m_MaxVisModelTolerance)
            {
                this.m_MaxVisModelTolerance = collection.MaximumLineTolerance;
            }

            if (collection.MaximumPointTolerance > this.m_MaxVisModelTolerance)
            {
                this.m_MaxVisModelTolerance = collection.MaximumPointTolerance;
            }
        }

        /// <summary>
        /// Setting this does not recompute MaximumTolerance, unlike the constructor and
        /// AddCollections.
        /// </summary>
        public VisualisationCollection[] Collections
        {
            set
            {
                this.m_ModelCollections.Clear();

                if (value != null)
                {
                    for (Int32 ii = 0; ii < value.Length; ii++)
                    {
                        this.m_ModelCollections.Add(value[ii]);
                    }
                }
            }
            get
            {
                return this.m_ModelCollections.ToArray();
            }
        }


        public void ClearCollections()
        {
            this.m_ModelCollections.Clear();
            this.m_MaxVisModelTolerance = 0.000000005;
        }

        public Boolean IsSheetBody
        {
            set
            {
                this.m_IsSheetBody = value;
            }
            get
            {
                return this.m_IsSheetBody;
            }
        }

        public Boolean IsFacetModel
        {
            set
            {
                this.m_IsFacetModel = value;
            }
            get
            {
                return this.m_IsFacetModel;
            }
        }
        /// <summary>
        /// Reads and writes the same field as IsFacetModel, so setting one changes the other.
        /// </summary>
        public Boolean IsModel
        {
            set
            {
                this.m_IsFacetModel = value;
            }
            get
            {
                return this.m_IsFacetModel;
            }
        }

        /// <summary>
        /// Delegates to each collection in turn. A VisualisationCollectionException from one stops
        /// the loop, leaving earlier collections purged and later ones untouched.
        /// </summary>
        public void PurgeNonThreeSidedFacets()
        {
            for (Int32 ii = 0; ii < this.m_ModelCollections.Count; ii++)
            {
                this.m_ModelCollections[ii].PurgeNonThreeSidedFacets();
            }
        }

        /// <summary>
        /// Concatenates each collection's facets in order. With purgeDuplicates, List.Contains
        /// drops any facet equal under Facet's Equals to one already gathered, across collections
        /// too.
        /// </summary>
        public Facet[] GetAllFacets(Boolean purgeDuplicates)
        {
            try
            {
                List<Facet> allFacets = new List<Facet>();

                Facet[] tempArray;
                for (Int32 ii = 0; ii < this.m_ModelCollections.Count; ii++)
                {
                    tempArray = this.m_ModelCollections[ii].Facets;
                    for (Int32 jj = 0; jj < tempArray.Length; jj++)
                    {
                        if (purgeDuplicates)
                        {
                            if (!allFacets.Contains(tempArray[jj]))
                            {
                                allFacets.Add(tempArray[jj]);
                            }
                        }
                        else
                        {
                            allFacets.Add(tempArray[jj]);
                        }

                    }
                }

                return allFacets.ToArray();
            }
            catch (Exception exc)
            {
                throw new Exceptions.VisualisationModelException(Resource.CouldNotGetAllFacets, Resource.CouldNotGetAllFacetsDebug, exc);
            }
        }

        /// <summary>
        /// Passes purgeDuplicates down, so each collection first drops its own repeated edges, and
        /// this loop then drops edges repeated between collections.
        /// </summary>
        public PolyLine[] GetAllFacetEdges(Boolean purgeDuplicates)
        {
            try
            {
                List<PolyLine> allFacetEdges = new List<PolyLine>();

                PolyLine[] tempArray;
                for (Int32 ii = 0; ii < this.m_ModelCollections.Count; ii++)
                {
                    tempArray = this.m_ModelCollections[ii].GetAllFacetEdges(purgeDuplicates);
                    for (Int32 jj = 0; jj < tempArray.Length; jj++)
                    {
                        if (purgeDuplicates)
                        {
                            if (!allFacetEdges.Contains(tempArray[jj]))
                            {
                                allFacetEdges.Add(tempArray[jj]);
                            }
                        }
                        else
                        {
                            allFacetEdges.Add(tempArray[jj]);
                        }

                    }
                }

                return allFacetEdges.ToArray();
            }
            catch (Exception exc)
            {
                throw new Exceptions.VisualisationModelException(Resource.CouldNotGetAllFacetEdges, Resource.CouldNotGetAllFacetEdgesDebug, exc);
            }
        }

        /// <summary>
        /// Same two-stage duplicate removal as GetAllFacetEdges, applied to vertices.
        /// </summary>
        public Vertex[] GetAllFacetVertices(Boolean purgeDuplicates)
        {
            try
            {
                List<Vertex> allFacetVertices = new List<Vertex>();

                Vertex[] tempArray;
                for (Int32 ii = 0; ii < this.m_ModelCollections.Count; ii++)
                {
                    tempArray = this.m_ModelCollections[ii].GetAllFacetVertices(purgeDuplicates);
                    for (Int32 jj = 0; jj < tempArray.Length; jj++)
                    {
                        if (purgeDuplicates)
                        {
                            if (!allFacetVertices.Contains(tempArray[jj]))
                            {
                                allFacetVertices.Add(tempArray[jj]);
                            }
                        }
                        else
                        {
                            allFacetVertices.Add(tempArray[jj]);
                        }
                    }
                }

                return allFacetVertices.ToArray();
            }
            catch (Exception exc)
            {
                throw new Exceptions.VisualisationModelException(Resource.CouldNotGetAllFacetVertices, Resource.CouldNotGetAllFacetVerticesDebug, exc);
            }
        }

        /// <summary>
        /// Joins each collection's matches without removing duplicates, so a facet held by two
        /// collections appears twice.
        /// </summary>
        public Facet[] GetFacetsThatShareEdge(PolyLine edge)
        {
            try
            {
                List<Facet> allFacetsThatShareEdge = new List<Facet>();

                Facet[] tempArray;
                for (Int32 ii = 0; ii < this.m_ModelCollections.Count; ii++)
                {
                    tempArray = this.m_ModelCollections[ii].GetFacetsThatShareEdge(edge);
                    for (Int32 jj = 0; jj < tempArray.Length; jj++)
                    {
                        allFacetsThatShareEdge.Add(tempArray[jj]);
                    }
                }
                return allFacetsThatShareEdge.ToArray();
            }
            catch (Exception exc)
            {
                throw new Exceptions.VisualisationModelException(Resource.CouldNotGetAllFacetsThatShareEdge, Resource.CouldNotGetAllFacetsThatShareEdgeDebug, exc);
            }
            
        }

        /// <summary>
        /// Stores both lists by reference and marks the model as transformed.
        /// </summary>
        public void SetTransformsAndColours(List<List<Double>> transforms, List<System.Drawing.Color> colours)
        {
            this.m_IsTransformed = true;

            this.m_ModelTransforms = transforms;
            this.m_TransformedModelColour = colours;
        }

        /// <summary>
        /// Writes the stored list references into the caller's variables, so changes made through
        /// them alter this model's lists. Before any SetTransformsAndColours call they are the
        /// empty lists created with the model.
        /// </summary>
        public void GetTransformsAndColours(ref List<List<Double>> transforms, ref List<System.Drawing.Color> colours)
        {
            transforms = this.m_ModelTransforms;
            colours = this.m_TransformedModelColour;
        }

        public Boolean IsTransformed()
        {
            return this.m_IsTransformed;
        }

        public override bool Equals(Object other)
        {
            if (other != null && other.GetType() == this.GetType())
            {
                return VisualisationModel.Equals(this, (VisualisationModel)other);
            }

            return false;
        }

        /// <summary>
        /// Two nulls are equal and one null is not. Otherwise both must hold the same number of
        /// collections, and each pair at the same index must be equal under VisualisationCollection
        /// equality. Flags, transforms, tolerance and colour are not compared.
        /// </summary>
        public static Boolean Equals(VisualisationModel a, VisualisationModel b)
        {
            if ((Object)a == null && (Object)b == null)
            {
                return true;
            }

            if ((Object)a != null && (Object)b != null)
            {
                VisualisationCollection[] thiscollections = a.Collections;
                VisualisationCollection[] thatcollections = b.Collections;

                if (thiscollections.Length == thatcollections.Length)
                {
                    Boolean isequal = true;
                    for (Int32 ii = 0; ii < thiscollections.Length; ii++)
                    {
                        if (thiscollections[ii] != thatcollections[ii])
                        {
                            isequal = false;
                            break;
                        }
                    }
                    return isequal;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Hashes one string built from each collection's hash followed by ", ", in list order.
        /// </summary>
        public override int GetHashCode()
        {
            StringBuilder hashString = new StringBuilder();

            for (Int32 ii = 0; ii < this.m_ModelCollections.Count; ii++)
            {
                hashString.Append(m_ModelCollections[ii].GetHashCode() + ", ");
            }

            return hashString.ToString().GetHashCode();
        }

        public static Boolean operator ==(VisualisationModel a, VisualisationModel b)
        {
            return VisualisationModel.Equals(a, b);
        }

        public static Boolean operator !=(VisualisationModel a, VisualisationModel b)
        {
            return !VisualisationModel.Equals(a, b);
        }

        /// <summary>
        /// Lists the entity IDs, each followed by ", ", then the colour's text.
        /// </summary>
        public override String ToString()
        {
            String ret = "";

            for (Int32 ii = 0; ii < this.ItemEntityIDs.Length; ii++)
            {
                ret += this.ItemEntityIDs[ii].ToString() + ", ";
            }

            ret += this.ItemColour.ToString();
            return ret;
        }

        /// <summary>
        /// Replacing a collection through the indexer does not update MaximumTolerance.
        /// </summary>
        public VisualisationCollection this[Int32 index]
        {
            get
            {
                return this.m_ModelCollections[index];
            }
            set
            {
                this.m_ModelCollections[index] = value;
            }
        }

        /// <summary>
        /// Wraps the same two triangles and one quadrilateral as the collection test in a single
        /// collection, so the model queries pass straight through to that one collection.
        /// GetAllFacets is read before and after purging. An exception from any call propagates;
        /// otherwise a passing result is returned.
        /// </summary>
        [UnitTest]
        public static UnitTestResult Test()
        {
            Facet[] facets = new Facet[3];
            facets[0] = new Facet(null, new Vertex[3] { new Vertex(null, 0.0f, 0.0f, 0.0f, null, System.Drawing.Color.Empty), new Vertex(null, 1.0f, 0.0f, 0.0f, null, System.Drawing.Color.Empty), new Vertex(null, 0.0f, 1.0f, 0.0f, null, System.Drawing.Color.Empty) }, System.Drawing.Color.Empty, true, false);
            facets[1] = new Facet(null, new Vertex[3] { new Vertex(null, 0.0f, 0.0f, 0.0f, null, System.Drawing.Color.Empty), new Vertex(null, 0.0f, 1.0f, 0.0f, null, System.Drawing.Color.Empty), new Vertex(null, -1.0f, 0.0f, 0.0f, null, System.Drawing.Color.Empty) }, System.Drawing.Color.Empty, true, false);
            facets[2] = new Facet(null, new Vertex[4] { new Vertex(null, 0.0f, 0.0f, 0.0f, null, System.Drawing.Color.Empty), new Vertex(null, 1.0f, 0.0f, 0.0f, null, System.Drawing.Color.Empty), new Vertex(null, 1.0f, 1.0f, 0.0f, null, System.Drawing.Color.Empty), new Vertex(null, 0.0f, 1.0f, 0.0f, null, System.Drawing.Color.Empty) }, System.Drawing.Color.Empty, true, false);

            VisualisationCollection collection = new VisualisationCollection(null, facets, null, null, System.Drawing.Color.Empty);

            // isSheet false leaves IsSheetBody false, and the model maximum stays at the default
            // because the collection's maxima are at the default too.
            VisualisationModel testObj = new VisualisationModel(null, new VisualisationCollection[1] {collection}, System.Drawing.Color.Empty, false);

            PolyLine[] grabbedAllEdges = testObj.GetAllFacetEdges(false);
            grabbedAllEdges.Length.Equals(10);
            grabbedAllEdges = testObj.GetAllFacetEdges(true);
            grabbedAllEdges.Length.Equals(8);

            testObj.GetFacetsThatShareEdge(grabbedAllEdges[0]);

            Vertex[] grabbedVertices = testObj.GetAllFacetVertices(false);
            grabbedVertices.Length.Equals(10);
            grabbedVertices = testObj.GetAllFacetVertices(true);
            grabbedVertices.Length.Equals(5);

            testObj.GetAllFacets(false).Length.Equals(3);
            testObj.PurgeNonThreeSidedFacets();
            testObj.GetAllFacets(false).Length.Equals(2);

            UnitTestResult result = new UnitTestResult("CommonLibraries.Utility.Visualisation.VisualisationModel", "Test", true, "Test Passes!");

            return result;
        }
    }
}
