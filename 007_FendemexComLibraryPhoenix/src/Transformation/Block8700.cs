/*
 * Describes two layouts of the 0x8700 block, versions 0 and 1, each mapping byte and bit positions
 * to configuration paths with a default value. Version 1 grows from 2 to 18 bytes, adding a second
 * enable bit in byte 0 and a 16-byte binary value. Both versions run the same relation check,
 * passing the PocsagBeacon enable path and the value 1 to BlockRelation.RssiReference with warning
 * classification.
 */
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;
using Fendemex.ComLibrary.Phoenix.Data;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
  class Block8700_V0 : Block
  {
    public Block8700_V0() : base( /* Address */ 0x8700, /* Version */ 0, /* Size */ 2 )
    {
      AddSetting( new BlockElementBitfield( this, /* Byte */ 0, /* Bit */ 0, /* Digits */ 1, /* Path */ "/Configuration/Settings/IHO/PocsagBeacon/Enable", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementUInt8( this, /* Byte */ 1, /* Path */ "/Configuration/Settings/IHO/Timeout", /* DefaultValue */ 20 ) );
    }

    protected override void Relation( Configuration configuration, StorageBlockDefinition storageDefinition, Report report )
    {
      BlockRelation.RssiReference( configuration, report, Classification.Warning, "/Configuration/Settings/IHO/PocsagBeacon/Enable", 1 );
    }
  }

  class Block8700_V1 : Block
  {
    /// <summary>
    /// The 18 bytes are byte 0 for the flags, byte 1 for the timeout and bytes 2 to 17 for the
    /// 16-byte UUID, since 2 + 16 = 18.
    /// </summary>
    public Block8700_V1() : base( /* Address */ 0x8700, /* Version */ 1, /* Size */ 18 )
    {
      AddSetting( new BlockElementBitfield( this, /* Byte */ 0, /* Bit */ 0, /* Digits */ 1, /* Path */ "/Configuration/Settings/IHO/PocsagBeacon/Enable", /* DefaultValue */ 1 ) );
      // Bit 1 shares byte 0 with the PocsagBeacon flag at bit 0.
      AddSetting( new BlockElementBitfield( this, /* Byte */ 0, /* Bit */ 1, /* Digits */ 1, /* Path */ "/Configuration/Settings/IHO/iBeacon/Enable", /* DefaultValue */ 1 ) );
      AddSetting( new BlockElementUInt8( this, /* Byte */ 1, /* Path */ "/Configuration/Settings/IHO/Timeout", /* DefaultValue */ 20 ) );
      AddSetting( new BlockElementBinary( this, /* Byte */ 2, /* Size */ 16, /* Path */ "/Configuration/Settings/IHO/iBeacon/Proximity/UUID", /* DefaultValue */ 0 ) );
    }

    protected override void Relation( Configuration configuration, StorageBlockDefinition storageDefinition, Report report )
    {
      BlockRelation.RssiReference( configuration, report, Classification.Warning, "/Configuration/Settings/IHO/PocsagBeacon/Enable", 1 );
    }
  }
}
