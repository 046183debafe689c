using System;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing
{
    #region Enumerations
    #endregion


    #region Exceptions
    #endregion


    #region Structures
    #endregion


    #region Functions
    #endregion


    #region Classes
	/// <summary>
	/// Attribute that can mark which methods are unit tests.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class | AttributeTargets.Method )]
	public class UnitTestAttribute : Attribute
	{
        #region Private Members
        /// <summary>
        /// Indicates if the test shall be ignored.
        /// </summary>
        private bool m_IgnoreTest;

        /// <summary>
        /// The name of the group that the test belongs to.
        /// </summary>
        private string m_TestGroup = "";
        #endregion

        #region Construction
		/// <summary>
		/// Constructor.
		/// </summary>
		public UnitTestAttribute()
		{
            // Tests run by default and belong to no group; the empty string stands for "no group"
            // throughout.
            m_IgnoreTest = false;
            m_TestGroup  = "";
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public UnitTestAttribute(bool ignore)
		{
            m_IgnoreTest = ignore;
            m_TestGroup  = "";
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public UnitTestAttribute(String group)
		{
            m_IgnoreTest = false;
            // A null group is stored as given, so TestGroup can return null as well as the empty
            // string.
            m_TestGroup  = group;
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public UnitTestAttribute(bool ignore, string group)
		{
            m_IgnoreTest = ignore;
            m_TestGroup  = group;
		}
        #endregion

        #region Public Properties
        /// <summary>
        /// Indicates if the test shall be ignored.
        /// </summary>
        public bool IgnoreTest
        {
            // Both the class and each method must carry this attribute with IgnoreTest false to
            // run; ignoring a class skips all its methods.
            get { return m_IgnoreTest; }
            set { m_IgnoreTest = value; }
        }

        /// <summary>
        /// The name of the group that the test belongs to.
        /// </summary>
        public string TestGroup
        {
            get { return m_TestGroup; }
            set { m_TestGroup = value; }
        }
        #endregion

        #region Public Methods
        #endregion
	}
	#endregion
}
