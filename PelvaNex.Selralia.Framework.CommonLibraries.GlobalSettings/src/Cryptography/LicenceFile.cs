using System;
using System.Collections.Generic;
using System.IO;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Cryptography
{
    /// <summary>
    /// LicenceFile
    /// 
    /// The contents of a licence file, read to show the user which licences it holds.
    /// A licence file is plain text with one licence a line; blank lines are skipped.
    /// Nothing is checked or granted here.
    /// 
    /// </summary>
    public class LicenceFile
    {
        /// <summary>
        /// The licences in the file, one description each.
        /// </summary>
        private string[] m_Licences;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="licences">The licences in the file, one description each.</param>
        private LicenceFile(string[] licences)
        {
            m_Licences = licences;
        }

        /// <summary>
        /// Reads the licence file with the given name.
        /// </summary>
        /// <param name="fileName">The name of the licence file.</param>
        /// <returns>
        /// The licence file read.
        /// </returns>
        public static LicenceFile LoadLicenceFile(string fileName)
        {
            List<string> licences = new List<string>();
            foreach (string line in File.ReadAllLines(fileName))
            {
                if (line.Trim().Length > 0)
                {
                    licences.Add(line.Trim());
                }
            }
            return new LicenceFile(licences.ToArray());
        }

        /// <summary>
        /// Describes the licences in the file.
        /// </summary>
        /// <returns>
        /// One description for each licence, in the order of the file.
        /// </returns>
        public string[] GetLicenceDescription()
        {
            return (string[])m_Licences.Clone();
        }
    }
}
