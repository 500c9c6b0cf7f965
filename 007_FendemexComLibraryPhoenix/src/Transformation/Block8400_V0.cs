namespace Fendemex.ComLibrary.Phoenix.Transformation
{
  /// <summary>
  /// Seven GPIO channels per bit row: byte 0 bits 0 to 6 for standard enable, byte 1 for encrypted
  /// enable, byte 2 for the default level; bit 7 of each byte carries no setting.
  /// </summary>
  class Block8400_V0 : Block
  {
    public Block8400_V0() : base( /* Address */ 0x8400, /* Version */ 0, /* Size */ 5 )
    {
      // Channel n uses bit n in each of bytes 0, 1 and 2; adding a channel needs the same bit in
      // all three bytes and must stay below bit 7 to fit one byte.
      AddSetting( new BlockElementBitfield( this, /* Byte */ 0, /* Bit */ 0, /* Digits */ 1, /* Path */ "/Configuration/Settings/Externals/GPIO/Ch0/EnableStandardOAP", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 0, /* Bit */ 1, /* Digits */ 1, /* Path */ "/Configuration/Settings/Externals/GPIO/Ch1/EnableStandardOAP", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 0, /* Bit */ 2, /* Digits */ 1, /* Path */ "/Configuration/Settings/Externals/GPIO/Ch2/EnableStandardOAP", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 0, /* Bit */ 3, /* Digits */ 1, /* Path */ "/Configuration/Settings/Externals/GPIO/Ch3/EnableStandardOAP", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 0, /* Bit */ 4, /* Digits */ 1, /* Path */ "/Configuration/Settings/Externals/GPIO/Ch4/EnableStandardOAP", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 0, /* Bit */ 5, /* Digits */ 1, /* Path */ "/Configuration/Settings/Externals/GPIO/Ch5/EnableStandardOAP", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 0, /* Bit */ 6, /* Digits */ 1, /* Path */ "/Configuration/Settings/Externals/GPIO/Ch6/EnableStandardOAP", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 1, /* Bit */ 0, /* Digits */ 1, /* Path */ "/Configuration/Settings/Externals/GPIO/Ch0/EnableEncryptedOAP", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 1, /* Bit */ 1, /* Digits */ 1, /* Path */ "/Configuration/Settings/Externals/GPIO/Ch1/EnableEncryptedOAP", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 1, /* Bit */ 2, /* Digits */ 1, /* Path */ "/Configuration/Settings/Externals/GPIO/Ch2/EnableEncryptedOAP", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 1, /* Bit */ 3, /* Digits */ 1, /* Path */ "/Configuration/Settings/Externals/GPIO/Ch3/EnableEncryptedOAP", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 1, /* Bit */ 4, /* Digits */ 1, /* Path */ "/Configuration/Settings/Externals/GPIO/Ch4/EnableEncryptedOAP", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 1, /* Bit */ 5, /* Digits */ 1, /* Path */ "/Configuration/Settings/Externals/GPIO/Ch5/EnableEncryptedOAP", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 1, /* Bit */ 6, /* Digits */ 1, /* Path */ "/Configuration/Settings/Externals/GPIO/Ch6/EnableEncryptedOAP", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 2, /* Bit */ 0, /* Digits */ 1, /* Path */ "/Configuration/Settings/Externals/GPIO/Ch0/Default", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 2, /* Bit */ 1, /* Digits */ 1, /* Path */ "/Configuration/Settings/Externals/GPIO/Ch1/Default", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 2, /* Bit */ 2, /* Digits */ 1, /* Path */ "/Configuration/Settings/Externals/GPIO/Ch2/Default", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 2, /* Bit */ 3, /* Digits */ 1, /* Path */ "/Configuration/Settings/Externals/GPIO/Ch3/Default", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 2, /* Bit */ 4, /* Digits */ 1, /* Path */ "/Configuration/Settings/Externals/GPIO/Ch4/Default", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 2, /* Bit */ 5, /* Digits */ 1, /* Path */ "/Configuration/Settings/Externals/GPIO/Ch5/Default", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 2, /* Bit */ 6, /* Digits */ 1, /* Path */ "/Configuration/Settings/Externals/GPIO/Ch6/Default", /* DefaultValue */ 0 ) );
      // Big-endian in bytes 3 and 4, limited to 1 through 9999, so 0 is never accepted.
      AddSetting( new BlockElementUInt16( this, /* Byte */ 3, ByteOrder.BigEndian, /* Path */ "/Configuration/Settings/Externals/GPIO/StandardPulseDuration", /* DefaultValue */ 1, /* Min. */ 1, /* Max. */ 9999 ) );
    }
  }
}
