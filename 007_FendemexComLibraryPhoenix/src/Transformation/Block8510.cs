namespace Fendemex.ComLibrary.Phoenix.Transformation
{
  class Block8510_V0 : Block
  {
    public Block8510_V0() : base( /* Address */ 0x8510, /* Version */ 0, /* Size */ 4 )
    {
      // Each byte accepts 0 to 7 or 255; 255 is also the default.
      AddSetting( new BlockElementUInt8( this, /* Byte */ 0, /* Path */ "/Configuration/Settings/Guard/Connection/Primary", /* DefaultValue */ 255, /* Values */ 0, 7, 255, 255 ) );
      AddSetting( new BlockElementUInt8( this, /* Byte */ 1, /* Path */ "/Configuration/Settings/Guard/Connection/Secondary", /* DefaultValue */ 255, /* Values */ 0, 7, 255, 255 ) );
      AddSetting( new BlockElementUInt8( this, /* Byte */ 2, /* Path */ "/Configuration/Settings/Guard/Payload/Initial", /* DefaultValue */ 255, /* Values */ 0, 7, 255, 255 ) );
      AddSetting( new BlockElementUInt8( this, /* Byte */ 3, /* Path */ "/Configuration/Settings/Guard/Payload/Subsequent", /* DefaultValue */ 255, /* Values */ 0, 7, 255, 255 ) );
    }
  }

  /// <summary>
  /// Version 1 drops the secondary connection, so the payload bytes move down by one offset
  /// compared with version 0.
  /// </summary>
  class Block8510_V1 : Block
  {
    public Block8510_V1() : base( /* Address */ 0x8510, /* Version */ 1, /* Size */ 3 )
    {
      AddSetting( new BlockElementUInt8( this, /* Byte */ 0, /* Path */ "/Configuration/Settings/Guard/Connection/Primary", /* DefaultValue */ 255, /* Values */ 0, 7, 255, 255 ) );
      AddSetting( new BlockElementUInt8( this, /* Byte */ 1, /* Path */ "/Configuration/Settings/Guard/Payload/Initial", /* DefaultValue */ 255, /* Values */ 0, 7, 255, 255 ) );
      AddSetting( new BlockElementUInt8( this, /* Byte */ 2, /* Path */ "/Configuration/Settings/Guard/Payload/Subsequent", /* DefaultValue */ 255, /* Values */ 0, 7, 255, 255 ) );
    }
  }
}
