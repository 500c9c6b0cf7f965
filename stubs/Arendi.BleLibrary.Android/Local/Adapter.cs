// Stand-in for the Arendi adapter object: tells which platform build of the library is loaded.
using System.Reflection;

namespace Arendi.BleLibrary.Local
{
    public class Adapter
    {
        /// <summary>
        /// The assembly of this platform build; its name is "Arendi.BleLibrary.Android".
        /// </summary>
        public Assembly GetAdapterAssembly() => typeof(Adapter).Assembly;
    }
}
