/*
 * Registers one 32-element string at offset 0 under a path that keeps its {0} placeholder, and
 * reports the Fixtext Dynamic capability as true.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block1800_187F_V0 : Block
    {
        public Block1800_187F_V0()
            : base(0x1800, 0x187F, 0x0000, 32)
        {
            AddSetting(new BlockElementString(this, 0, 32, "/Configuration/Settings/Text/Fixtext/Set{0}", string.Empty));
            AddCapability("/Configuration/Capabilities/Text/Fixtext/Dynamic", true);
        }
    }
}
