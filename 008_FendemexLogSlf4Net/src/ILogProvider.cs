/*
 * The contract LogManager forwards each GetLogger call to; the overloads pick a logger by name or
 * type, optionally scoped by an assembly or a repository string.
 */
using System;
using System.Reflection;

namespace Fendemex.Log.Slf4Net
{
    public interface ILogProvider
    {
        ILog GetLogger(string name);
        ILog GetLogger(Type type);

        ILog GetLogger(Assembly repositoryAssembly, string name);
        ILog GetLogger(Assembly repositoryAssembly, Type type);

        ILog GetLogger(string repository, string name);
        ILog GetLogger(string repository, Type type);
    }
}
