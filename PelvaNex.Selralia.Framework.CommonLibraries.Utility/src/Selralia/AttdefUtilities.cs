using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia.Exceptions;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Properties;
using PelvaNex.Selralia.PK_.Unsafe;
using System;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia
{
    // Selralia utilities to do with attributes
    public class AttdefUtilities
    {
        /// <summary>
        /// Returns the Colour attribute definition
        /// </summary>
        /// <returns>The attribute</returns>
        /// <exception cref="SelraliaUtilityException">Could not find the attribute or could not get the attribute</exception>
        public static unsafe ATTDEF_t GetColourAttributeDefinition()
	    {
            // Every failure, including the one thrown inside this block, is caught below and
            // rewrapped, so callers always receive a SelraliaUtilityException that carries a user
            // message.
            try
            {
                // Starts as the null entity so the variable holds a defined value before the
                // kernel writes the found definition through the pointer.
                ATTDEF_t attrib = (ATTDEF_t)ENTITY_t.@null;

                string ColourAttrDefName = "SDL/TYSA_COLOUR";
                byte[] namebytearray = StringUtilities.StringToByteArray(ColourAttrDefName);
                // The array is pinned so the garbage collector cannot move it while the kernel
                // reads the name through the raw pointer.
                fixed (byte* pName = namebytearray)
                {
                    ERROR.code_t error = ATTDEF.find(pName, &attrib);
                    // Any code other than success is treated as a failure. The inner exception
                    // carries only the debug text and gains the user message when it is wrapped
                    // below.
                    if (error != ERROR.code_t.PK_ERROR_no_errors)
                    {
                        throw new SelraliaUtilityException("", Resource.CouldNotGetColourAttdefDebug);
                    }
                }
                return attrib;
            }
            catch (Exception e)
            {
                // The original exception is kept as the inner exception so the kernel or
                // conversion failure can still be traced.
                throw new SelraliaUtilityException(Resource.CouldNotGetColourAttdef, Resource.CouldNotGetColourAttdefDebug, e);
            }
        }

        /// <summary>
        /// Returns the second Colour attribute definition
        /// </summary>
        /// <returns>The attribute</returns>
        /// <exception cref="SelraliaUtilityException">Could not find the attribute or could not get the attribute</exception>
        public static unsafe ATTDEF_t GetColour2AttributeDefinition()
        {
            try
            {
                // Starts as the null entity so the variable holds a defined value before the
                // kernel writes through the pointer.
                ATTDEF_t attrib = (ATTDEF_t)ENTITY_t.@null;

                string ColourAttrDefName = "SDL/TYSA_COLOUR_2";
                byte[] namebytearray = StringUtilities.StringToByteArray(ColourAttrDefName);
                // The array is pinned so the garbage collector cannot move it during the native
                // call.
                fixed (byte* pName = namebytearray)
                {
                    ERROR.code_t error = ATTDEF.find(pName, &attrib);
                    if (error != ERROR.code_t.PK_ERROR_no_errors)
                    {
                        // This path uses the same resource strings as the first colour lookup.
                        throw new SelraliaUtilityException("", Resource.CouldNotGetColourAttdefDebug);
                    }
                }
                return attrib;
            }
            catch (Exception e)
            {
                throw new SelraliaUtilityException(Resource.CouldNotGetColourAttdef, Resource.CouldNotGetColourAttdefDebug, e);
            }
        }

        /// <summary>
        /// Returns the density attribute definition
        /// </summary>
        /// <returns>The attribute</returns>
        /// <exception cref="SelraliaUtilityException">Could not find the attribute or could not get the attribute</exception>
        public static unsafe ATTDEF_t GetDensityAttributeDefinition()
        {
            try
            {
                // Starts as the null entity so the variable holds a defined value before the
                // kernel writes through the pointer.
                ATTDEF_t attrib = (ATTDEF_t)ENTITY_t.@null;

                string DensityAttrDefName = "SDL/TYSA_DENSITY";
                byte[] namebytearray = StringUtilities.StringToByteArray(DensityAttrDefName);
                // The array is pinned so the garbage collector cannot move it during the native
                // call.
                fixed (byte* pName = namebytearray)
                {
                    ERROR.code_t error = ATTDEF.find(pName, &attrib);
                    if (error != ERROR.code_t.PK_ERROR_no_errors)
                    {
                        throw new SelraliaUtilityException("", Resource.CouldNotGetDensityAttdefDebug);
                    }
                }
                return attrib;
            }
            catch (Exception e)
            {
                // The original exception is kept as the inner exception, so every failure reaches
                // callers as a SelraliaUtilityException.
                throw new SelraliaUtilityException(Resource.CouldNotGetDensityAttdef, Resource.CouldNotGetDensityAttdefDebug, e);
            }
        }
    }
}
