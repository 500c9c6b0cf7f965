namespace Fendemex.ComLibrary.Phoenix.Transformation
{
  class Block8300_V0 : Block
  {
    public Block8300_V0() : base( /* Address */ 0x8300, /* Version */ 0, /* Size */ 1 )
    {
      AddSetting( new BlockElementUInt8( this, /* Byte */ 0, /* Path */ "/Configuration/Settings/Externals/LedDisplay/Mode", /* DefaultValue */ 0, /* Min. */ 0, /* Max. */ 1 ) );
    }
  }

  /// <summary>
  /// From version 1 the same byte is stored under a Monitoring path instead of LedDisplay, with a
  /// wider range per version.
  /// </summary>
  class Block8300_V1 : Block
  {
    public Block8300_V1() : base( /* Address */ 0x8300, /* Version */ 1, /* Size */ 1 )
    {
      AddSetting( new BlockElementUInt8( this, /* Byte */ 0, /* Path */ "/Configuration/Settings/Externals/Monitoring/Mode", /* DefaultValue */ 0, /* Min. */ 0, /* Max. */ 2 ) );
    }
  }

  class Block8300_V2 : Block
  {
    public Block8300_V2() : base( /* Address */ 0x8300, /* Version */ 2, /* Size */ 1 )
    {
      AddSetting( new BlockElementUInt8( this, /* Byte */ 0, /* Path */ "/Configuration/Settings/Externals/Monitoring/Mode", /* DefaultValue */ 0, /* Min. */ 0, /* Max. */ 3 ) );
    }
  }

  class Block8300_V3 : Block
  {
    public Block8300_V3() : base( /* Address */ 0x8300, /* Version */ 3, /* Size */ 1 )
    {
      // Minimum, maximum and default are all 4, so this version accepts only the value 4.
      AddSetting( new BlockElementUInt8( this, /* Byte */ 0, /* Path */ "/Configuration/Settings/Externals/Monitoring/Mode", /* DefaultValue */ 4, /* Min. */ 4, /* Max. */ 4 ) );
    }
  }

  class Block8300_V4 : Block
  {
    public Block8300_V4() : base( /* Address */ 0x8300, /* Version */ 4, /* Size */ 2 )
    {
      // Given as value ranges in pairs: 0 to 3 and 5 to 5, so 4 is rejected here although version
      // 3 allowed only 4.
      AddSetting( new BlockElementUInt8( this, /* Byte */ 0, /* Path */ "/Configuration/Settings/Externals/Monitoring/Mode", /* DefaultValue */ 0, /* Values */ 0, 3, 5, 5 ) );
      // Allowed 1 to 240 or exactly 255; 0 and 241 to 254 fall outside both ranges.
      AddSetting( new BlockElementUInt8( this, /* Byte */ 1, /* Path */ "/Configuration/Settings/Externals/Monitoring/Output/ClearTimeout", /* DefaultValue */ 60, /* Values */ 1, 240, 255, 255 ) );
    }
  }
}
