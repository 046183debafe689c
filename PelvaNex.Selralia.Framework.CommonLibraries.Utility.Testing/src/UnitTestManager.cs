/*
 * Finds and runs unit tests by reflection. An assembly is walked module by module for its class
 * types. Classes that carry a UnitTestAttribute not set to ignore are kept, and inside each kept
 * class its public methods are filtered the same way. RunAllTestsOnAssembly pairs every kept
 * method with its class and hands the pair to RunTest, which builds an instance when needed,
 * invokes the method and turns the outcome into a UnitTestResult. Every static method of
 * UnitTestManager wraps its own failures in an AssertionException that carries a resource message,
 * while RunTest reports a failing test as a result instead.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing
{
    #region Enumerations
    #endregion


    #region Exceptions   
    #endregion


    #region Structures
    /// <summary>
    /// Data structure that stores the results of a unit test.
    /// </summary>
    public struct UnitTestResult
    {
        /// <summary>
        /// The name of the class that the unit test is in.
        /// </summary>
        public string ClassName;
        
        /// <summary>
        /// The name of the unit test.
        /// </summary>
        public string TestName;

        /// <summary>
        /// Indicates if the unit test has passed or not.
        /// </summary>
        public bool Succeeded;

        /// <summary>
        /// A description of the test result.
        /// </summary>
        public string Description;

        /// <summary>
        /// The name of the file that contains the unit test.
        /// </summary>
        public string FileName;

        /// <summary>
        /// The line in the test file where the unit test was inserted.
        /// </summary>
        public int FileLine;

        /// <summary>
        /// The time taken to execute the unit test.
        /// </summary>
        public TimeSpan TimeTaken;

        /// <summary>
        /// The results of any sub test.
        /// </summary>
        public UnitTestResult[] SubResults;

		/// <summary>
		/// Constructor.
		/// </summary>
		public UnitTestResult(string unitClassName, string unitTestName, bool unitTestSucceeded, string unitTestDescription)
		{
            // Fields not passed in get empty values: no file name, line zero, a zero time span and
            // null sub results. A struct constructor has to assign every field, so each overload
            // sets all eight.
            ClassName   = unitClassName;
            TestName    = unitTestName;
            Succeeded   = unitTestSucceeded;
            Description = unitTestDescription;
            FileName    = "";
			FileLine    = 0;
            TimeTaken   = new TimeSpan();
            SubResults  = null;
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public UnitTestResult(string unitClassName, string unitTestName, bool unitTestSucceeded, string unitTestDescription, TimeSpan unitTestTimeTaken)
		{
            ClassName   = unitClassName;
            TestName    = unitTestName;
            Succeeded   = unitTestSucceeded;
            Description = unitTestDescription;
            FileName    = "";
			FileLine    = 0;
            // Only the elapsed time comes from the caller here; location and sub results stay
            // empty.
            TimeTaken   = unitTestTimeTaken;
            SubResults  = null;
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public UnitTestResult(string unitClassName, string unitTestName, bool unitTestSucceeded, string unitTestDescription, UnitTestResult[] unitTestSubResults)
		{
            ClassName   = unitClassName;
            TestName    = unitTestName;
            Succeeded   = unitTestSucceeded;
            Description = unitTestDescription;
            FileName    = "";
			FileLine    = 0;
            TimeTaken   = new TimeSpan();
            // The sub result array is stored as given, and null is allowed.
            SubResults  = unitTestSubResults;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public UnitTestResult(string unitClassName, string unitTestName, bool unitTestSucceeded, string unitTestDescription, TimeSpan unitTestTimeTaken, UnitTestResult[] unitTestSubResults)
		{
            ClassName   = unitClassName;
            TestName    = unitTestName;
            Succeeded   = unitTestSucceeded;
            Description = unitTestDescription;
            FileName    = "";
			FileLine    = 0;
            TimeTaken   = unitTestTimeTaken;
            SubResults  = unitTestSubResults;
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public UnitTestResult(string unitClassName, string unitTestName, bool unitTestSucceeded, string unitTestDescription, string unitTestFileName, int unitTestFileLine)
		{
            ClassName   = unitClassName;
            TestName    = unitTestName;
            Succeeded   = unitTestSucceeded;
            Description = unitTestDescription;
            // File name and line are for failures that can be traced to a source position, as
            // RunTest does for assertion failures.
            FileName    = unitTestFileName;
			FileLine    = unitTestFileLine;
            TimeTaken   = new TimeSpan();
            SubResults  = null;
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public UnitTestResult(string unitClassName, string unitTestName, bool unitTestSucceeded, string unitTestDescription, string unitTestFileName, int unitTestFileLine, TimeSpan unitTestTimeTaken)
		{
            ClassName   = unitClassName;
            TestName    = unitTestName;
            Succeeded   = unitTestSucceeded;
            Description = unitTestDescription;
            FileName    = unitTestFileName;
			FileLine    = unitTestFileLine;
            TimeTaken   = unitTestTimeTaken;
            SubResults  = null;
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public UnitTestResult(string unitClassName, string unitTestName, bool unitTestSucceeded, string unitTestDescription, string unitTestFileName, int unitTestFileLine, UnitTestResult[] unitTestSubResults)
		{
            ClassName   = unitClassName;
            TestName    = unitTestName;
            Succeeded   = unitTestSucceeded;
            Description = unitTestDescription;
            FileName    = unitTestFileName;
			FileLine    = unitTestFileLine;
            TimeTaken   = new TimeSpan();
            SubResults  = unitTestSubResults;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public UnitTestResult(string unitClassName, string unitTestName, bool unitTestSucceeded, string unitTestDescription, string unitTestFileName, int unitTestFileLine, TimeSpan unitTestTimeTaken, UnitTestResult[] unitTestSubResults)
		{
            ClassName   = unitClassName;
            TestName    = unitTestName;
            Succeeded   = unitTestSucceeded;
            Description = unitTestDescription;
            FileName    = unitTestFileName;
			FileLine    = unitTestFileLine;
            TimeTaken   = unitTestTimeTaken;
            SubResults  = unitTestSubResults;
		}
	}
	#endregion


	#region Functions
	#endregion


	#region Classes
    /// <summary>
    /// Holds no state and only static methods, so calls can be made in any order; the run methods
    /// build on the query methods below it.
    /// </summary>
    public class UnitTestManager
    {
        #region Construction
        #endregion


        #region Public Properties
        #endregion


        #region Public Static Methods
        /// <summary>
        /// Return the classes from the given assembly.
        /// </summary>
        public static Type[] GetClassesFromAssembly(Assembly assem)
        {
            try
            {
                List<Type> foundClasses = new List<Type>();
                
                // Each module's classes are appended in module order, so the result lists the
                // classes of the first module before those of the next.
                Module[] assemModules = UnitTestManager.GetModulesFromAssembly(assem);
                foreach (Module module in assemModules)
                {
                    Type[] moduleTypes = UnitTestManager.GetClassesFromModule(module);
                    foundClasses.AddRange(moduleTypes);
                }

                return foundClasses.ToArray();
            }
            catch (Exception ex)
            {
                // A failure from a helper arrives already wrapped, and it is wrapped again here
                // with this method's message on the outer exception.
                throw new CommonLibraries.Utility.Testing.Exceptions.AssertionException(Properties.Resource.CouldNotGetClassesFromAssembly, ex);
            }
        }

        /// <summary>
        /// Return the classes from the given module.
        /// </summary>
        public static Type[] GetClassesFromModule(Module module)
        {
            try
            {
                List<Type> foundClasses = new List<Type>();
                // GetTypes returns every type the module defines, both public and non-public,
                // including nested ones.
                Type[] moduleTypes = module.GetTypes();
                for (int i = 0; i < moduleTypes.Length; i++)
                {
                    // Interfaces, enums and structs are dropped here; delegates are classes and
                    // pass this check.
                    if (moduleTypes[i].IsClass == true)
                    {
                        foundClasses.Add(moduleTypes[i]);
                    }
                }
                return foundClasses.ToArray();
            }
            catch (Exception ex)
            {
                throw new CommonLibraries.Utility.Testing.Exceptions.AssertionException(Properties.Resource.CouldNotGetClassesFromModule, ex);
            }
        }

        /// <summary>
        /// Return the name of the test group from the given testable method.
        /// </summary>
        public static string GetGroupNameFromTestableMethod(MethodInfo method)
        {
            try
            {
                string groupName = "";


                // With inheritance enabled, an attribute that reaches the method through the
                // override chain also counts.
                UnitTestAttribute[] attrs = (UnitTestAttribute[])method.GetCustomAttributes(typeof(UnitTestAttribute), true);
                if (attrs.Length > 0)
                {
                    // Only the first attribute found is read. With no attribute the result is the
                    // empty string, the same value as an unset group.
                    groupName = attrs[0].TestGroup;
                }

                return groupName;
            }
            catch (Exception ex)
            {
                throw new CommonLibraries.Utility.Testing.Exceptions.AssertionException(Properties.Resource.CouldNotGetGroupNameFromTestableMethod, ex);
            }
        }

        /// <summary>
        /// Return the methods from the given type.
        /// </summary>
        public static MethodInfo[] GetMethodsFromType(Type type)
        {
            try
            {       
                // With no binding flags, this returns public instance and static methods,
                // including public ones inherited from base types such as Object.
                return type.GetMethods();
            }
            catch (Exception ex)
            {
                throw new CommonLibraries.Utility.Testing.Exceptions.AssertionException(Properties.Resource.CouldNotGetMethodsFromType, ex);
            }
        }

        /// <summary>
        /// Return the modules from the given assembly.
        /// </summary>
        public static Module[] GetModulesFromAssembly(Assembly assem)
        {
            try
            {       
                return assem.GetModules();
            }
            catch (Exception ex)
            {
                throw new CommonLibraries.Utility.Testing.Exceptions.AssertionException(Properties.Resource.CouldNotGetModulesFromAssembly, ex);
            }
        }

        /// <summary>
        /// Return the testable classes from the given assembly.
        /// </summary>
        public static Type[] GetTestableClassesFromAsssembly(Assembly assem)
        {
            try
            {
                List<Type> foundClasses = new List<Type>();
                
                Type[] assemClasses = UnitTestManager.GetClassesFromAssembly(assem);
                for (int i = 0; i < assemClasses.Length; i++)
                {
                    // A class has to carry the attribute itself to be testable, and setting
                    // IgnoreTest on it drops the whole class, even methods that are not marked as
                    // ignored.
                    UnitTestAttribute[] attrs = (UnitTestAttribute[])assemClasses[i].GetCustomAttributes(typeof(UnitTestAttribute), true);
                    if (attrs.Length > 0 && attrs[0].IgnoreTest == false)
                    {
                        foundClasses.Add(assemClasses[i]);
                    }
                }

                return foundClasses.ToArray();
            }
            catch (Exception ex)
            {
                throw new CommonLibraries.Utility.Testing.Exceptions.AssertionException(Properties.Resource.CouldNotGetTestableClassesFromAssembly, ex);
            }
        }
        
        /// <summary>
        /// Return the testable methods from the given assembly.
        /// </summary>
        public static MethodInfo[] GetTestableMethodsFromAssembly(Assembly assem)
        {
            try
            {
                List<MethodInfo> foundMethods = new List<MethodInfo>();
                
                // Applies the same filter chain that RunAllTestsOnAssembly uses, but returns the
                // methods without their classes.
                Type[] assemTestableClasses = UnitTestManager.GetTestableClassesFromAsssembly(assem);
                foreach (Type testableClass in assemTestableClasses)
                {
                    MethodInfo[] classTestableMethods = UnitTestManager.GetTestableMethodsFromType(testableClass);
                    foundMethods.AddRange(classTestableMethods);
                }

                return foundMethods.ToArray();
            }
            catch (Exception ex)
            {
                throw new CommonLibraries.Utility.Testing.Exceptions.AssertionException(Properties.Resource.CouldNotGetTestableMethodsFromAssembly, ex);
            }
        }
        
        /// <summary>
        /// Return the testable methods from the given type.
        /// </summary>
        public static MethodInfo[] GetTestableMethodsFromType(Type type)
        {
            try
            {
                List<MethodInfo> foundMethods = new List<MethodInfo>();
                
                MethodInfo[] typeMethods = UnitTestManager.GetMethodsFromType(type);
                for (int i = 0; i < typeMethods.Length; i++)
                {
                    // A method needs its own attribute, because the attribute on its class does
                    // not mark the methods inside it.
                    UnitTestAttribute[] attrs = (UnitTestAttribute[])typeMethods[i].GetCustomAttributes(typeof(UnitTestAttribute), true);
                    // IgnoreTest on a method skips only that method and leaves the rest of the
                    // class in.
                    if (attrs.Length > 0 && attrs[0].IgnoreTest == false)
                    {
                        foundMethods.Add(typeMethods[i]);
                    }
                }

                return foundMethods.ToArray();
            }
            catch (Exception ex)
            {
                throw new CommonLibraries.Utility.Testing.Exceptions.AssertionException(Properties.Resource.CouldNotGetTestableMethodsFromType, ex);
            }
        }
    
        /// <summary>
        /// Run all the unit tests on the given assembly.
        /// </summary>
        public static UnitTestResult[] RunAllTestsOnAssembly(Assembly assem)
        {
            try
            {
                List<UnitTestResult> results = new List<UnitTestResult>();


                // An enumeration failure is swallowed here, so an assembly whose classes cannot be
                // listed yields an empty result array instead of an exception.
                Type[] testableClasses = null;
                try
                {
                    testableClasses = UnitTestManager.GetTestableClassesFromAsssembly(assem);
                }
                catch
                {
                }

                if (testableClasses != null)
                {
                    for (int i = 0; i < testableClasses.Length; i++)
                    {
                        MethodInfo[] testableMethods = null;
                        // As above, a class whose methods cannot be listed is skipped, and the
                        // remaining classes still run.
                        try
                        {
                            testableMethods = UnitTestManager.GetTestableMethodsFromType(testableClasses[i]);
                        }
                        catch
                        {
                        }
                    
                        if (testableMethods != null)
                        {
                            for (int j = 0; j < testableMethods.Length; j++)
                            {
                                // RunTest turns test failures into results, so one failing test
                                // does not stop the rest. Results come in class order, then method
                                // order.
                                UnitTestResult result = UnitTestManager.RunTest(testableClasses[i], testableMethods[j]);
                                results.Add(result);
                            }
                        }                
                    }
                }

                return results.ToArray();
            }
            catch (Exception ex)
            {
                throw new CommonLibraries.Utility.Testing.Exceptions.AssertionException(Properties.Resource.CouldNotRunTestsOnAssembly, ex);
            }
        }
    
        /// <summary>
        /// Run the given unit test.
        /// </summary>
        public static UnitTestResult RunTest(Type testClass, MethodInfo testMethod)
        {
            try
            {
		        // The result starts as the default struct, with null strings, false and zero, and
		        // each branch below replaces it.
		        UnitTestResult result = new UnitTestResult();
		        result = default( UnitTestResult );
                // The clock starts before any generic closing or instance creation, so those steps
                // count toward the time taken.
                DateTime start = DateTime.Now;
		        try
		        {
			        object testObject = null;
			        // An open generic test class is closed with int for each type parameter; for
			        // example, Foo<T, U> has two parameters, genTypes becomes {int, int} and the
			        // class becomes Foo<int, int>.
			        if (testClass.ContainsGenericParameters == true)
			        {
				        int genArgs = testClass.GetGenericArguments().Length;
				        Type[] genTypes = new Type[genArgs];
				        // The loop body is empty, because both the assignment and the increment
				        // are done in the iterator part.
				        for (int i = 0; i < genArgs; genTypes[i] = typeof(int), i++);
				        testClass = testClass.MakeGenericType(genTypes);
			        }
			        if (testMethod.IsStatic == false)
			        {
				        // Needs a public parameterless constructor. If creation fails, the
				        // exception is caught below and the test is reported as failed.
				        testObject = Activator.CreateInstance(testClass);
			        }
			        if (testMethod.ContainsGenericParameters == true)
			        {
				        // A generic method is looked up again by name on the closed class.
				        // The lookup is by name alone, so overloads with that name make GetMethod
				        // throw, and the test is then reported as failed.
				        testMethod = testClass.GetMethod(testMethod.Name);
			        }
        
			        // A test that returns its own UnitTestResult supplies the class name, test
			        // name, success flag and description itself; only the time taken is filled in
			        // afterwards.
			        if (testMethod.ReturnType == typeof(UnitTestResult))
			        {
				        try
				        {
					        result = (UnitTestResult)testMethod.Invoke(testObject, null);
				        }
				        catch (Exception ex)
				        {
					        // Invoke wraps an exception thrown by the test in a
					        // TargetInvocationException. Rethrowing the inner exception lets the
					        // catch clauses below see the test's own exception type, so an
					        // AssertionException is told apart from other errors.
					        throw ex.InnerException;
				        }
                        
                        DateTime end = DateTime.Now;
                        TimeSpan ts = end - start;
                        // Overwrites whatever time the test put into its result with the measured
                        // span. For example, a start at 12:00:00.000 and an end at 12:00:00.250
                        // give 250 milliseconds.
                        result.TimeTaken = ts;
			        }
			        else if (testMethod.ReturnType == typeof(void))
			        {
				        try
				        {
					        testMethod.Invoke(testObject, null);
				        }
				        catch (Exception ex)
				        {
					        throw ex.InnerException;
				        }

                        DateTime end = DateTime.Now;
                        TimeSpan ts = end - start;
				        // A void test that returns without throwing counts as passed, with an
				        // empty description. Its class name is the closed type's name, so a
				        // generic class appears as, for example, "Foo`1".
				        result = new UnitTestResult(testClass.Name, testMethod.Name, true, "", ts);
			        }
			        else
			        {
				        // Any other return type is caught by the general handler below and
				        // reported as a failure with this message.
				        throw new Exception("Test function has invalid return type of " + testMethod.ReturnType.ToString());
			        }
		        }
		        catch (CommonLibraries.Utility.Testing.Exceptions.AssertionException ex)
		        {
                    try
                    {
                        DateTime end = DateTime.Now;
                        TimeSpan ts = end - start;
                        // File name and line are read from the assertion's stack, so the result
                        // points to where the assertion was made.
                        result = new UnitTestResult(testClass.Name, testMethod.Name, false, ex.Message, ex.AssertionStack.GetFileName(), ex.AssertionStack.GetFileLineNumber(), ts);
                    }
                    catch
                    {
                        // If reading the location throws, the failure is still reported, but
                        // without file name or line.
                        DateTime end = DateTime.Now;
                        TimeSpan ts = end - start;
                        result = new UnitTestResult(testClass.Name, testMethod.Name, false, ex.Message, ts);
                    }
		        }
		        catch (Exception ex)
		        {
                    DateTime end = DateTime.Now;
                    TimeSpan ts = end - start;
                    // Any exception other than an assertion becomes a failed result, with the
                    // exception's message as the description.
                    result = new UnitTestResult(testClass.Name, testMethod.Name, false, ex.Message, ts);
		        }
  
		        return result;

            }
            catch (Exception ex)
            {
                // Reached only when handling itself fails, for example while a failure result is
                // being built inside a catch clause.
                throw new CommonLibraries.Utility.Testing.Exceptions.AssertionException(Properties.Resource.CouldNotRunTest, ex);
            }
        }
        #endregion

 
        #region Public Methods
        #endregion


        #region Protected Methods
        #endregion
    }
	#endregion

}
