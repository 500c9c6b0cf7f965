/*
 * Holds one process-wide ILogProvider and forwards every logger request to it. The provider starts
 * as NullLogProvider and can be replaced through SetLogProvider only until the first GetLogger
 * call, because each GetLogger overload clears the permission flag before delegating. Callers must
 * therefore register their provider before anything obtains a logger.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Fendemex.Log.Slf4Net
{
    /// <summary>
    /// Static Entry point for the API
    /// </summary>
    public static class LogManager
    {
        /// <summary>
        /// Volatile so that a clear made by GetLogger on one thread is seen by SetLogProvider on
        /// another.
        /// </summary>
        private static volatile bool isSetLogPoviderAllowed = true;
        /// <summary>
        /// The default provider, used when SetLogProvider is never called.
        /// </summary>
        private static ILogProvider logProvider = new NullLog.NullLogProvider();

        /// <summary>
        /// Registers a new <see cref="ILogProvider"/> . This should be done only once.
        /// The new <see cref="ILogProvider"/> is responsible for creating the actual <see cref="ILog"/> implementation.
        /// </summary>
        public static void SetLogProvider(ILogProvider logProviderImpl)
        {
            if (logProviderImpl == null)
            {
                throw new ArgumentNullException(nameof(logProviderImpl));
            }

            // Nothing sets this flag back to true, so registering after any logger was handed out
            // always fails.
            if (!isSetLogPoviderAllowed)
            {
                throw new InvalidOperationException("Cannot set a new LogProvider once a logger got created. Make sure to call this method before loading any other type of this Library.");
            }

            logProvider = logProviderImpl;
        }


        #region Forwarding methods

        /// <summary>
        /// Logger named after the type whose code calls this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ILog GetLogger()
        {
            // Frame 1 is the caller of this method, and NoInlining keeps this method as its own
            // frame so that index holds. The call goes through GetLogger(Type), which clears the
            // flag.
            return GetLogger(new StackFrame(1).GetMethod().DeclaringType);
        }

        public static ILog GetLogger(string name)
        {
            // Cleared before delegating, so later SetLogProvider calls are refused even if the
            // provider throws here.
            isSetLogPoviderAllowed = false;
            return logProvider.GetLogger(name);
        }

        public static ILog GetLogger(Type type)
        {
            isSetLogPoviderAllowed = false;
            return logProvider.GetLogger(type);
        }

        public static ILog GetLogger(Assembly repositoryAssembly, string name)
        {
            isSetLogPoviderAllowed = false;
            return logProvider.GetLogger(repositoryAssembly, name);
        }

        public static ILog GetLogger(Assembly repositoryAssembly, Type type)
        {
            isSetLogPoviderAllowed = false;
            return logProvider.GetLogger(repositoryAssembly, type);
        }

        public static ILog GetLogger(string repository, string name)
        {
            isSetLogPoviderAllowed = false;
            return logProvider.GetLogger(repository, name);
        }

        public static ILog GetLogger(string repository, Type type)
        {
            isSetLogPoviderAllowed = false;
            return logProvider.GetLogger(repository, type);
        }

        #endregion Forwarding methods
    }
}
