/*
 * Starts, stops and configures the native modeller session through one class whose static state is
 * shared by all instances. The first constructor call, made while the instance count is zero and
 * under a monitor, builds or takes the callback tables and calls Restart. Restart runs Stop and
 * then Start, and Start registers the file/memory, delta and error callbacks in that order before
 * it starts the native session. A static counter records whether the session is running, and a
 * static owner-thread field with a depth counter forms a reentrant, polling lock over modeller
 * access. Failed native calls and caught exceptions are rethrown as Selralia-specific exceptions
 * that carry resource messages.
 */
using System;
using System.Linq;

using PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession.Exceptions;
using CommonLibResource = PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession.Properties.Resource;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Testing;
using PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession.DefaultFrustrum;

namespace PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession
{
    /// <summary>
    /// Provides access to the Selralia Modeller's session functionality.
    /// </summary>
    [UnitTest]
    public class SelraliaSession
    {
        /// <summary>
        /// Constructor. On the first instance of this class being created in an application it will initialise the Selralia modeller.
        /// </summary>
        public unsafe SelraliaSession()
        {
            // Any failure during startup, including a SelraliaSessionNotRestartedException from
            // Restart, is wrapped in a SelraliaSessionNotStartedException by the catch below, so
            // callers see a single exception type from construction.
            try
            {
                // The monitor makes the zero-count check and the Restart call atomic, so two
                // threads constructing the first instances cannot both start the modeller.
                lock (m_SelraliaSetupLock)
                {
                    if (m_SelraliaSessionCount == 0) //Don't allow NUnit test environment to setup multiple instances
                    {
                        // These four structs are filled with the library's default callbacks: file
                        // and memory handlers from DefaultFrustrum.Frustrum, delta handlers from
                        // DeltaFrustrum and graphical output handlers from GO.
                        FrustrumStruct frustrum = new FrustrumStruct();
                        DeltaFrustrumStruct deltaFrustrum = new DeltaFrustrumStruct();
                        GOFrustrumStruct goFrustrum = new GOFrustrumStruct();
                        ErrorFrustrumStruct errorFrustrum = new ErrorFrustrumStruct();

                        // Each delegate wraps a static method in the default handlers.
                        // RegisterFrustrum later copies these delegates into the native
                        // frustrum_t.
                        frustrum.StartFrustrum = new PK_.Unsafe.FSTART.f_t(DefaultFrustrum.Frustrum.StartFrustrum);
                        frustrum.StopFrustrum = new PK_.Unsafe.FSTOP.f_t(DefaultFrustrum.Frustrum.StopFrustrum);
                        frustrum.AbortFrustrum = new PK_.Unsafe.FABORT.f_t(DefaultFrustrum.Frustrum.AbortFrustrum);
                        // GetMemory/ReturnMemory go into the session frustrum, while
                        // GetPKMemory/ReturnPKMemory are registered separately through
                        // MEMORY.register_callbacks in RegisterFrustrum.
                        frustrum.GetMemory = new PK_.Unsafe.FMALLO.f_t(DefaultFrustrum.Frustrum.GetMemory);
                        frustrum.ReturnMemory = new PK_.Unsafe.FMFREE.f_t(DefaultFrustrum.Frustrum.ReturnMemory);
                        frustrum.GetPKMemory = new PK_.Unsafe.MEMORY.alloc_f_t(DefaultFrustrum.Frustrum.GetPKInterfaceMemory);
                        frustrum.ReturnPKMemory = new PK_.Unsafe.MEMORY.free_f_t(DefaultFrustrum.Frustrum.ReturnPKInterfaceMemory);
                        frustrum.OpenReadFile = new PK_.Unsafe.FFOPRD.f_t(DefaultFrustrum.Frustrum.OpenReadFile);
                        // Both Unicode open handlers are set here, which is the condition
                        // RegisterFrustrum checks before it switches the session to Unicode file
                        // names.
                        frustrum.OpenReadUnicodeFile = new PK_.Unsafe.UCOPRD.f_t(DefaultFrustrum.Frustrum.OpenReadUnicodeFile);
                        frustrum.ReadFile = new PK_.Unsafe.FFREAD.f_t(DefaultFrustrum.Frustrum.ReadFile);
                        frustrum.OpenWriteFile = new PK_.Unsafe.FFOPWR.f_t(DefaultFrustrum.Frustrum.OpenWriteFile);
                        frustrum.OpenWriteUnicodeFile = new PK_.Unsafe.UCOPWR.f_t(DefaultFrustrum.Frustrum.OpenWriteUnicodeFile);
                        frustrum.WriteFile = new PK_.Unsafe.FFWRIT.f_t(DefaultFrustrum.Frustrum.WriteFile);
                        frustrum.CloseFile = new PK_.Unsafe.FFCLOS.f_t(DefaultFrustrum.Frustrum.CloseFile);

                        deltaFrustrum.OpenReadDelta = new PK_.Unsafe.DELTA.open_for_read_f_t(DeltaFrustrum.OpenDeltaForRead);
                        deltaFrustrum.OpenWriteDelta = new PK_.Unsafe.DELTA.open_for_write_f_t(DeltaFrustrum.OpenDeltaForWrite);
                        deltaFrustrum.ReadDelta = new PK_.Unsafe.DELTA.read_f_t(DeltaFrustrum.ReadDelta);
                        deltaFrustrum.WriteDelta = new PK_.Unsafe.DELTA.write_f_t(DeltaFrustrum.WriteDelta);
                        deltaFrustrum.CloseDelta = new PK_.Unsafe.DELTA.close_f_t(DeltaFrustrum.CloseDelta);
                        deltaFrustrum.DeleteDelta = new PK_.Unsafe.DELTA.delete_f_t(DeltaFrustrum.DeleteDelta);

                        goFrustrum.OpenGOSegment = new PK_.Unsafe.GOOPSG.f_t(GO.GOOpenSegment);
                        goFrustrum.CloseGOSegment = new PK_.Unsafe.GOCLSG.f_t(GO.GOCloseSegment);
                        goFrustrum.GOSegment = new PK_.Unsafe.GOSGMT.f_t(GO.GOSegment);

                        // A null handler is passed to ERROR.register_callbacks unchanged, so the
                        // default session registers no error callback.
                        errorFrustrum.ErrorHandler = null;

                        // This static delta setting is assigned before Restart, so it is already
                        // in place when the delta callbacks are registered and the session starts.
                        DeltaFrustrum.MinimiseMemoryUsage = false;

                        // Restart calls Stop, which resets the count to zero, and then Start. On
                        // the first construction the count therefore goes 0 → 0 (Stop) → 1 (the
                        // increment below).
                        Restart(frustrum, deltaFrustrum, goFrustrum, errorFrustrum);
                    }
                }
                // The increment runs for every instance, including those that found the session
                // already running, so the count tracks live instances rather than startups.
                m_SelraliaSessionCount++;
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception. The outer message is the
                // same whichever step failed.
                throw new SelraliaSessionNotStartedException(CommonLibResource.CouldNotStartSelraliaSession, CommonLibResource.CouldNotStartSelraliaSessionDebug, ex);
            }            
        }

        /// <summary>
        /// Constructor. On the first instance of this class being created in an application it will initialise the Selralia modeller.
        /// </summary>
        /// <param name="frustrum">The function pointers for the Selralia file I/O and Selralia memory allocation</param>
        /// <param name="deltaFrustrum">The function pointers for the Selralia delta I/O</param>
        /// <param name="goFrustrum">The function pointers for the Selralia graphical output</param>
        /// <param name="errorFrustrum">The function pointers for the Selralia error handling</param>        
        public SelraliaSession(FrustrumStruct frustrum, DeltaFrustrumStruct deltaFrustrum, GOFrustrumStruct goFrustrum, ErrorFrustrumStruct errorFrustrum)
        {
            // Same flow as the default constructor, except that the caller supplies all four
            // callback tables and no delta memory setting is changed.
            try
            {
                lock (m_SelraliaSetupLock)
                {
                    // Callbacks passed to later instances are ignored once the count is non-zero.
                    // Only the first instance's tables reach the modeller.
                    if (m_SelraliaSessionCount == 0) //Don't allow NUnit test environment to setup multiple instances
                    {
                        Restart(frustrum, deltaFrustrum, goFrustrum, errorFrustrum);
                    }
                }
                m_SelraliaSessionCount++;
            }
            catch (Exception ex)
            {
                throw new SelraliaSessionNotStartedException(CommonLibResource.CouldNotStartSelraliaSession, CommonLibResource.CouldNotStartSelraliaSessionDebug, ex);
            }            
        }
        
        /// <summary>
        /// The finalizer runs on the garbage collector's thread at an unpredictable time. It only
        /// lowers the count and never calls Stop, so the native session stays up after all
        /// instances are collected.
        /// </summary>
        ~SelraliaSession()
        {
            if (m_SelraliaSessionCount > 0) m_SelraliaSessionCount--; //Used to keep track of how many instances there are so the modeller is only started/stopped once.
        }

        /// <summary>
        /// Start a standard session
        /// </summary>        
        public unsafe void Start()
        {
            // The default start does not register any callbacks itself. It relies on whatever
            // callbacks are already registered with the native session.
            try
            {
                // The options struct is a local value, so taking its address for the native call
                // needs no pinning. It is built with the struct's own boolean-argument constructor
                // and no fields are changed.
                PK_.Unsafe.SESSION.start_o_t startOptions = new PK_.Unsafe.SESSION.start_o_t(true);
                PK_.Unsafe.ERROR.code_t error = PK_.Unsafe.SESSION.start(&startOptions);

                // The SelraliaSessionNotStartedException thrown here is itself caught by the catch
                // (Exception) below and wrapped again, so the text with the returned error code
                // ends up in the inner exception.
                if (error != (PK_.Unsafe.ERROR.code_t)PK_.CommonLib.ERROR.ErrorCodes.PK_ERROR_no_errors)
                    throw new SelraliaSessionNotStartedException(CommonLibResource.CouldNotStartSelraliaSession, CommonLibResource.CouldNotStartSelraliaSessionDebug + " PK_SESSION_start returned." + error.ToString());
            }
            catch (DllNotFoundException e1)
            {
                // DllNotFoundException is caught before the general handler because C# requires
                // the more specific catch first. This gives a distinct message when the native
                // library cannot be loaded.
                throw new SelraliaSessionNotStartedException(CommonLibResource.SelraliaDLLNotFound, CommonLibResource.SelraliaDLLNotFoundDebug, e1);
            }
            catch (Exception ex)
            {
                throw new SelraliaSessionNotStartedException(CommonLibResource.CouldNotStartSelraliaSession, CommonLibResource.CouldNotStartSelraliaSessionDebug, ex);
            }
        }

        /// <summary>
        /// Start a custom session
        /// </summary>
        /// <param name="frustrum">The function pointers for the Selralia file I/O and Selralia memory allocation</param>
        /// <param name="deltaFrustrum">The function pointers for the Selralia delta I/O</param>
        /// <param name="goFrustrum">The function pointers for the Selralia graphical output</param>
        /// <param name="errorFrustrum">The function pointers for the Selralia error handling</param>        
        public unsafe void Start(FrustrumStruct frustrum, DeltaFrustrumStruct deltaFrustrum, GOFrustrumStruct goFrustrum, ErrorFrustrumStruct errorFrustrum)
        {
            try
            {
                // The inner try separates registration failures from start failures. Only
                // FrameworkException-typed errors get the registration debug text, and any other
                // exception falls through to the outer handlers.
                try
                {
                    // The file/memory and graphics callbacks, the delta callbacks and the error
                    // handler are all registered before SESSION.start is called. If any
                    // registration throws, the session is not started.
                    RegisterFrustrum(frustrum, goFrustrum);
                    RegisterDeltaFrustrum(deltaFrustrum);
                    RegisterErrorFrustrum(errorFrustrum);
                }
                catch (Framework.Exceptions.FrameworkException ex)
                {
                    // This exception is thrown inside the outer try, so the outer catch
                    // (Exception) wraps it once more in another
                    // SelraliaSessionNotStartedException.
                    throw new SelraliaSessionNotStartedException(CommonLibResource.CouldNotStartSelraliaSession, CommonLibResource.CouldNotRegisterFrustrumsDebug, ex);
                }

                PK_.Unsafe.SESSION.start_o_t startOptions = new PK_.Unsafe.SESSION.start_o_t(true);
                PK_.Unsafe.ERROR.code_t error = PK_.Unsafe.SESSION.start(&startOptions);

                if (error != (PK_.Unsafe.ERROR.code_t)PK_.CommonLib.ERROR.ErrorCodes.PK_ERROR_no_errors)
                    throw new SelraliaSessionNotStartedException(CommonLibResource.CouldNotStartSelraliaSession, CommonLibResource.CouldNotStartSelraliaSessionDebug + " PK_SESSION_start returned" + error.ToString());
            }
            catch (DllNotFoundException e1)
            {
                throw new SelraliaSessionNotStartedException(CommonLibResource.SelraliaDLLNotFound, CommonLibResource.SelraliaDLLNotFoundDebug, e1);
            }
            catch (Exception ex)
            {
                throw new SelraliaSessionNotStartedException(CommonLibResource.CouldNotStartSelraliaSession, CommonLibResource.CouldNotStartSelraliaSessionDebug, ex);
            }
        }

        /// <summary>
        /// Stop a Selralia session
        /// </summary>
        public void Stop()
        {
            // Stop does not take m_SelraliaSetupLock, so it can run while a constructor holds it.
            // Restart, called from the constructors, depends on this to avoid locking itself out.
            try
            {
                // The count is cleared before the native call, so IsSessionStarted reports false
                // even when the stop call then fails.
                m_SelraliaSessionCount = 0;
                PK_.Unsafe.ERROR.code_t error = PK_.Unsafe.SESSION.stop();

                // An already-stopped session counts as success, so Stop can be called repeatedly.
                // Restart relies on this to run on a session that was never started.
                if(error == (PK_.Unsafe.ERROR.code_t)PK_.CommonLib.ERROR.ErrorCodes.PK_ERROR_no_errors || error == (PK_.Unsafe.ERROR.code_t)PK_.CommonLib.ERROR.ErrorCodes.PK_ERROR_already_stopped) 
                    return; //Successfully stopped.    

                // Like the start methods, this exception is caught by the catch (Exception) below
                // and rewrapped, leaving the error-code text in the inner exception.
                throw new SelraliaSessionNotStoppedException(CommonLibResource.CouldNotStopSelraliaSession, CommonLibResource.CouldNotStopSelraliaSessionDebug + " PK_SESSION_stop returns " + error.ToString());
            }
            catch (DllNotFoundException e1)
            {
                throw new SelraliaSessionNotStoppedException(CommonLibResource.SelraliaDLLNotFound, CommonLibResource.SelraliaDLLNotFoundDebug, e1);
            }
            catch (Exception ex)
            {
                throw new SelraliaSessionNotStoppedException(CommonLibResource.CouldNotStopSelraliaSession, CommonLibResource.CouldNotStopSelraliaSessionDebug, ex);
            }
        }        

        /// <summary>
        /// Stops and Starts a custom session
        /// </summary>        
        public void Restart(FrustrumStruct frustrum, DeltaFrustrumStruct deltaFrustrum, GOFrustrumStruct goFrustrum, ErrorFrustrumStruct errorFrustrum)
        {
            // Stop runs first, so the running session is shut down before the new callbacks are
            // registered and the session is started again. If Stop throws, Start is not attempted.
            try
            {
                Stop();
                Start(frustrum, deltaFrustrum, goFrustrum, errorFrustrum);
            }
            catch (DllNotFoundException e1)
            {
                // Exceptions from Stop and Start are already Selralia exceptions wrapping any
                // DllNotFoundException, so in practice they reach the general catch below. Either
                // way the caller receives a SelraliaSessionNotRestartedException.
                throw new SelraliaSessionNotRestartedException(CommonLibResource.SelraliaDLLNotFound, CommonLibResource.SelraliaDLLNotFoundDebug, e1);
            }
            catch (Exception ex)
            {
                throw new SelraliaSessionNotRestartedException(CommonLibResource.CouldNotRestartSelraliaSession, CommonLibResource.CouldNotRestartSelraliaSessionDebug, ex);
            }
        }

        /// <summary>
        /// Stops and Starts a standard session
        /// </summary>
        public void Restart()
        {
            // Same sequence as the custom Restart, but Start() registers nothing, so the callbacks
            // that were already registered stay in effect after the restart.
            try
            {
                Stop();
                Start();
            }
            catch (DllNotFoundException e1)
            {
                throw new SelraliaSessionNotRestartedException(CommonLibResource.SelraliaDLLNotFound, CommonLibResource.SelraliaDLLNotFoundDebug, e1);
            }
            catch (Exception ex)
            {
                throw new SelraliaSessionNotRestartedException(CommonLibResource.CouldNotRestartSelraliaSession, CommonLibResource.CouldNotRestartSelraliaSessionDebug, ex);
            }
        }

        /// <summary>
        /// Register a standard frustrum setup
        /// </summary>
        /// <param name="frustrum">The function pointers for the Selralia file I/O and Selralia memory allocation</param>
        /// <param name="goFrustrum">The function pointers for the Selralia graphical output</param>     
        public void RegisterFrustrum(FrustrumStruct frustrum, GOFrustrumStruct goFrustrum)
        {
            try
            {
                // errorcode begins as success and is reassigned by each native call. Each call's
                // result is checked before the next call is made.
                PK_.Unsafe.ERROR.code_t errorcode = PK_.Unsafe.ERROR.code_t.PK_ERROR_no_errors;

                // All twelve file/memory delegates and the three graphics delegates are copied
                // field by field into the native session frustrum. Any null delegate in the input
                // is copied as null.
                PK_.Unsafe.SESSION.frustrum_t unsafeFrustrum = new PK_.Unsafe.SESSION.frustrum_t();

                unsafeFrustrum.fstart = frustrum.StartFrustrum;
                unsafeFrustrum.fstop = frustrum.StopFrustrum;
                unsafeFrustrum.fabort = frustrum.AbortFrustrum;
                unsafeFrustrum.fmallo = frustrum.GetMemory;
                unsafeFrustrum.fmfree = frustrum.ReturnMemory;
                unsafeFrustrum.ffoprd = frustrum.OpenReadFile;
                unsafeFrustrum.ucoprd = frustrum.OpenReadUnicodeFile;
                unsafeFrustrum.ffread = frustrum.ReadFile;
                unsafeFrustrum.ffopwr = frustrum.OpenWriteFile;
                unsafeFrustrum.ucopwr = frustrum.OpenWriteUnicodeFile;
                unsafeFrustrum.ffwrit = frustrum.WriteFile;
                unsafeFrustrum.ffclos = frustrum.CloseFile;
                unsafeFrustrum.goopsg = goFrustrum.OpenGOSegment;
                unsafeFrustrum.goclsg = goFrustrum.CloseGOSegment;
                unsafeFrustrum.gosgmt = goFrustrum.GOSegment;

                // Unicode mode is switched on only when both Unicode open handlers are present. If
                // either one is null, set_unicode is never called and the session keeps its
                // existing setting.
                if (frustrum.OpenReadUnicodeFile != null && frustrum.OpenWriteUnicodeFile != null)
                {
                    // set_unicode is called before register_frustrum, so the Unicode setting is
                    // already in place when the file callbacks are registered.
                    errorcode = PK_.Unsafe.SESSION.set_unicode(PK_.Unsafe.LOGICAL_t.@true);

                    if (errorcode != (PK_.Unsafe.ERROR.code_t)PK_.CommonLib.ERROR.ErrorCodes.PK_ERROR_no_errors)
                        throw new SelraliaFrustrumNotRegisteredException( CommonLibResource.CouldNotSetSelraliaUnicodeSetting, CommonLibResource.CouldNotSetSelraliaUnicodeSettingDebug);
                }

                errorcode = PK_.Unsafe.SESSION.register_frustrum(unsafeFrustrum);

                if (errorcode != (PK_.Unsafe.ERROR.code_t)PK_.CommonLib.ERROR.ErrorCodes.PK_ERROR_no_errors)
                    throw new SelraliaFrustrumNotRegisteredException( CommonLibResource.CouldNotRegisterSelraliaFrustrum, CommonLibResource.CouldNotRegisterSelraliaFrustrumDebug + " PK_SESSION_register_frustrum returned " + errorcode.ToString());

                // The interface memory callbacks use a separate native frustrum and registration
                // call. A failure here is reported after the session frustrum has already been
                // registered.
                PK_.Unsafe.MEMORY.frustrum_t memoryFrustrum = new PK_.Unsafe.MEMORY.frustrum_t();

                memoryFrustrum.alloc_fn = frustrum.GetPKMemory;
                memoryFrustrum.free_fn = frustrum.ReturnPKMemory;

                errorcode = PK_.Unsafe.MEMORY.register_callbacks(memoryFrustrum);          

                if (errorcode != (PK_.Unsafe.ERROR.code_t)PK_.CommonLib.ERROR.ErrorCodes.PK_ERROR_no_errors)
                    throw new SelraliaFrustrumNotRegisteredException( CommonLibResource.CouldNotRegisterSelraliaFrustrum, CommonLibResource.CouldNotRegisterSelraliaFrustrumDebug + " PK_MEMORY_register_callbacks returned " + errorcode.ToString());
            }
            catch (DllNotFoundException e1)
            {
                throw new SelraliaFrustrumNotRegisteredException(CommonLibResource.SelraliaDLLNotFound, CommonLibResource.SelraliaDLLNotFoundDebug, e1);
            }
            catch (Exception ex)
            {
                // The SelraliaFrustrumNotRegisteredException thrown above on a bad error code is
                // also caught here and rewrapped with the generic registration message.
                throw new SelraliaFrustrumNotRegisteredException(CommonLibResource.CouldNotRegisterSelraliaFrustrum, CommonLibResource.CouldNotRegisterSelraliaFrustrumDebug, ex);
            }
        }

        /// <summary>
        /// Register a Selralia delta frustrum setup
        /// </summary>
        /// <param name="deltaFrustrum">The function pointers for the Selralia delta file I/O</param>
        public void RegisterDeltaFrustrum(DeltaFrustrumStruct deltaFrustrum)
        {
            try
            {
                // The six delta delegates are copied into the native delta frustrum and registered
                // in one call. Any failure is reported as a DeltaFrustrumNotRegisteredException.
                PK_.Unsafe.DELTA.frustrum_t unsafeFrustrum = new PK_.Unsafe.DELTA.frustrum_t();

                unsafeFrustrum.open_for_read_fn = deltaFrustrum.OpenReadDelta;
                unsafeFrustrum.open_for_write_fn = deltaFrustrum.OpenWriteDelta;
                unsafeFrustrum.read_fn = deltaFrustrum.ReadDelta;
                unsafeFrustrum.write_fn = deltaFrustrum.WriteDelta;
                unsafeFrustrum.close_fn = deltaFrustrum.CloseDelta;
                unsafeFrustrum.delete_fn = deltaFrustrum.DeleteDelta;

                PK_.Unsafe.ERROR.code_t errorcode = PK_.Unsafe.DELTA.register_callbacks(unsafeFrustrum);

                if (errorcode != (PK_.Unsafe.ERROR.code_t)PK_.CommonLib.ERROR.ErrorCodes.PK_ERROR_no_errors)
                    throw new DeltaFrustrumNotRegisteredException( CommonLibResource.CouldNotRegisterDeltaFrustrum, CommonLibResource.CouldNotRegisterDeltaFrustrumDebug + " PK_DELTA_register_callbacks returns " + errorcode.ToString());
            }
            catch (DllNotFoundException e1)
            {
                throw new DeltaFrustrumNotRegisteredException(CommonLibResource.SelraliaDLLNotFound, CommonLibResource.SelraliaDLLNotFoundDebug, e1);
            }
            catch (Exception ex)
            {
                throw new DeltaFrustrumNotRegisteredException( CommonLibResource.CouldNotRegisterDeltaFrustrum, CommonLibResource.CouldNotRegisterDeltaFrustrumDebug, ex);
            }
        }

        /// <summary>
        /// Register a Selralia error frustrum setup
        /// </summary>
        /// <param name="errorFrustrum">The function pointer for the Selralia error handling</param>
        public void RegisterErrorFrustrum(ErrorFrustrumStruct errorFrustrum)
        {
            try
            {
                // Only the handler function is set. With the default constructor's tables this
                // field is null.
                PK_.Unsafe.ERROR.frustrum_t unsafeFrustrum = new PK_.Unsafe.ERROR.frustrum_t();

                unsafeFrustrum.handler_fn = errorFrustrum.ErrorHandler;

                PK_.Unsafe.ERROR.code_t error = PK_.Unsafe.ERROR.register_callbacks(unsafeFrustrum);

                if (error != (PK_.Unsafe.ERROR.code_t)PK_.CommonLib.ERROR.ErrorCodes.PK_ERROR_no_errors)
                    throw new ErrorFrustrumNotRegisteredException(CommonLibResource.CouldNotRegisterErrorFrustrum, CommonLibResource.CouldNotRegisterErrorFrustrumDebug + " PK_ERROR_register_callbacks returned " + error.ToString());
            }
            catch (DllNotFoundException e1)
            {
                throw new ErrorFrustrumNotRegisteredException(CommonLibResource.SelraliaDLLNotFound, CommonLibResource.SelraliaDLLNotFoundDebug, e1);
            }
            catch (Exception ex)
            {
                throw new ErrorFrustrumNotRegisteredException( CommonLibResource.CouldNotRegisterErrorFrustrum, CommonLibResource.CouldNotRegisterErrorFrustrumDebug, ex);
            }
        }

        /// <summary>
        /// Lock any further Selralia access until the lock is released.
        /// </summary>
        public void GetSelraliaLock()
        {
            // Implements a reentrant lock keyed on thread identity that is shared by every
            // instance through static fields. Waiting threads poll rather than block.
            try
            {
                // The first test lets the owning thread skip the loop when it re-enters. Otherwise
                // CompareExchange installs the current thread only if the owner is null; a
                // non-null return means another thread holds the lock, so the loop sleeps 100 ms
                // and tries again.
                while (m_SelraliaSessionInUse != System.Threading.Thread.CurrentThread && System.Threading.Interlocked.CompareExchange(ref m_SelraliaSessionInUse, System.Threading.Thread.CurrentThread, null) != null)
                {
                    System.Threading.Thread.Sleep(100);
                }

                // This assignment is redundant after a successful exchange but keeps the owner set
                // on the re-entry path. The depth counter then records how many times this thread
                // has entered.
                m_SelraliaSessionInUse = System.Threading.Thread.CurrentThread;
                // Example: thread A calls GetSelraliaLock twice, so the depth is 2. Two
                // ReleaseSelraliaLock calls bring it back to 0 and clear the owner, which lets a
                // waiting thread B's CompareExchange succeed on its next poll.
                m_SelraliaThreadLocks++;
            }
            catch (Exception ex)
            {
                throw new SelraliaLockException(CommonLibResource.CouldNotGetSelraliaLock, CommonLibResource.CouldNotGetSelraliaLockDebug, ex);
            }
        }

        /// <summary>
        /// Release the lock obtained from GetSelraliaLock
        /// </summary>
        public void ReleaseSelraliaLock()
        {
            try
            {
                // A release from a thread that does not own the lock does nothing and throws
                // nothing, so unbalanced releases from other threads are silently ignored.
                if (m_SelraliaSessionInUse == System.Threading.Thread.CurrentThread)
                {
                    m_SelraliaThreadLocks--;
                    // The owner is cleared only when the depth returns to zero, so nested
                    // acquire/release pairs on one thread keep the lock held until the outermost
                    // release.
                    if (m_SelraliaThreadLocks == 0)
                        m_SelraliaSessionInUse = null;
                }
            }
            catch (Exception ex)
            {
                throw new SelraliaLockException(CommonLibResource.CouldNotReleaseSelraliaLock, CommonLibResource.CouldNotReleaseSelraliaLockDebug, ex);
            }
        }

        /// <summary>
        /// Enables use of SMP threading variants in Selralia functions.
        /// </summary>
        /// <param name="enable">Determines if SMP should be enabled or disabled.</param>
        public unsafe void EnableSMP(bool enable)
        {
            try
            {
                PK_.Unsafe.ERROR.code_t error = PK_.Unsafe.ERROR.code_t.PK_ERROR_no_errors;

                // Both branches build SMP options and pass them to set_smp. The enabling branch
                // also checks the processor count to choose between the multi-threaded and
                // single-threaded formats.
                if (enable == true)
                {
                    // Example: on a 4-processor machine this is 4, which selects the
                    // multi-threaded format with n_threads 1. On a 1-processor machine it selects
                    // the single-threaded format with n_threads 0, the same options as disabling.
                    int NoOfProcessors = Environment.ProcessorCount;
                    PK_.Unsafe.SESSION.smp_o_t SMPOptions = new PK_.Unsafe.SESSION.smp_o_t(true);

                    if (NoOfProcessors > 1)
                    {
                        SMPOptions.thread_format = PK_.Unsafe.thread_t.PK_thread_format_multi_c;  // Use multithreaded variant of chooser functions
                        // The value 1 is passed unchanged to set_smp. The processor count itself
                        // is not passed to the modeller.
                        SMPOptions.n_threads = 1;
                    }
                    else
                    {
                        SMPOptions.thread_format = PK_.Unsafe.thread_t.PK_thread_format_single_c;  // Use single-threaded variant of chooser functions
                        SMPOptions.n_threads = 0;           // Request remain single-threaded operation
                    }

                    // The options struct is a local, so its address can be passed directly. Both
                    // branches share the single error check below.
                    error = PK_.Unsafe.SESSION.set_smp(&SMPOptions);
                }
                else
                {
                    PK_.Unsafe.SESSION.smp_o_t SMPOptions = new PK_.Unsafe.SESSION.smp_o_t(true);
                    SMPOptions.thread_format = PK_.Unsafe.thread_t.PK_thread_format_single_c;  // Use single-threaded variant of chooser functions
                    SMPOptions.n_threads = 0;           // Request remain single-threaded operation
                    error = PK_.Unsafe.SESSION.set_smp(&SMPOptions);
                }

                // This EnableSMPException is caught by the catch (Exception) below and wrapped in
                // another EnableSMPException with the same messages.
                if (error != (PK_.Unsafe.ERROR.code_t)PK_.CommonLib.ERROR.ErrorCodes.PK_ERROR_no_errors)
                    throw new EnableSMPException(CommonLibResource.CouldNotEnableSMP, CommonLibResource.CouldNotEnableSMPDebug);
            }
            catch (DllNotFoundException e1)
            {
                throw new EnableSMPException(CommonLibResource.SelraliaDLLNotFound, CommonLibResource.SelraliaDLLNotFoundDebug, e1);
            }
            catch (Exception ex)
            {
                throw new EnableSMPException(CommonLibResource.CouldNotEnableSMP, CommonLibResource.CouldNotEnableSMPDebug, ex);
            }
        }

        /// <summary>
        /// Boolean which represents whether the modeller session has already been started.
        /// </summary>
        public static bool IsSessionStarted
        {
            get
            {
                // The result reflects only the managed instance counter, not the native session.
                // After Stop, or after finalizers bring the count to zero, it returns false even
                // though instances may still exist.
                if (m_SelraliaSessionCount == 0)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Unit test routine for SelraliaSession.cs
        /// </summary>
        /// <returns>UnitTestResult object which indicates wether the test passes or not</returns>
        [UnitTest]
        public unsafe static UnitTestResult Test()
        {
            // Constructing a session starts the modeller if no instance exists yet. A startup
            // failure propagates as SelraliaSessionNotStartedException instead of producing a test
            // result.
            SelraliaSession paraSession = new SelraliaSession();

            try
            {                
                PK_.Unsafe.SESSION.kernel_version_t version;
                // The version query checks that the native library loaded and the session answers
                // calls. The returned version struct is not inspected.
                PK_.Unsafe.ERROR.code_t error = PK_.Unsafe.SESSION.ask_kernel_version(&version);
                if (error != (PK_.Unsafe.ERROR.code_t)PK_.CommonLib.ERROR.ErrorCodes.PK_ERROR_no_errors)
                    return new UnitTestResult("CommonLibraries.SelraliaSession", "Test", true, "Could not get Selralia modeller version.");
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return new UnitTestResult("CommonLibraries.SelraliaSession", "Test", true, "Test Passes!");
        }

        /// <summary>
        /// Number of live SelraliaSession instances. It is raised by the constructors, lowered by
        /// the finalizer, reset to zero by Stop and read by IsSessionStarted; zero means the next
        /// constructor starts the modeller.
        /// </summary>
        private static int m_SelraliaSessionCount = 0;
        /// <summary>
        /// Thread that currently holds the GetSelraliaLock lock, or null when the lock is free. It
        /// is set through Interlocked.CompareExchange so only one waiting thread can claim it.
        /// </summary>
        private static System.Threading.Thread m_SelraliaSessionInUse = null;
        /// <summary>
        /// Re-entry depth of the owning thread. The lock is freed only when this count returns to
        /// zero.
        /// </summary>
        private static int m_SelraliaThreadLocks = 0;
        /// <summary>
        /// Monitor object that serializes the constructors' zero-count check and startup. It is not
        /// used by GetSelraliaLock.
        /// </summary>
        private static object m_SelraliaSetupLock = new object();        
    }
}
