/*
 * Registers version 2 of the 27-byte PSW settings block without adding any elements to it.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class BlockE100_V2 : Block
    {
        public BlockE100_V2()
            : base(DataBlockId.PswSettings, 2, 27)
        {
        }
    }
}
