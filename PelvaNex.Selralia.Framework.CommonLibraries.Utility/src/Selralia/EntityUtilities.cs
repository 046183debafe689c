using System;
using System.Collections.Generic;
using System.Drawing;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Properties;
using PelvaNex.Selralia.PK_.Unsafe;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia
{
    /// <summary>
    /// Class containing methods to do with entities.
    /// </summary>
    public class EntityUtilities
    {
        /// <summary>
        /// Given an entity identifier, this method will ascertain whether the entity is topological.
        /// </summary>
        /// <param name="entity">Identifier of an entity.</param>
        /// <returns>Flag indicating whether the specified entity is topological.</returns>
        /// <exception cref="SelraliaUtilityException">
        /// SelraliaUtilityException will be thrown if the class of the entity cannot be ascertained.
        /// SelraliaUtilityException will be thrown if an exception occurs while trying to determine
        /// if the entity is topological.
        /// </exception>
        public static unsafe bool IsTopology(ENTITY_t entity)
        {
            try
            {
                ERROR.code_t error = ERROR.code_t.no_errors;

                // Get the class of the entity
                CLASS_t entityClass = CLASS_t.@null;
                // The class query is the only kernel call. Every other decision in this overload
                // is made by the class-based overload, which makes no kernel call and does not
                // throw.
                error = ENTITY.ask_class(entity, &entityClass);
                if (error != ERROR.code_t.no_errors)
                {
                    // The empty user message is replaced by the outer catch, which rewraps this
                    // exception with the user-facing text.
                    throw new SelraliaUtilityException(
                        string.Empty,
                        Resource.CouldNotGetEntityClassDebug);
                }

                // Call the method to check the class
                return IsTopology(entityClass);
            }
            catch (Exception ex)
            {
                // Any failure in the class query, including the one thrown just above, surfaces as
                // a single exception type with the original as inner exception.
                throw new SelraliaUtilityException(
                    Resource.CouldNotDetermineIfEntityIsTopological,
                    Resource.CouldNotDetermineIfEntityIsTopologicalDebug,
                    ex);
            }
        }

        /// <summary>
        /// Given a class, this method will ascertain whether the class indicates that an entity is topological.
        /// </summary>
        /// <param name="entityClass">Class of an entity.</param>
        /// <returns>Flag indicating whether the specified entity class indicates topology.</returns>
        public static bool IsTopology(CLASS_t entityClass)
        {
            // Ascertain whether the entity is topological
            if (entityClass == CLASS_t.part ||
                entityClass == CLASS_t.body ||
                entityClass == CLASS_t.assembly ||
                entityClass == CLASS_t.instance ||
                entityClass == CLASS_t.region ||
                entityClass == CLASS_t.shell ||
                entityClass == CLASS_t.face ||
                entityClass == CLASS_t.edge ||
                entityClass == CLASS_t.fin ||
                entityClass == CLASS_t.loop ||
                entityClass == CLASS_t.vertex)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Given an entity identifier, this method will ascertain whether the entity is geometrical.
        /// </summary>
        /// <param name="entity">Identifier of an entity.</param>
        /// <returns>Flag indicating whether the specified entity is geometrical.</returns>
        /// <exception cref="SelraliaUtilityException">
        /// SelraliaUtilityException will be thrown if the class of the entity cannot be ascertained.
        /// SelraliaUtilityException will be thrown if an exception occurs while trying to determine
        /// if the entity is geometrical.
        /// </exception>
        public static unsafe bool IsGeometry(ENTITY_t entity)
        {
            try
            {
                ERROR.code_t error = ERROR.code_t.no_errors;

                // Get the class of the entity
                CLASS_t entityClass = CLASS_t.@null;
                // This makes the same kernel query as IsTopology. Only the classification that
                // follows differs.
                error = ENTITY.ask_class(entity, &entityClass);
                if (error != ERROR.code_t.no_errors)
                {
                    throw new SelraliaUtilityException(
                        string.Empty,
                        Resource.CouldNotGetEntityClassDebug);
                }

                // Call the method to check the class
                return IsGeometry(entityClass);
            }
            catch (Exception ex)
            {
                throw new SelraliaUtilityException(
                    Resource.CouldNotDetermineIfEntityIsGeometrical,
                    Resource.CouldNotDetermineIfEntityIsGeometricalDebug,
                    ex);
            }
        }

        /// <summary>
        /// Given a class, this method will ascertain whether the class indicates that an entity is geometrical.
        /// </summary>
        /// <param name="entityClass">Class of an entity.</param>
        /// <returns>Flag indicating whether the specified entity class indicates geometry.</returns>
        public static bool IsGeometry(CLASS_t entityClass)
        {
            // Ascertain whether the entity is geometrical
            if (IsSurface(entityClass) ||
                IsCurve(entityClass) ||
                entityClass == CLASS_t.point)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Given an entity identifier, this method will ascertain whether the entity is a curve.
        /// </summary>
        /// <param name="entity">Identifier of an entity.</param>
        /// <returns>Flag indicating whether the specified entity is a curve.</returns>
        /// <exception cref="SelraliaUtilityException">
        /// SelraliaUtilityException will be thrown if the class of the entity cannot be ascertained.
        /// SelraliaUtilityException will be thrown if an exception occurs while trying to determine
        /// if the entity is a curve.
        /// </exception>
        public static unsafe bool IsCurve(ENTITY_t entity)
        {
            try
            {
                ERROR.code_t error = ERROR.code_t.no_errors;

                // Get the class of the entity
                CLASS_t entityClass = CLASS_t.@null;
                // This makes the same kernel query as IsTopology. Only the classification that
                // follows differs.
                error = ENTITY.ask_class(entity, &entityClass);
                if (error != ERROR.code_t.no_errors)
                {
                    throw new SelraliaUtilityException(
                        string.Empty,
                        Resource.CouldNotGetEntityClassDebug);
                }

                // Call the method to check the class
                return IsCurve(entityClass);
            }
            catch (Exception ex)
            {
                throw new SelraliaUtilityException(
                    Resource.CouldNotDetermineIfEntityIsACurve,
                    Resource.CouldNotDetermineIfEntityIsACurveDebug,
                    ex);
            }
        }

        /// <summary>
        /// Given a class, this method will ascertain whether the class indicates that an entity is a curve.
        /// </summary>
        /// <param name="entityClass">Class of an entity.</param>
        /// <returns>Flag indicating whether the specified entity class indicates a curve.</returns>
        public static bool IsCurve(CLASS_t entityClass)
        {
            // Ascertain whether the entity is a curve
            if (entityClass == CLASS_t.bcurve ||
                entityClass == CLASS_t.line ||
                entityClass == CLASS_t.circle ||
                entityClass == CLASS_t.ellipse ||
                entityClass == CLASS_t.fcurve ||
                entityClass == CLASS_t.icurve ||
                entityClass == CLASS_t.spcurve ||
                entityClass == CLASS_t.cpcurve ||
                entityClass == CLASS_t.trcurve ||
                entityClass == CLASS_t.curve)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Given an entity identifier, this method will ascertain whether the entity is a surface.
        /// </summary>
        /// <param name="entity">Identifier of an entity.</param>
        /// <returns>Flag indicating whether the specified entity is a surface.</returns>
        /// <exception cref="SelraliaUtilityException">
        /// SelraliaUtilityException will be thrown if the class of the entity cannot be ascertained.
        /// SelraliaUtilityException will be thrown if an exception occurs while trying to determine
        /// if the entity is a surface.
        /// </exception>
        public static unsafe bool IsSurface(ENTITY_t entity)
        {
            try
            {
                ERROR.code_t error = ERROR.code_t.no_errors;

                // Get the class of the entity
                CLASS_t entityClass = CLASS_t.@null;
                // This makes the same kernel query as IsTopology. Only the classification that
                // follows differs.
                error = ENTITY.ask_class(entity, &entityClass);
                if (error != ERROR.code_t.no_errors)
                {
                    throw new SelraliaUtilityException(
                        string.Empty,
                        Resource.CouldNotGetEntityClassDebug);
                }

                // Call the method to check the class
                return IsSurface(entityClass);
            }
            catch (Exception ex)
            {
                throw new SelraliaUtilityException(
                    Resource.CouldNotDetermineIfEntityIsASurface,
                    Resource.CouldNotDetermineIfEntityIsASurfaceDebug,
                    ex);
            }
        }

        /// <summary>
        /// Given a class, this method will ascertain whether the class indicates that an entity is a surface.
        /// </summary>
        /// <param name="entityClass">Class of an entity.</param>
        /// <returns>Flag indicating whether the specified entity class indicates a surface.</returns>
        public static bool IsSurface(CLASS_t entityClass)
        {
            // Ascertain whether the entity is a surface or not
            if (entityClass == CLASS_t.bsurf ||
                entityClass == CLASS_t.plane ||
                entityClass == CLASS_t.cyl ||
                entityClass == CLASS_t.cone ||
                entityClass == CLASS_t.sphere ||
                entityClass == CLASS_t.torus ||
                entityClass == CLASS_t.swept ||
                entityClass == CLASS_t.spun ||
                entityClass == CLASS_t.blendsf ||
                entityClass == CLASS_t.offset ||
                entityClass == CLASS_t.fsurf ||
                entityClass == CLASS_t.surf)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Given an entity identifier, this method will ascertain whether the entity is a point.
        /// </summary>
        /// <param name="entity">Identifier of an entity.</param>
        /// <returns>Flag indicating whether the specified entity is a point.</returns>
        /// <exception cref="SelraliaUtilityException">
        /// SelraliaUtilityException will be thrown if the class of the entity cannot be ascertained.
        /// SelraliaUtilityException will be thrown if an exception occurs while trying to determine
        /// if the entity is a point.
        /// </exception>
        public static unsafe bool IsPoint(ENTITY_t entity)
        {
            try
            {
                ERROR.code_t error = ERROR.code_t.no_errors;

                // Get the class of the entity
                CLASS_t entityClass = CLASS_t.@null;
                // This makes the same kernel query as IsTopology. Only the classification that
                // follows differs.
                error = ENTITY.ask_class(entity, &entityClass);
                if (error != ERROR.code_t.no_errors)
                {
                    throw new SelraliaUtilityException(
                        string.Empty,
                        Resource.CouldNotGetEntityClassDebug);
                }

                // Call the method to check the class
                return IsPoint(entityClass);
            }
            catch (Exception ex)
            {
                throw new SelraliaUtilityException(
                    Resource.CouldNotDetermineIfEntityIsAPoint,
                    Resource.CouldNotDetermineIfEntityIsAPointDebug,
                    ex);
            }
        }

        /// <summary>
        /// Given a class, this method will ascertain whether the class indicates that an entity is a point.
        /// </summary>
        /// <param name="entityClass">Class of an entity.</param>
        /// <returns>Flag indicating whether the specified entity class indicates a point.</returns>
        public static bool IsPoint(CLASS_t entityClass)
        {
            // Ascertain whether the entity is a point
            if (entityClass == CLASS_t.point)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Given an entity identifier and a class, this method will test whether the entity is of the specified class.
        /// </summary>
        /// <param name="entity">Identifier of an entity.</param>
        /// <param name="entityClass">Required class of the specified entity.</param>
        /// <returns>Flag indicating whether the specified entity if of the specified class.</returns>
        /// <exception cref="SelraliaUtilityException">
        /// SelraliaUtilityException will be thrown if the class of the entity cannot be ascertained.
        /// SelraliaUtilityException will be thrown if an exception occurs while trying to determine
        /// if the entity is of the specified class.
        /// </exception>
        public static unsafe bool IsEntityOfClass(
            ENTITY_t entity, CLASS_t entityClass)
        {
            try
            {
                ERROR.code_t error = ERROR.code_t.no_errors;

                // Get the class of the entity
                CLASS_t entityActualClass = CLASS_t.@null;
                error = ENTITY.ask_class(entity, &entityActualClass);
                if (error != ERROR.code_t.no_errors)
                {
                    throw new SelraliaUtilityException(
                        string.Empty,
                        Resource.CouldNotGetEntityClassDebug);
                }

                // Determine whether they are the same
                if (entityActualClass == entityClass)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new SelraliaUtilityException(
                    Resource.CouldNotDetermineIfEntityIsOfTheSpecifiedClass,
                    Resource.CouldNotDetermineIfEntityIsOfTheSpecifiedClassDebug,
                    ex);
            }
        }

        /// <summary>
        /// Given an entity identifier, this method will return the class of the entity.
        /// </summary>
        /// <param name="entity">Identifier of an entity.</param>
        /// <returns>Class of the specified entity.</returns>
        /// <exception cref="SelraliaUtilityException">
        /// SelraliaUtilityException will be thrown if the class of the entity cannot be ascertained.
        /// </exception>
        public static unsafe CLASS_t GetEntityClass(
            ENTITY_t entity)
        {
            try
            {
                ERROR.code_t error = ERROR.code_t.no_errors;

                // Get the class of the entity
                CLASS_t entityActualClass = CLASS_t.@null;
                error = ENTITY.ask_class(entity, &entityActualClass);
                if (error != ERROR.code_t.no_errors)
                {
                    throw new SelraliaUtilityException(
                        string.Empty,
                        Resource.CouldNotGetEntityClassDebug);
                }         
                // Only a class returned by a successful kernel call reaches here. The @null
                // starting value is never returned.
                return entityActualClass ;               
            }
            catch (Exception ex)
            {
                // The wrapping messages are the same ones IsEntityOfClass uses, so a class query
                // failure reads the same in both methods.
                throw new SelraliaUtilityException(
                    Resource.CouldNotDetermineIfEntityIsOfTheSpecifiedClass,
                    Resource.CouldNotDetermineIfEntityIsOfTheSpecifiedClassDebug,
                    ex);
            }
        }

        /// <summary>
        /// Given a part, search for and return the entity with the specified identifier.
        /// </summary>
        /// <param name="part">Part to search for the entity in.</param>
        /// <param name="identifier">Identifier of the entity to search for.</param>
        /// <returns>Identifier of the entity found.</returns>
        /// <exception cref="SelraliaUtilityException">
        /// SelraliaUtilityException will be thrown if the method fails to detemine the class of the part.
        /// SelraliaUtilityException will be thrown if the search for the entity with the specified identifier fails.
        /// </exception>
        public static unsafe ENTITY_t FindEntityByIdent(PART_t part, int identifier)
        {
            try
            {
                ENTITY_t retEntity = ENTITY_t.@null;

                ERROR.code_t error = ERROR.code_t.no_errors;

                // Get the class of the part
                CLASS_t partClass = CLASS_t.@null;
                // A part handle is passed where an entity is expected, so that its class can pick
                // which entity classes to search.
                error = ENTITY.ask_class(part, &partClass);
                if (error != ERROR.code_t.no_errors)
                {
                    throw new SelraliaUtilityException(
                        string.Empty,
                        Resource.CouldNotGetEntityClassDebug);
                }

                // Determine all classes to be searched depending on the part class
                List<CLASS_t> searchClasses = new List<CLASS_t>();
                // Only body and assembly parts are searchable. Any other class, including a failed
                // or null part, is rejected below.
                if (partClass == CLASS_t.body)
                {
                    searchClasses.Add(CLASS_t.region);
                    searchClasses.Add(CLASS_t.shell);
                    searchClasses.Add(CLASS_t.face);
                    searchClasses.Add(CLASS_t.loop);
                    searchClasses.Add(CLASS_t.edge);
                    searchClasses.Add(CLASS_t.vertex);
                    searchClasses.Add(CLASS_t.surf);
                    searchClasses.Add(CLASS_t.curve);
                    searchClasses.Add(CLASS_t.point);
                    searchClasses.Add(CLASS_t.transf);
                    // Attribute definitions are included, so an identifier can resolve to an
                    // attdef as well as to topology or geometry.
                    searchClasses.Add(CLASS_t.attdef);
                }
                else if (partClass == CLASS_t.assembly)
                {
                    searchClasses.Add(CLASS_t.instance);
                    // Assemblies search the generic geom class as well as the specific geometry
                    // classes, which bodies do not.
                    searchClasses.Add(CLASS_t.geom);
                    searchClasses.Add(CLASS_t.surf);
                    searchClasses.Add(CLASS_t.curve);
                    searchClasses.Add(CLASS_t.point);
                    searchClasses.Add(CLASS_t.transf);
                    searchClasses.Add(CLASS_t.attdef);
                }
                else
                {
                    throw new SelraliaUtilityException(
                        string.Empty,
                        Resource.UnknownPartClassDebug);
                }

                // Search each class for an entity with a matching identifier, returnign
                // if it is found
                for (int i = 0; i < searchClasses.Count; i++)
                {
                    error = PART.find_entity_by_ident(
                        part, searchClasses[i], identifier, &retEntity);
                    // A kernel error on any class aborts the whole search. A class that simply has
                    // no match is not an error and moves on to the next class.
                    if (error != ERROR.code_t.no_errors)
                    {
                        throw new SelraliaUtilityException(
                            string.Empty,
                            Resource.CouldNotFindTheSpecifiedEntityDebug);
                    }

                    if (retEntity != ENTITY_t.@null)
                    {
                        break;
                    }
                }

                // If no class matches, this is ENTITY_t.@null rather than an exception, so callers
                // must test for null.
                return retEntity;
            }
            catch (Exception ex)
            {
                // The specific failure thrown inside the try, such as an unknown part class,
                // arrives here as the inner exception of this general one.
                throw new SelraliaUtilityException(
                    Resource.CouldNotFindTheSpecifiedEntity,
                    Resource.CouldNotFindTheSpecifiedEntityDebug,
                    ex);
            }
        }

        /// <summary>
        /// Using the supplied entity & attribute, return the colour of the first attribute populated on said entity as a
        /// colour object.
        /// </summary>
        /// <param name="entity">The entity to pull the attribute from.</param>
        /// <param name="attdef">The attribute definition used to locate the attribute on the entity.</param>
        /// <param name="attribColour">The final colour derived from the attribute. If no colour exists on the attribute
        /// the colour is left at default.</param>
        public static void FindColourFromAttrib(ENTITY_t entity, ATTDEF_t attdef, ref Color attribColour)
        {
            try
            {
                // Init variables to receive back the attrib data
                ERROR.code_t pkError = ERROR.code_t.no_errors;

                // Init the colour to a default value
                attribColour = Color.Empty;

                // Try to retrieve the attribute with the supplied attribute def
                int attribCount = 0;
                unsafe
                {
                    ATTRIB_t* attribs = null;
                    // The count and the array come back from the kernel. The array is indexed only
                    // when the count is exactly one.
                    pkError = ENTITY.ask_attribs(entity, attdef, &attribCount, &attribs);
                    if (pkError != ERROR.code_t.no_errors)
                    {
                        throw new SelraliaUtilityException(
                            string.Empty,
                            Resource.CouldNotGetAttribsDebug);
                    }

                    // Logic only required if an attribute exists with the associated def
                    if (attribCount == 1)
                    {
                        // Find colour
                        int reqDoubleSize = 0;
                        double* doubles = null;
                        // Index 0 asks for the first double field of the attribute. The kernel
                        // allocates the array, which this method must release with MEMORY.free.
                        pkError = ATTRIB.ask_doubles(attribs[0], 0, &reqDoubleSize, &doubles);
                        if (pkError != ERROR.code_t.no_errors)
                        {
                            throw new SelraliaUtilityException(string.Empty, Resource.CouldNotGetColourFromEntity);
                        }
                        // Only an attribute holding exactly three doubles is read as red, green
                        // and blue. Any other count leaves the colour as Color.Empty.
                        if (reqDoubleSize == 3)
                        {
                            // Copy colour
                            int red = (int)(doubles[0] * 255);
                            int green = (int)(doubles[1] * 255);
                            int blue = (int)(doubles[2] * 255);
                            // Alpha is always 255, so a colour read from an attribute is always
                            // fully opaque.
                            attribColour = Color.FromArgb(255, red, green, blue);

                            // Free memory
                            pkError = MEMORY.free(doubles);
                            if (pkError != ERROR.code_t.no_errors)
                            {
                                throw new SelraliaUtilityException(
                                    string.Empty,
                                    Resource.CouldNotFreeMemoryDebug);
                            }
                        }
                        else if (reqDoubleSize > 0)
                        {
                            // Free memory
                            pkError = MEMORY.free(doubles);
                        }

                        // This check sees the result of the free in the else branch. After the
                        // three-value branch it sees the already checked result again.
                        if (pkError != ERROR.code_t.no_errors)
                        {
                            throw new SelraliaUtilityException(
                                string.Empty,
                                Resource.CouldNotFreeMemoryDebug);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a bad colour value and a failed free, comes back as one
                // SelraliaUtilityException, with the cause kept as the inner exception.
                throw new SelraliaUtilityException(
                    Resource.CouldNotGetColourFromEntity,
                    Resource.CouldNotGetColourFromEntityDebug,
                    ex);
            }
        }

        /// <summary>
        /// Returns the bodies of an assembly at every level, taken from a level assembly that is
        /// deleted again afterwards.
        /// </summary>
        /// <param name="assembly">The assembly to take the bodies from.</param>
        /// <returns>The bodies of the assembly.</returns>
        /// <exception cref="SelraliaUtilityException">
        /// SelraliaUtilityException will be thrown if the bodies of the assembly cannot be found.
        /// </exception>
        public static unsafe BODY_t[] GetBodiesFromAssembly(ASSEMBLY_t assembly)
        {
            try
            {
                ERROR.code_t error = ERROR.code_t.no_errors;
                List<BODY_t> bodies = new List<BODY_t>();

                // The level assembly holds every part of the assembly directly
                ASSEMBLY_t levelAssembly = (ASSEMBLY_t)ENTITY_t.@null;
                error = ASSEMBLY.make_level_assembly(assembly, &levelAssembly);
                if (error != ERROR.code_t.no_errors)
                {
                    throw new SelraliaUtilityException(
                        string.Empty,
                        Resource.CouldNotMakeLevelAssemblyDebug);
                }

                int partCount = 0;
                PART_t* parts = null;
                error = ASSEMBLY.ask_parts(levelAssembly, &partCount, &parts);
                if (error != ERROR.code_t.no_errors)
                {
                    throw new SelraliaUtilityException(
                        string.Empty,
                        Resource.CouldNotGetPartsFromAssemblyDebug);
                }

                // Only the parts that are bodies are returned
                for (int i = 0; i < partCount; i++)
                {
                    if (GetEntityClass(parts[i]) == CLASS_t.BODY)
                    {
                        bodies.Add((BODY_t)parts[i]);
                    }
                }

                if (partCount > 0)
                {
                    error = MEMORY.free(parts);
                    if (error != ERROR.code_t.no_errors)
                    {
                        throw new SelraliaUtilityException(
                            string.Empty,
                            Resource.CouldNotFreeMemoryDebug);
                    }
                }

                // The level assembly was only needed to find the parts
                ENTITY_t levelAssemblyEntity = levelAssembly;
                error = ENTITY.delete(1, &levelAssemblyEntity);
                if (error != ERROR.code_t.no_errors)
                {
                    throw new SelraliaUtilityException(
                        string.Empty,
                        Resource.CouldNotDeleteEntityDebug);
                }

                return bodies.ToArray();
            }
            catch (Exception ex)
            {
                throw new SelraliaUtilityException(
                    Resource.CouldNotGetBodiesFromAssembly,
                    Resource.CouldNotGetBodiesFromAssemblyDebug,
                    ex);
            }
        }

        /// <summary>
        /// Attaches the colour to an entity as its colour attribute (red, green and blue from 0 to
        /// 1), replacing the colour it had. Only bodies, regions, shells, faces and edges take a
        /// colour; for other classes nothing is attached.
        /// </summary>
        /// <param name="entity">The entity to colour.</param>
        /// <param name="entityClass">The class of the entity.</param>
        /// <param name="colour">The colour to attach.</param>
        /// <param name="attributeAttached">Set to whether the colour attribute was attached.</param>
        /// <exception cref="SelraliaUtilityException">
        /// SelraliaUtilityException will be thrown if the attribute cannot be found, created or set.
        /// </exception>
        public static unsafe void AttachColourAttribToEntity(ENTITY_t entity, CLASS_t entityClass, Color colour, ref bool attributeAttached)
        {
            try
            {
                attributeAttached = false;

                if (entityClass != CLASS_t.body && entityClass != CLASS_t.region && entityClass != CLASS_t.shell &&
                    entityClass != CLASS_t.face && entityClass != CLASS_t.edge)
                {
                    return;
                }

                ERROR.code_t error = ERROR.code_t.no_errors;
                ATTDEF_t colourAttdef = AttdefUtilities.GetColourAttributeDefinition();

                // An existing colour attribute is reused, otherwise a new one is created
                ATTRIB_t colourAttrib = (ATTRIB_t)ENTITY_t.@null;
                error = ENTITY.ask_first_attrib(entity, colourAttdef, &colourAttrib);
                if (error != ERROR.code_t.no_errors)
                {
                    throw new SelraliaUtilityException(
                        string.Empty,
                        Resource.CouldNotAskFirstAttribDebug);
                }

                if (colourAttrib == ENTITY_t.@null)
                {
                    error = ATTRIB.create_empty(entity, colourAttdef, &colourAttrib);
                    if (error != ERROR.code_t.no_errors)
                    {
                        throw new SelraliaUtilityException(
                            string.Empty,
                            Resource.CouldNotCreateAttribDebug);
                    }
                }

                double* colourValues = stackalloc double[3];
                colourValues[0] = colour.R / 255.0;
                colourValues[1] = colour.G / 255.0;
                colourValues[2] = colour.B / 255.0;
                error = ATTRIB.set_doubles(colourAttrib, 0, 3, colourValues);
                if (error != ERROR.code_t.no_errors)
                {
                    throw new SelraliaUtilityException(
                        string.Empty,
                        Resource.CouldNotSetAttribDoublesDebug);
                }

                attributeAttached = true;
            }
            catch (Exception ex)
            {
                throw new SelraliaUtilityException(
                    Resource.CouldNotAttachColourAtribToEntity,
                    Resource.CouldNotAttachColourAtribToEntityDebug,
                    ex);
            }
        }
    }
}
