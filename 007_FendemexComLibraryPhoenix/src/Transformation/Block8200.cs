namespace Fendemex.ComLibrary.Phoenix.Transformation
{
  class Block8200_V2 : Block
  {
    /// <summary>
    /// Four bytes: byte 0 holds two flag bits, bytes 1 and 2 a big-endian 16-bit interval, byte 3 a
    /// single byte; the offsets must stay inside Size.
    /// </summary>
    public Block8200_V2() : base( /* Address */ 0x8200, /* Version */ 2, /* Size */ 4 )
    {
      // Bits 0 and 1 of byte 0 share one byte, so both flags are read and written together with
      // that byte.
      AddSetting( new BlockElementBitfield( this, /* Byte */ 0, /* Bit */ 0, /* Digits */ 1, /* Path */ "/Configuration/Settings/GPS/Positioning/Enable", /* DefaultValue */ 1 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 0, /* Bit */ 1, /* Digits */ 1, /* Path */ "/Configuration/Settings/GPS/TimeSynchronisation/Enable", /* DefaultValue */ 1 ) );
      // Big-endian: the default 60 is stored as bytes 0x00, 0x3C at offsets 1 and 2.
      AddSetting( new BlockElementUInt16( this, /* Byte */ 1, ByteOrder.BigEndian, /* Path */ "/Configuration/Settings/GPS/Positioning/WakeupInterval", /* DefaultValue */ 60 ) );
      AddSetting( new BlockElementUInt8( this, /* Byte */ 3, /* Path */ "/Configuration/Settings/GPS/Positioning/OptimizeLevel", /* DefaultValue */ 3 ) );
    }
  }

  /// <summary>
  /// Version 0 of address 0x8201; the layout for version 1 keeps bytes 0 to 6 unchanged and only
  /// changes defaults.
  /// </summary>
  class Block8201_V0 : Block
  {
    public Block8201_V0() : base( /* Address */ 0x8201, /* Version */ 0, /* Size */ 7 )
    {
      AddSetting( new BlockElementBitfield( this, /* Byte */ 0, /* Bit */ 0, /* Digits */ 1, /* Path */ "/Configuration/Settings/GPS/AGPS/Enable", /* DefaultValue */ 1 ) );
      AddSetting( new BlockElementUInt16( this, /* Byte */ 1, ByteOrder.BigEndian, /* Path */ "/Configuration/Settings/GPS/AGPS/Positioning/WakeupInterval", /* DefaultValue */ 60 ) );
      AddSetting( new BlockElementUInt16( this, /* Byte */ 3, ByteOrder.BigEndian, /* Path */ "/Configuration/Settings/GPS/AGPS/Positioning/MaximalSearchTime", /* DefaultValue */ 120 ) );
      AddSetting( new BlockElementUInt8( this, /* Byte */ 5, /* Path */ "/Configuration/Settings/GPS/AGPS/Positioning/MinimalFixDuration", /* DefaultValue */ 10 ) );
      AddSetting( new BlockElementUInt8( this, /* Byte */ 6, /* Path */ "/Configuration/Settings/GPS/AGPS/Positioning/InhouseSearchTimeout", /* DefaultValue */ 30 ) );
    }
  }

  /// <summary>
  /// Version 1 grows the block to 15 bytes; the new accuracy value fills bytes 7 and 8, and bytes 9
  /// to 14 carry no setting here.
  /// </summary>
  class Block8201_V1 : Block
  {
    public Block8201_V1() : base( /* Address */ 0x8201, /* Version */ 1, /* Size */ 15 )
    {
      AddSetting( new BlockElementBitfield( this, /* Byte */ 0, /* Bit */ 0, /* Digits */ 1, /* Path */ "/Configuration/Settings/GPS/AGPS/Enable", /* DefaultValue */ 1 ) );
      AddSetting( new BlockElementUInt16( this, /* Byte */ 1, ByteOrder.BigEndian, /* Path */ "/Configuration/Settings/GPS/AGPS/Positioning/WakeupInterval", /* DefaultValue */ 60 ) );
      // Defaults differ from version 0 (90 instead of 120, 12 instead of 10, 20 instead of 30), so
      // the version decides which defaults apply.
      AddSetting( new BlockElementUInt16( this, /* Byte */ 3, ByteOrder.BigEndian, /* Path */ "/Configuration/Settings/GPS/AGPS/Positioning/MaximalSearchTime", /* DefaultValue */ 90 ) );
      AddSetting( new BlockElementUInt8( this, /* Byte */ 5, /* Path */ "/Configuration/Settings/GPS/AGPS/Positioning/MinimalFixDuration", /* DefaultValue */ 12 ) );
      AddSetting( new BlockElementUInt8( this, /* Byte */ 6, /* Path */ "/Configuration/Settings/GPS/AGPS/Positioning/InhouseSearchTimeout", /* DefaultValue */ 20 ) );
      // Limited to 5 through 1000; the default 80 is stored big-endian as 0x00, 0x50.
      AddSetting( new BlockElementUInt16( this, /* Byte */ 7, ByteOrder.BigEndian, /* Path */ "/Configuration/Settings/GPS/AGPS/Positioning/Accuracy/Positional", /* DefaultValue */ 80, /* Min. */ 5, /* Max. */ 1000 ) );
    }
  }
}
