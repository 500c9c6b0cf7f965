namespace Fendemex.ComLibrary.Phoenix.Transformation
{
  class Block8410_V0 : Block
  {
    public Block8410_V0() : base( /* Address */ 0x8410, /* Version */ 0, /* Size */ 1 )
    {
      // A one-bit field holds only 0 or 1, so the range matches the width.
      AddSetting( new BlockElementBitfield( this, /* Byte */ 0, /* Bit */ 0, /* Digits */ 1, /* Path */ "/Configuration/Settings/MMI/Pagerlock/Mode", /* DefaultValue */ 0, /* Min. */ 0, /* Max. */ 1 ) );
    }
  }
}
