namespace Fendemex.ComLibrary.Phoenix.Transformation
{
  class Block8500_V0 : Block
  {
    public Block8500_V0() : base( /* Address */ 0x8500, /* Version */ 0, /* Size */ 3 )
    {
      // Bits 0 to 4 of byte 0 are flags; bytes 1 and 2 hold the tracking interval.
      AddSetting( new BlockElementBitfield( this, /* Byte */ 0, /* Bit */ 0, /* Digits */ 1, /* Path */ "/Configuration/Settings/Guard/Enable", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 0, /* Bit */ 1, /* Digits */ 1, /* Path */ "/Configuration/Settings/Guard/SOSButton/Enable", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 0, /* Bit */ 2, /* Digits */ 1, /* Path */ "/Configuration/Settings/Guard/DeadmanDetection/Enable", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 0, /* Bit */ 3, /* Digits */ 1, /* Path */ "/Configuration/Settings/Guard/AccidentDetection/Enable", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 0, /* Bit */ 4, /* Digits */ 1, /* Path */ "/Configuration/Settings/Feedback/RemoteTracking/Enable", /* DefaultValue */ 0 ) );
      // Min 1 excludes 0; max 65535 is the full 16-bit range, so any nonzero stored value passes.
      AddSetting( new BlockElementUInt16( this, /* Byte */ 1, ByteOrder.BigEndian, /* Path */ "/Configuration/Settings/Feedback/RemoteTracking/Interval", /* DefaultValue */ 300, /* Min. */ 1, /* Max. */ 65535 ) );
    }
  }

  /// <summary>
  /// Version 1 shrinks to one byte and keeps only the guard enable flag at bit 0.
  /// </summary>
  class Block8500_V1 : Block
  {
    public Block8500_V1() : base( /* Address */ 0x8500, /* Version */ 1, /* Size */ 1 )
    {
      AddSetting( new BlockElementBitfield( this, /* Byte */ 0, /* Bit */ 0, /* Digits */ 1, /* Path */ "/Configuration/Settings/Guard/Enable", /* DefaultValue */ 0 ) );
    }
  }
}
