/*
 * Registers the same 32-element Fixtext string as the 0x1800 to 0x187F block, but reports the
 * Dynamic capability as false.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block1800_18FF_V1 : Block
    {
        public Block1800_18FF_V1()
            : base(0x1800, 0x18FF, 0x0001, 32)
        {
            AddSetting(new BlockElementString(this, 0, 32, "/Configuration/Settings/Text/Fixtext/Set{0}", string.Empty));
            AddCapability("/Configuration/Capabilities/Text/Fixtext/Dynamic", false);
        }
    }
}
