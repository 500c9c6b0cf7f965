// Namespaces that files of this library import but that hold no types.
namespace Fendemex.ComLibrary.Phoenix.Communication
{
}

namespace Fendemex.ComLibrary.Phoenix.Tools
{
}

namespace Fendemex.ComLibrary.Phoenix.Util
{
}

namespace Fendemex.ComLibrary.Phoenix.Utilities
{
}
