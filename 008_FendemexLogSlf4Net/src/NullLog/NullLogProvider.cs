/*
 * The default provider: every overload ignores its arguments and returns the same shared
 * NullLogger instance.
 */
using System;
using System.Reflection;

namespace Fendemex.Log.Slf4Net.NullLog
{
    public class NullLogProvider : ILogProvider
    {
        /// <summary>
        /// Static, so all NullLogProvider instances and every name, type, assembly and repository
        /// share this one logger object.
        /// </summary>
        private static readonly ILog nullLogger = new NullLogger();

        public ILog GetLogger(string name)
        {
            return nullLogger;
        }

        public ILog GetLogger(Type type)
        {
            return nullLogger;
        }

        public ILog GetLogger(Assembly repositoryAssembly, string name)
        {
            return nullLogger;
        }

        public ILog GetLogger(Assembly repositoryAssembly, Type type)
        {
            return nullLogger;
        }

        public ILog GetLogger(string repository, string name)
        {
            return nullLogger;
        }

        public ILog GetLogger(string repository, Type type)
        {
            return nullLogger;
        }
    }
}
