/*
 * Flattens an assembly tree from the geometry kernel into one PathMap per leaf body, each holding
 * the entities, instance transforms and colours on the way from the root down to that body, and
 * turns those paths into data for visualisation models. DecomposeAssembly walks the tree
 * recursively and fills a shared list of path maps. ProcessPathMap then sets each map's final
 * colour and composed transform and groups map indices by body. ProcessVisualisationModels must
 * run after that: it reads the grouping to give each facet model the transform and colour of every
 * placement of its body. RenderingTolerances derives facetting tolerances from a size and a zoom,
 * and StringUtilities converts between strings and one-byte character arrays.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;

using Exceptions = PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia.Exceptions;
using Pk = PelvaNex.Selralia.PK_.Unsafe;
using Res = PelvaNex.Selralia.Framework.CommonLibraries.Utility.Properties.Resource;
using Visual = PelvaNex.Selralia.Framework.CommonLibraries.Utility.Visualisation;
using System.Drawing;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia
{
    /// <summary>
    /// One root-to-leaf path through an assembly tree. As DecomposeAssembly fills it, the entities
    /// run assembly, instance, then any nested assembly and instance pairs, then the part. Colours
    /// are added one per entity, so they run parallel to the entities, and there is one transform
    /// per instance.
    /// </summary>
    public class PathMap
    {
        /// <summary>
        /// Instance transforms in order from the root down.
        /// ComposePkTransformsAndMakeGraphicsTransform combines them into one transform.
        /// </summary>
        private List<Pk.TRANSF_t> m_pkTransforms = new List<Pk.TRANSF_t>();
        private List<Pk.ENTITY_t> m_assemblyHierarchy = new List<Pk.ENTITY_t>();
        private List<Color> m_assemblyHierarchyColours = new List<Color>();
        /// <summary>
        /// Leaf body of the path. It is set by the body constructor or by SetBody, and stays the
        /// null handle otherwise.
        /// </summary>
        private Pk.BODY_t m_body = Pk.BODY_t.@null;
        /// <summary>
        /// Composed transform. It keeps the null handle until
        /// ComposePkTransformsAndMakeGraphicsTransform runs on a non-empty transform list.
        /// </summary>
        private Pk.TRANSF_t m_finalPkTransform = Pk.TRANSF_t.@null;
        /// <summary>
        /// Sixteen matrix entries of the composed transform. The list stays empty if there were no
        /// transforms to compose.
        /// </summary>
        private List<double> m_graphicsTransform = new List<double>();
        /// <summary>
        /// Colour of the deepest coloured entity, chosen by SetFinalColour. It stays Empty while no
        /// entity has a colour.
        /// </summary>
        private Color m_finalColour = Color.Empty;


        public PathMap()
        {
        }


        /// <summary>
        /// Path that holds only a body and its colour. With no transforms, composing leaves the
        /// final transform null and the graphics transform empty.
        /// </summary>
        public PathMap(Pk.BODY_t body, Color colour)
        {
            m_assemblyHierarchy.Add(body);
            m_assemblyHierarchyColours.Add(colour);
            m_body = body;
        }


        public void AddPkTransform(Pk.TRANSF_t transf)
        {
            m_pkTransforms.Add(transf);
        }


        public void AddHierarchyEntity(Pk.ENTITY_t entity)
        {
            m_assemblyHierarchy.Add(entity);
        }


        public void AddHierarchyEntityColour(Color colour)
        {
            m_assemblyHierarchyColours.Add(colour);
        }


        public Pk.TRANSF_t FinalPkTransform
        {
            get
            {
                return m_finalPkTransform;
            }
            set
            {
                m_finalPkTransform = value;
            }
        }


        public List<double> GraphicsTransform
        {
            get
            {
                return m_graphicsTransform;
            }
            set
            {
                m_graphicsTransform = value;
            }
        }


        /// <summary>
        /// Returns the live list rather than a copy, so changes made by a caller alter this path.
        /// </summary>
        public List<Pk.ENTITY_t> GetAssemblyHierarchyEntities()
        {
            return m_assemblyHierarchy;
        }


        public List<Pk.TRANSF_t> GetPkTransforms()
        {
            return m_pkTransforms;
        }


        public Pk.BODY_t GetBody()
        {
            return m_body;
        }


        public List<Color> GetAssemblyHierarchyColours()
        {
            return m_assemblyHierarchyColours;
        }


        public Color GetFinalColour()
        {
            return m_finalColour;
        }


        /// <summary>
        /// The index refers to the colour list and must be in range. It only matches an entity
        /// while colours and entities stay parallel.
        /// </summary>
        public void ChangeEntityColour(int index, Color colour)
        {
            m_assemblyHierarchyColours[index] = colour;
        }


        /// <summary>
        /// Scans from the deepest entry toward the root and takes the first colour that is not
        /// Empty. For example, colours [Red, Empty, Blue, Empty] give Blue. If every entry is
        /// Empty, the previous final colour is kept.
        /// </summary>
        public void SetFinalColour()
        {
            for (int i = m_assemblyHierarchyColours.Count - 1; i > -1; i--)
            {
                if (m_assemblyHierarchyColours[i] != Color.Empty)
                {
                    m_finalColour = m_assemblyHierarchyColours[i];
                    return;
                }
            }
        }


        /// <summary>
        /// Casts the last hierarchy entity to a body, so it must be called just after the part has
        /// been added. DecomposeAssembly does this.
        /// </summary>
        public void SetBody()
        {
            m_body = (Pk.BODY_t)m_assemblyHierarchy[m_assemblyHierarchy.Count - 1];
        }


        /// <summary>
        /// A transform handle of value 0 is the null handle, so the caller's identity transform
        /// stands in for it. This keeps the composition chain unbroken.
        /// </summary>
        public Pk.TRANSF_t GetPkTransform(int i, Pk.TRANSF_t identityTransf)
        {
            if (m_pkTransforms[i].Value == 0)
            {
                return identityTransf;
            }

            return m_pkTransforms[i];
        }


        /// <summary>
        /// Recolours the entity in every path map that contains it. Only its first occurrence in
        /// each path changes, and the path's final colour is then chosen again.
        /// </summary>
        public static void SetEntityColourInPathMap(List<PathMap> pathMapCollection, Pk.ENTITY_t entity, Color colour)
        {
            for (int i = 0; i < pathMapCollection.Count; i++)
            {
                if (pathMapCollection[i].GetAssemblyHierarchyEntities().Contains(entity))
                {
                    // Entities are matched by their integer handle values. The index is reused for
                    // the colour list because the two lists are parallel.
                    int index = pathMapCollection[i].GetAssemblyHierarchyEntities().FindIndex(dummy => (int)dummy == (int)entity);
                    pathMapCollection[i].ChangeEntityColour(index, colour);
                    pathMapCollection[i].SetFinalColour();
                }
            }
        }


        /// <summary>
        /// Replaces both lists passed by the caller. They get one body and one final transform per
        /// path map, in collection order, so the two lists line up index by index.
        /// </summary>
        public static void ExtractBodiesAndTransfsFromPathMap(List<PathMap> pathMapCollection, ref List<Pk.TOPOL_t> bodies, ref List<Pk.TRANSF_t> transforms)
        {
            try
            {
                bodies = new List<Pk.TOPOL_t>();
                transforms = new List<Pk.TRANSF_t>();
                
                for (int i = 0; i < pathMapCollection.Count; i++)
                {
                    bodies.Add(pathMapCollection[i].GetBody());
                    transforms.Add(pathMapCollection[i].FinalPkTransform);
                }
            }
            catch (Exception ex)
            {
                throw new Exceptions.SelraliaUtilityException(Res.CouldNotProcessPathMaps, Res.CouldNotProcessPathMapsDebug, ex);
            }
        }


        /// <summary>
        /// Needs ProcessPathMap to have run first, so that graphics transforms and final colours
        /// exist and map holds rows of [body handle, path map indices...].
        /// </summary>
        public static void ProcessVisualisationModels(bool fromFacetting, List<PathMap> pathMapCollection, List<List<int>> map, ref Visual.VisualisationModel[] models)
        {
            try
            {
                int noOfModels = models.Length;
                int topolID = 0;
                for (int i = 0; i < noOfModels; i++)
                {
                    // When fromFacetting is true, every model is treated as a facet model,
                    // whatever its flag was before.
                    if (fromFacetting)
                    {
                        models[i].IsFacetModel = true;
                    }

                    if (models[i].IsFacetModel)
                    {
                        // Only the first item entity ID is matched against the body handles in
                        // column 0 of map.
                        topolID = models[i].ItemEntityIDs[0];
                        for (int j = 0; j < map.Count; j++)
                        {
                            if (map[j][0] == topolID)
                            {
                                List<List<double>> transfs = new List<List<double>>();
                                List<Color> colours = new List<Color>();
                                // Entries from index 1 on are path map indices. Each one adds that
                                // placement's transform and colour, in the same order, so the two
                                // lists stay parallel.
                                for (int k = 1; k < map[j].Count; k++)
                                {
                                    int pathMapIndex = map[j][k];
                                    transfs.Add(pathMapCollection[pathMapIndex].GraphicsTransform);
                                    colours.Add(pathMapCollection[pathMapIndex].GetFinalColour());
                                }

                                models[i].SetTransformsAndColours(transfs, colours);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exceptions.SelraliaUtilityException(Res.CouldNotProcessVisualisationModels, Res.CouldNotProcessVisualisationModelsDebug, ex);
            }
        }


        /// <summary>
        /// For each path map, sets the final colour and composes the transform, then groups maps by
        /// body handle value. uniqueTopols keeps first-seen order, and each map row is [handle,
        /// indices...]. For example, body handles [7, 9, 7] give map [[7,0,2],[9,1]].
        /// </summary>
        public static void ProcessPathMap(List<PathMap> pathMapCollection, ref List<Pk.TOPOL_t> uniqueTopols, ref List<List<int>> map)
        {
            try
            {
                int pathMapCount = pathMapCollection.Count;
                uniqueTopols = new List<Pk.TOPOL_t>();
                map = new List<List<int>>();
                List<int> topolIDs = new List<int>();
                for (int i = 0; i < pathMapCount; i++)
                {
                    pathMapCollection[i].SetFinalColour();
                    pathMapCollection[i].ComposePkTransformsAndMakeGraphicsTransform();

                    // A body already recorded was fully grouped when it was first seen, so later
                    // duplicates are skipped.
                    if (topolIDs.Contains(pathMapCollection[i].GetBody().Value) == false)
                    {
                        topolIDs.Add(pathMapCollection[i].GetBody().Value);
                        uniqueTopols.Add(pathMapCollection[i].GetBody());

                        List<int> pathMapList = new List<int>();
                        pathMapList.Add(pathMapCollection[i].GetBody().Value);
                        pathMapList.Add(i);
                        // Only later indices can share the body, because any earlier match would
                        // already have created this row.
                        for (int j = i + 1; j < pathMapCount; j++)
                        {
                            if (pathMapCollection[i].GetBody().Value == pathMapCollection[j].GetBody().Value)
                            {
                                pathMapList.Add(j);
                            }
                        }
                        map.Add(pathMapList);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exceptions.SelraliaUtilityException(Res.CouldNotProcessPathMaps, Res.CouldNotProcessPathMapsDebug, ex);
            }
        }


        /// <summary>
        /// Works on this path map alone. It has no effect when there are no transforms, so
        /// FinalPkTransform and GraphicsTransform keep their earlier values.
        /// </summary>
        public unsafe void ComposePkTransformsAndMakeGraphicsTransform()
        {
            try
            {
                Pk.TRANSF_t finalPkTr;
                finalPkTr = default(Pk.TRANSF_t);
                List<Pk.TRANSF_t> transfs = GetPkTransforms();
                List<double> tr = new List<double>();
                if (transfs.Count != 0)
                {
                    Pk.ERROR.code_t res = 0;
                    Pk.TRANSF_t left = Pk.TRANSF_t.@null, right = Pk.TRANSF_t.@null, assem_right = Pk.TRANSF_t.@null, answer = Pk.TRANSF_t.@null, identityPkTransf = Pk.TRANSF_t.@null;
                    Pk.TRANSF_sf_t tr_struct;
                    tr_struct = default(Pk.TRANSF_sf_t);

                    VisualisationUtilities.CreatePkIdentityTransform(ref identityPkTransf);
                    int n = transfs.Count;
                    // Starts from the deepest transform, the one nearest the part. Null handles
                    // become the identity.
                    left = GetPkTransform(n - 1, identityPkTransf);
                    // Folds each shallower transform into the running result, moving toward the
                    // root. With a single transform the loop does not run and that transform is
                    // the result.
                    for (int i = n - 2; i > -1; i--)
                    {
                        right = GetPkTransform(i, identityPkTransf);
                        // A non-zero kernel code throws. The catch below wraps that exception with
                        // the general transform message.
                        res = Pk.TRANSF.transform(left, right, &answer);

                        if (res != 0)
                        {
                            throw new Exceptions.SelraliaUtilityException("", Utility.Properties.Resource.CouldNotCreateTransformDebug);
                        }
                        left = answer;

                    }
                    finalPkTr = left;

                    res = Pk.TRANSF.ask(finalPkTr, &tr_struct);
                    if (res != 0)
                    {
                        throw new Exceptions.SelraliaUtilityException("", Utility.Properties.Resource.CouldNotCreateTransformDebug);
                    }

                    tr = new List<double>();
                    tr.Add(tr_struct.matrixI0J0);
                    tr.Add(tr_struct.matrixI1J0);
                    tr.Add(tr_struct.matrixI2J0);
                    tr.Add(tr_struct.matrixI3J0);
                    tr.Add(tr_struct.matrixI0J1);
                    tr.Add(tr_struct.matrixI1J1);
                    tr.Add(tr_struct.matrixI2J1);
                    tr.Add(tr_struct.matrixI3J1);
                    tr.Add(tr_struct.matrixI0J2);
                    tr.Add(tr_struct.matrixI1J2);
                    tr.Add(tr_struct.matrixI2J2);
                    tr.Add(tr_struct.matrixI3J2);
                    tr.Add(tr_struct.matrixI0J3);
                    tr.Add(tr_struct.matrixI1J3);
                    tr.Add(tr_struct.matrixI2J3);
                    tr.Add(tr_struct.matrixI3J3);

                    this.FinalPkTransform = finalPkTr;
                    this.GraphicsTransform = tr;
                }
            }
            catch (Exception ex)
            {
                throw new Exceptions.SelraliaUtilityException(Res.CouldNotCreateTransform, Res.CouldNotCreateTransformDebug, ex);
            }
        }


        /// <summary>
        /// Builds a new path from the first hierarchyIndex entities, transfIndex transforms and
        /// colourIndex colours of an existing path. The counts must not exceed the lists' lengths.
        /// Body and final values keep their defaults.
        /// </summary>
        private static PathMap ExtractPathMap(List<PathMap> pathMapCollection, int pathMapIndex, int hierarchyIndex, int transfIndex, int colourIndex)
        {
            Pk.ENTITY_t[] entities = pathMapCollection[pathMapIndex].GetAssemblyHierarchyEntities().ToArray();
            Pk.TRANSF_t[] transfs = pathMapCollection[pathMapIndex].GetPkTransforms().ToArray();
            Color[] colours = pathMapCollection[pathMapIndex].GetAssemblyHierarchyColours().ToArray();

            PathMap pathMap = new PathMap();
            for (int k = 0; k < hierarchyIndex; k++)
            {
                pathMap.AddHierarchyEntity(entities[k]);
            }
            for (int k = 0; k < transfIndex; k++)
            {
                pathMap.AddPkTransform(transfs[k]);
            }
            for (int k = 0; k < colourIndex; k++)
            {
                pathMap.AddHierarchyEntityColour(colours[k]);
            }
            
            return pathMap;
        }


        /// <summary>
        /// Recursive walk. On entry, pathMapIndex names the path being extended. After each part,
        /// the index moves past the finished path, so a new path map appended to the collection
        /// lands at pathMapIndex. The first instance of an assembly extends the current path. Each
        /// later instance starts a new path copied from the prefix that existed before the first
        /// instance was added.
        /// </summary>
        public static unsafe void DecomposeAssembly(Pk.ASSEMBLY_t assembly, Pk.ATTDEF_t colour2Attdef, ref int pathMapIndex, ref List<PathMap> pathMapCollection)
        {
            try
            {
                Pk.ERROR.code_t res = 0;
                Pk.INSTANCE_t* ptr = null;
                Pk.INSTANCE_sf_t instance;
                instance = default(Pk.INSTANCE_sf_t);
                Pk.CLASS_t entityClass = Pk.CLASS_t.@null;
                int instances = 0;
                Color entityColour = Color.Empty;

                // An empty collection is replaced with one holding a single empty path. Because
                // the list is passed by ref, the caller then sees the new list, and pathMapIndex
                // must be 0.
                if (pathMapCollection.Count == 0)
                {
                    pathMapCollection = new List<PathMap>();
                    pathMapCollection.Add(new PathMap());
                }

                pathMapCollection[pathMapIndex].AddHierarchyEntity(assembly);
                EntityUtilities.FindColourFromAttrib(assembly, colour2Attdef, ref entityColour);
                pathMapCollection[pathMapIndex].AddHierarchyEntityColour(entityColour);

                // An assembly with no instances adds nothing after itself. pathMapIndex is then
                // unchanged, so the path gets no body.
                res = Pk.ASSEMBLY.ask_instances(assembly, &instances, &ptr);

                if (res != 0)
                {
                    throw new Exceptions.SelraliaUtilityException("", Utility.Properties.Resource.CouldNotQueryInstancesDebug);
                }

                int pathMapIndexAtMethodCallTime = 0;
                int colourCount = 0;
                int hierarchyEntityCount = 0;
                int transfCount = 0;
                for (int i = 0; i < instances; i++)
                {
                    res = Pk.INSTANCE.ask(ptr[i], &instance);

                    if (res != 0)
                    {
                        throw new Exceptions.SelraliaUtilityException("", Utility.Properties.Resource.CouldNotQueryInstanceDataDebug);
                    }

                    // Prefix lengths are recorded before the first instance is appended. Deeper
                    // recursion grows that same path, so these counts are what let later siblings
                    // copy only the shared ancestors.
                    if (i == 0)
                    {
                        pathMapIndexAtMethodCallTime = pathMapIndex;
                        colourCount = pathMapCollection[pathMapIndex].GetAssemblyHierarchyColours().Count;
                        hierarchyEntityCount = pathMapCollection[pathMapIndex].GetAssemblyHierarchyEntities().Count;
                        transfCount = pathMapCollection[pathMapIndex].GetPkTransforms().Count;

                        pathMapCollection[pathMapIndex].AddHierarchyEntity(ptr[i]);
                        pathMapCollection[pathMapIndex].AddPkTransform(instance.transf);
                        EntityUtilities.FindColourFromAttrib(ptr[i], colour2Attdef, ref entityColour);
                        pathMapCollection[pathMapIndex].AddHierarchyEntityColour(entityColour);
                    }
                    else
                    {
                        // Copies the prefix from the path where this call began, not from the
                        // current index, which by now points past the paths finished by earlier
                        // siblings.
                        PathMap pathMap = ExtractPathMap(pathMapCollection, pathMapIndexAtMethodCallTime, hierarchyEntityCount, transfCount, colourCount);

                        pathMapCollection.Add(pathMap);
                        // pathMapIndex now equals the new map's position, given the invariant
                        // above, so the instance goes onto the copy that was just added.
                        pathMapCollection[pathMapIndex].AddHierarchyEntity(ptr[i]);
                        pathMapCollection[pathMapIndex].AddPkTransform(instance.transf);
                        EntityUtilities.FindColourFromAttrib(ptr[i], colour2Attdef, ref entityColour);
                        pathMapCollection[pathMapIndex].AddHierarchyEntityColour(entityColour);
                    }

                    res = Pk.ENTITY.ask_class(instance.part, &entityClass);

                    if (res != 0)
                    {
                        throw new Exceptions.SelraliaUtilityException("", Utility.Properties.Resource.CouldNotGetEntityClassDebug);
                    }

                    // A nested assembly continues this same path through recursion. Any other part
                    // ends the path, which fixes its body.
                    if (entityClass == Pk.CLASS_t.ASSEMBLY)
                    {
                        DecomposeAssembly((Pk.ASSEMBLY_t)instance.part, colour2Attdef, ref pathMapIndex, ref pathMapCollection);
                    }
                    else
                    {
                        pathMapCollection[pathMapIndex].AddHierarchyEntity(instance.part);
                        pathMapCollection[pathMapIndex].SetBody();
                        EntityUtilities.FindColourFromAttrib(instance.part, colour2Attdef, ref entityColour);
                        pathMapCollection[pathMapIndex].AddHierarchyEntityColour(entityColour);
                        // Advances to the slot where the next new path will be appended.
                        pathMapIndex += 1;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exceptions.SelraliaUtilityException(Res.CouldNotDecomposeAssembly, Res.CouldNotDecomposeAssemblyDebug, ex);
            }
        }
    }

    /// <summary>
    /// Facetting tolerances derived from model size and zoom. The constructors compute only the
    /// chord, surface and facet tolerances and angles. CurveChordMax, MaxFacetWidth and
    /// MinFacetWidth keep the default 0 until assigned.
    /// </summary>
    public class RenderingTolerances
    {
        private double m_CurveChordTolerance;
        private double m_CurveChordAng;
        private double m_CurveChordMax;
        private double m_SurfacePlaneTolerance;
        private double m_SurfacePlaneAng;
        private double m_FacetPlaneTolerance;
        private double m_FacetPlaneAng;
        private double m_MaxFacetWidth;
        private double m_MinFacetWidth;
        private const double m_LooseningFactor = 1.0;
        /// <summary>
        /// Lower and upper clamps for the derived chord tolerance.
        /// </summary>
        private double m_MinCurveChordTol = 1e-7;
        private double m_MaxCurveChordTol = 1000.0;


        public RenderingTolerances()
        {
        }


        /// <summary>
        /// Takes its size from the box's Diagonal and defers to the diagonal constructor.
        /// </summary>
        public RenderingTolerances(Visual.Box entityBox, double zoomFactor, double looseningFactor = m_LooseningFactor)
            : this(entityBox.Diagonal, zoomFactor, looseningFactor)
        {
        }


        public RenderingTolerances(double diagonal, double zoomFactor, double looseningFactor = m_LooseningFactor)
        {
            try
            {
                // Example: diagonal 100, zoom 2 and loosening 1 give 200 / 1732.05 ≈ 0.1155. A
                // zero diagonal gives 0, which is clamped up to 1e-7.
                CurveChordTolerance = diagonal * zoomFactor * looseningFactor / Math.Sqrt(3e6);
                if (CurveChordTolerance < m_MinCurveChordTol)
                {
                    CurveChordTolerance = m_MinCurveChordTol;
                }
                else if (CurveChordTolerance > m_MaxCurveChordTol)
                {
                    CurveChordTolerance = m_MaxCurveChordTol;
                }

                CurveChordAng = 0.3490658503988659;
                // Surface and facet tolerances reuse the clamped chord tolerance and the fixed
                // angle, so all three pairs are equal.
                SurfacePlaneTolerance = CurveChordTolerance;
                SurfacePlaneAng = CurveChordAng;
                FacetPlaneTolerance = CurveChordTolerance;
                FacetPlaneAng = CurveChordAng;
            }
            catch (Exception ex)
            {
                throw new Exceptions.SelraliaUtilityException(Res.CouldNotCalculateRenderingTolerances, Res.CouldNotCalculateRenderingTolerancesDebug, ex);
            }
        }


        public double CurveChordTolerance
        {
            get
            {
                return m_CurveChordTolerance;
            }
            set
            {
                m_CurveChordTolerance = value;
            }
        }


        public double CurveChordAng
        {
            get
            {
                return m_CurveChordAng;
            }
            set
            {
                m_CurveChordAng = value;
            }
        }


        public double CurveChordMax
        {
            get
            {
                return m_CurveChordMax;
            }
            set
            {
                m_CurveChordMax = value;
            }
        }


        public double SurfacePlaneTolerance
        {
            get
            {
                return m_SurfacePlaneTolerance;
            }
            set
            {
                m_SurfacePlaneTolerance = value;
            }
        }


        public double SurfacePlaneAng
        {
            get
            {
                return m_SurfacePlaneAng;
            }
            set
            {
                m_SurfacePlaneAng = value;
            }
        }


        public double FacetPlaneTolerance
        {
            get
            {
                return m_FacetPlaneTolerance;
            }
            set
            {
                m_FacetPlaneTolerance = value;
            }
        }


        public double FacetPlaneAng
        {
            get
            {
                return m_FacetPlaneAng;
            }
            set
            {
                m_FacetPlaneAng = value;
            }
        }


        public double MaxFacetWidth
        {
            get
            {
                return m_MaxFacetWidth;
            }
            set
            {
                m_MaxFacetWidth = value;
            }
        }


        public double MinFacetWidth
        {
            get
            {
                return m_MinFacetWidth;
            }
            set
            {
                m_MinFacetWidth = value;
            }
        }
    }

    /// <summary>
    /// Converts between .NET strings and arrays of one byte per character. Each char is narrowed by
    /// a cast, so only characters up to 255 map one to one.
    /// </summary>
    public class StringUtilities
    {
        /// <summary>
        /// For example, "AB" gives {65, 66, 0}.
        /// </summary>
        public static byte[] StringToByteArray(string str)
        {
            char[] chars = str.ToCharArray();
            // One more byte for the terminating 0 that the kernel reads the name up to.
            byte[] arr = new byte[chars.Length + 1];

            for (int i = 0; i < chars.Length; i++)
            {
                arr[i] = (byte)chars[i];
            }

            return arr;
        }


        /// <summary>
        /// No terminator is added, so the array length equals the string length. In an unchecked
        /// context, chars from 128 to 255 become negative values.
        /// </summary>
        public static sbyte[] StringToSByteArray(string str)
        {
            char[] chars = str.ToCharArray();
            sbyte[] arr = new sbyte[chars.Length];

            for (int i = 0; i < chars.Length; i++)
            {
                arr[i] = (sbyte)chars[i];
            }

            return arr;
        }


        /// <summary>
        /// Every byte becomes a char, including any zero. For example, {65, 66, 0} gives the
        /// three-character string "AB\0".
        /// </summary>
        public static string ByteArrayToString(byte[] arr)
        {
            char[] chars = new char[arr.Length];

            for (int i = 0; i < arr.Length; i++)
            {
                chars[i] = (char)arr[i];
            }

            return new string(chars);
        }


        /// <summary>
        /// In an unchecked context, negative values sign-extend when cast to char, so -1 becomes
        /// U+FFFF.
        /// </summary>
        public static string SByteArrayToString(sbyte[] arr)
        {
            char[] chars = new char[arr.Length];

            for (int i = 0; i < arr.Length; i++)
            {
                chars[i] = (char)arr[i];
            }

            return new string(chars);
        }


        /// <summary>
        /// Reads up to, but not including, the first zero byte. A null pointer gives an empty
        /// string, and the buffer must contain a zero.
        /// </summary>
        public static unsafe string ByteArrayToString(byte* arr)
        {
            int i = 0;
            var sb = new System.Text.StringBuilder();

            if (arr != null)
            {
                while (arr[i] != 0)
                {
                    sb.Append((char)arr[i]);
                    ++i;
                }
            }

            return sb.ToString();
        }


        /// <summary>
        /// Same as the byte-pointer version, except that negative values sign-extend when cast to
        /// char.
        /// </summary>
        public static unsafe string SByteArrayToString(sbyte* arr)
        {
            int i = 0;
            var sb = new System.Text.StringBuilder();

            if (arr != null)
            {
                while (arr[i] != 0)
                {
                    sb.Append((char)arr[i]);
                    ++i;
                }
            }

            return sb.ToString();
        }
    }
}
