/*
 * Hands out loggers that all write to the same fixed set of sinks and share one adjustable
 * threshold.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Fendemex.Log.Slf4Net.Xamarin.Sinks;

namespace Fendemex.Log.Slf4Net.Xamarin
{
    public class XamarinLogProvider : ILogProvider
    {
        private readonly ICollection<ILogSink> logSinks;

        /// <summary>
        /// Read through a lambda at every enabled check, so changing it affects loggers already
        /// handed out.
        /// </summary>
        public LogLevel Level { get; set; }

        public XamarinLogProvider(params ILogSink[] logSinks)
        {
            if (logSinks == null)
            {
                throw new ArgumentNullException(nameof(logSinks));
            }

            if (logSinks.Length < 1)
            {
                throw new ArgumentException("At least one log sink is required", nameof(logSinks));
            }

            // The array is stored and passed to every logger as is.
            this.logSinks = logSinks;
        }

        private ILog CreateLogger(string name)
        {
            // A new logger is created on each call; none are cached.
            return new XamarinLogger(name, () => Level, logSinks);
        }

        public ILog GetLogger(string name)
        {
            return CreateLogger(name);
        }

        public ILog GetLogger(Type type)
        {
            return CreateLogger(type.FullName);
        }

        /// <summary>
        /// Assembly and repository arguments are ignored; only the name, or the type's full name,
        /// reaches the logger.
        /// </summary>
        public ILog GetLogger(Assembly repositoryAssembly, string name)
        {
            return CreateLogger(name);
        }

        public ILog GetLogger(Assembly repositoryAssembly, Type type)
        {
            return CreateLogger(type.FullName);
        }

        public ILog GetLogger(string repository, string name)
        {
            return CreateLogger(name);
        }

        public ILog GetLogger(string repository, Type type)
        {
            return CreateLogger(type.FullName);
        }
    }
}
