/*
 * Loads every DLL in the directory named by the "PluginDirectory" setting, creates each class that
 * implements an interface named IFrameworkPlugin and invokes its RegisterPlugin method, so
 * plug-ins can add handlers through the static RegisterPlugin here. Handlers live in one static
 * list shared by all instances and static calls, so handlers can be registered and events sent
 * without constructing a PluginManager. An event reaches every handler whose event has the same
 * name. SendSynchronousEvent runs handlers in registration order and collects their results, while
 * SendAsynchronousEvent starts a thread per handler and discards results.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using PelvaNex.Selralia.Framework.CommonLibraries.GlobalSettings;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing;
using PelvaNex.Selralia.Framework.Exceptions;
using PelvaNex.Selralia.Framework.Plugins;
using PelvaNex.Selralia.Framework.Properties;

namespace PelvaNex.Selralia.Framework
{
    [UnitTest]
    public class PluginManager
    {
        /// <summary>
        /// Kept in registration order, which is the order events reach handlers; Add does no
        /// duplicate check.
        /// </summary>
        private static List<PluginEventHandler> m_RegisteredPluginEventHandlers = new List<PluginEventHandler>();

        /// <summary>
        /// Loading happens once, in the constructor; any exception left after LoadAvailablePlugins
        /// goes to ExceptionManager.Raise instead of propagating from here directly.
        /// </summary>
        public PluginManager(bool throwExceptionOnLoadFailure)
        {
            try
            {
                LoadAvailablePlugins(throwExceptionOnLoadFailure);
            }
            catch (Exception ex)
            {
                ExceptionManager.Raise(ex);
            }
        }

        /// <summary>
        /// With throwExceptionOnFailure false, a bad file or class is skipped and the loop moves
        /// on, but a missing directory still throws, because GetAvailablePlugins runs outside the
        /// per-file try.
        /// </summary>
        private void LoadAvailablePlugins(bool throwExceptionOnFailure)
        {
            try
            {
                string[] pluginFiles = GetAvailablePlugins();
                for (int fileIndex = 0; fileIndex < pluginFiles.Length; fileIndex++)
                {
                    try
                    {
                        FileInfo fileInfo = new FileInfo(pluginFiles[fileIndex]);
                        // Assembly.LoadFile requires an absolute path, hence FileInfo.FullName.
                        Assembly pluginAssembly = Assembly.LoadFile(fileInfo.FullName);
                        // GetTypes can throw when some types fail to load; the per-file catch
                        // handles that.
                        Type[] types = pluginAssembly.GetTypes();
                        for (int typeIndex = 0; typeIndex < types.Length; typeIndex++)
                        {
                            if (types[typeIndex].IsClass)
                            {
                                // FilterTypeName matches the simple interface name without its
                                // namespace, so any interface named IFrameworkPlugin qualifies.
                                Type[] interfaces = types[typeIndex].FindInterfaces(Module.FilterTypeName, "IFrameworkPlugin");
                                if (interfaces.Length != 0)
                                {
                                    // Looked up by name only, and invoked with no arguments, so
                                    // the method must be public and parameterless; overloads with
                                    // that name make GetMethod throw.
                                    MethodInfo registerMethod = types[typeIndex].GetMethod("RegisterPlugin");
                                    if (registerMethod != null)
                                    {
                                        // CreateInstance needs a public parameterless constructor.
                                        object pluginInstance = pluginAssembly.CreateInstance(types[typeIndex].FullName);
                                        registerMethod.Invoke(pluginInstance, null);
                                    }
                                    else if (throwExceptionOnFailure)
                                    {
                                        // Reached only when a class implements the interface but
                                        // lacks the method; with the flag off, that class is
                                        // skipped silently.
                                        throw new PluginDetectionException("Could not load plug-in.",
                                            "Plug-in class " + types[typeIndex].Name + " in assembly " + pluginFiles[fileIndex] + " does not have a RegisterPlugins method");
                                    }
                                }
                                else if (throwExceptionOnFailure)
                                {
                                    // With the flag on, any class that does not implement the
                                    // interface ends up here, including helper classes, and the
                                    // throw stops the remaining types in that file.
                                    throw new PluginDetectionException(Resource.CouldNotLoadPlugin, Resource.PluginDoesNotImplementInterfaceDebug + " " + pluginFiles[fileIndex]);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors thrown above are wrapped again here and then by the outer catch:
                        // a class without the method yields three nested
                        // PluginDetectionExceptions, with the first one two InnerException levels
                        // down.
                        if (throwExceptionOnFailure)
                        {
                            throw new PluginDetectionException(Resource.CouldNotLoadPlugin, Resource.CouldNotLoadPluginDebug + " " + pluginFiles[fileIndex], ex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new PluginDetectionException(Resource.CouldNotLoadAvailablePlugins, Resource.CouldNotLoadAvailablePluginsDebug, ex);
            }
        }

        /// <summary>
        /// Reads the setting on each call and returns the *.dll paths directly inside that
        /// directory, not in subdirectories; an empty directory gives an empty array.
        /// </summary>
        private string[] GetAvailablePlugins()
        {
            try
            {
                GlobalApplicationSettings settings = new GlobalApplicationSettings();
                string pluginDirectory = settings.GetStringSetting("PluginDirectory");
                string[] pluginFiles = new string[0];
                if (Directory.Exists(pluginDirectory))
                {
                    pluginFiles = Directory.GetFiles(pluginDirectory, "*.dll");
                }
                else
                {
                    // This throw is itself caught below and wrapped, so callers see two nested
                    // PluginDetectionExceptions.
                    throw new PluginDetectionException(Resource.PluginDirectoryDoesNotExist, Resource.PluginDirectoryDoesNotExistDebug);
                }
                return pluginFiles;
            }
            catch (Exception ex)
            {
                throw new PluginDetectionException(Resource.CannotFindAvailablePlugins, Resource.CannotFindAvailablePluginsDebug, ex);
            }
        }

        /// <summary>
        /// Overload for a ready-built handler; the public overload below builds one and calls this.
        /// </summary>
        private static void RegisterPlugin(PluginEventHandler pEventHandler)
        {
            try
            {
                m_RegisteredPluginEventHandlers.Add(pEventHandler);
            }
            catch (Exception ex)
            {
                throw new RegisterPluginException(Resource.CouldNotRegisterPlugin, Resource.CouldNotRegisterPluginDebug, ex);
            }
        }

        /// <summary>
        /// The entry point that plug-ins call from their RegisterPlugin method; registering the
        /// same delegate and event twice makes the handler run twice per event.
        /// </summary>
        public static void RegisterPlugin(PluginEventHandlerDelegate pEventDelegate, PluginEvent pEvent)
        {
            try
            {
                PluginEventHandler handler = new PluginEventHandler(pEventDelegate, pEvent);
                RegisterPlugin(handler);
            }
            catch (Exception ex)
            {
                throw new RegisterPluginException(Resource.CouldNotRegisterPlugin, Resource.CouldNotRegisterPluginDebug, ex);
            }
        }

        /// <summary>
        /// List.Remove uses the struct's default field-by-field equality, which compares delegates
        /// by target and method and events by name only, so a freshly built equal handler removes
        /// the first matching entry; no match leaves the list unchanged.
        /// </summary>
        private static void UnregisterPlugin(PluginEventHandler pEventHandler)
        {
            try
            {
                m_RegisteredPluginEventHandlers.Remove(pEventHandler);
            }
            catch (Exception ex)
            {
                throw new RegisterPluginException(Resource.CouldNotUnregisterPlugin, Resource.CouldNotUnregisterPluginDebug, ex);
            }
        }

        public static void UnregisterPlugin(PluginEventHandlerDelegate pEventDelegate, PluginEvent pEvent)
        {
            try
            {
                PluginEventHandler handler = new PluginEventHandler(pEventDelegate, pEvent);
                UnregisterPlugin(handler);
            }
            catch (Exception ex)
            {
                throw new RegisterPluginException(Resource.CouldNotUnregisterPlugin, Resource.CouldNotUnregisterPluginDebug, ex);
            }
        }

        /// <summary>
        /// Runs matching handlers on the caller's thread and passes each the sent event's Argument.
        /// Results with a null Result are dropped: three matching handlers, one returning null,
        /// give a two-element array. A handler exception stops the loop and the gathered results
        /// are lost.
        /// </summary>
        public static PluginEventResult[] SendSynchronousEvent(PluginEvent pEvent)
        {
            try
            {
                List<PluginEventResult> results = new List<PluginEventResult>();
                for (int i = 0; i < m_RegisteredPluginEventHandlers.Count; i++)
                {
                    if (m_RegisteredPluginEventHandlers[i].EventToHandle == pEvent)
                    {
                        PluginEventResult result = m_RegisteredPluginEventHandlers[i].EventHandler(pEvent.Argument);
                        if (result.Result != null)
                        {
                            results.Add(result);
                        }
                    }
                }
                return results.ToArray();
            }
            catch (Exception ex)
            {
                throw new SendEventException(Resource.CouldNotSendPluginEvent, Resource.CouldNotSendPluginEventDebug + " " + pEvent.Name, ex);
            }
        }

        /// <summary>
        /// Returns without waiting for handlers and ignores their results.
        /// </summary>
        public static void SendAsynchronousEvent(PluginEvent pEvent)
        {
            try
            {
                for (int i = 0; i < m_RegisteredPluginEventHandlers.Count; i++)
                {
                    if (m_RegisteredPluginEventHandlers[i].EventToHandle == pEvent)
                    {
                        // Thread names are the event name plus the list index, for example
                        // "UnitTest_0".
                        Thread pluginThread = new Thread(new ParameterizedThreadStart(StartAsynchronousPlugin));
                        pluginThread.Name = pEvent.Name + "_" + i.ToString();
                        // The apartment state has to be set before Start; STA lets handlers use
                        // components that need a single-threaded apartment.
                        pluginThread.SetApartmentState(ApartmentState.STA);
                        pluginThread.CurrentCulture = CultureInfo.InvariantCulture;
                        pluginThread.CurrentUICulture = CultureInfo.InvariantCulture;
                        // ParameterizedThreadStart accepts one object, so the handler and argument
                        // travel boxed in this struct.
                        StartAsynchronousPluginStruct startStruct = new StartAsynchronousPluginStruct(m_RegisteredPluginEventHandlers[i].EventHandler, pEvent.Argument);
                        pluginThread.Start(startStruct);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionManager.Raise(new SendEventException(Resource.CouldNotSendPluginEvent, Resource.CouldNotSendPluginEventDebug + " " + pEvent.Name, ex));
            }
        }

        /// <summary>
        /// Runs on the new thread. Exceptions are reported rather than rethrown, because an
        /// exception escaping a thread's start method ends the process.
        /// </summary>
        private static void StartAsynchronousPlugin(object pStartStruct)
        {
            try
            {
                StartAsynchronousPluginStruct startStruct = (StartAsynchronousPluginStruct)pStartStruct;
                startStruct.EventHandler(startStruct.EventArgument);
            }
            catch (Exception ex)
            {
                ExceptionManager.Raise(new SendEventException(Resource.CouldNotSendPluginEvent, Resource.CouldNotSendPluginEventDebug + " on new thread " + Thread.CurrentThread.Name, ex));
            }
        }

        /// <summary>
        /// Counts handler entries, not assemblies: one plug-in registering handlers for two events
        /// counts as 2.
        /// </summary>
        public static int CountRegisteredPlugins()
        {
            return m_RegisteredPluginEventHandlers.Count;
        }

        public static PluginEventHandler[] GetPluginEventHandlers()
        {
            return m_RegisteredPluginEventHandlers.ToArray();
        }

        /// <summary>
        /// Expects the shared list to be empty beforehand, since it checks for exactly 1 entry
        /// after registering and 0 after unregistering.
        /// </summary>
        [UnitTest]
        public static UnitTestResult Test()
        {
            PluginEvent testEvent = new PluginEvent(StandardPluginEvents.UnitTest);
            RegisterPlugin(new PluginEventHandlerDelegate(TestEventHandler), testEvent);
            Assert.IsEqual<int>(CountRegisteredPlugins(), 1);
            PluginEventResult[] results = SendSynchronousEvent(testEvent);
            Assert.IsArrayNotEmpty<PluginEventResult>(results);
            if (results[0].ResultType != typeof(bool))
            {
                Assert.Fail("Event Result is not a boolean");
            }
            Assert.IsEqual<bool>((bool)results[0].Result, true);
            // A new delegate for the same static method compares equal, so this removes the entry
            // added above.
            UnregisterPlugin(new PluginEventHandlerDelegate(TestEventHandler), testEvent);
            Assert.IsEqual<int>(CountRegisteredPlugins(), 0);
            return new UnitTestResult("Framework.PluginManager", "Test", true, "Test Passes!");
        }

        /// <summary>
        /// Ignores its argument and returns true typed as bool, which satisfies every check in
        /// Test.
        /// </summary>
        public static PluginEventResult TestEventHandler(PluginEventArgument? arg)
        {
            return new PluginEventResult(true, typeof(bool));
        }

        /// <summary>
        /// Pairs a delegate with the event it answers; dispatch compares only EventToHandle's name.
        /// </summary>
        public struct PluginEventHandler
        {
            public PluginEventHandlerDelegate EventHandler;
            public PluginEvent EventToHandle;

            public PluginEventHandler(PluginEventHandlerDelegate pluginEventHandler, PluginEvent pluginEvent)
            {
                EventHandler = pluginEventHandler;
                EventToHandle = pluginEvent;
            }
        }

        /// <summary>
        /// Carrier for one handler call on a worker thread, unboxed in StartAsynchronousPlugin.
        /// </summary>
        private struct StartAsynchronousPluginStruct
        {
            public PluginEventHandlerDelegate EventHandler;
            public PluginEventArgument? EventArgument;

            public StartAsynchronousPluginStruct(PluginEventHandlerDelegate pHandler, PluginEventArgument? eventArg)
            {
                EventHandler = pHandler;
                EventArgument = eventArg;
            }
        }
    }
}
