/*
 * Registers one single-bit setting for every bit of the 32-byte 0x8801 block, each defaulting to 1
 * and limited to 0..1.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
  class Block8801_V0 : Block
  {
    public Block8801_V0() : base( /* Address */ 0x8801, /* Version */ 0, /* Size */ 32 )
    {
      const int BitWidth = 8; /* Byte contains 8 Bit */
      for( int index = 0; index < ( Size * BitWidth ); ++index ) {
        // For example, index 13 gives byte 1, bit 5.
        var byteOffset = index / BitWidth;
        var bitOffset = index % BitWidth;

        AddSetting( new BlockElementBitfield( this, byteOffset, bitOffset, 1, Path( "/Configuration/Settings/Bundle/Set{0}/Speak", index ), /* DefaultValue */ 1, /* Min. */ 0, /* Max. */ 1 ) );
      }
    }
  }
}
