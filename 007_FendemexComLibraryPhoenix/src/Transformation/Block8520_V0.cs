using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;
using Fendemex.ComLibrary.Phoenix.Data;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
  class Block8520_V0 : Block
  {
    public Block8520_V0() : base( /* Address */ 0x8520, /* Version */ 0, /* Size */ 4 )
    {
      AddSetting( new BlockElementBitfield( this, /* Byte */ 0, /* Bit */ 0, /* Digits */ 1, /* Path */ "/Configuration/Settings/Guard/FunctionTest/Enable", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 0, /* Bit */ 1, /* Digits */ 1, /* Path */ "/Configuration/Settings/Guard/FunctionTest/AfterCharger", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 0, /* Bit */ 2, /* Digits */ 1, /* Path */ "/Configuration/Settings/Guard/RestrictPowerOff", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 0, /* Bit */ 3, /* Digits */ 1, /* Path */ "/Configuration/Settings/Guard/ContinuousPostPositioning", /* DefaultValue */ 0 ) );
      // Two bits at positions 4 and 5 give 0 to 3; min 1 makes 0 invalid although it fits the
      // bits.
      AddSetting( new BlockElementBitfield( this, /* Byte */ 0, /* Bit */ 4, /* Digits */ 2, /* Path */ "/Configuration/Settings/Guard/Mode", /* DefaultValue */ 1, /* Min. */ 1, /* Max. */ 3 ) );
      AddSetting( new BlockElementUInt8( this, /* Byte */ 1, /* Path */ "/Configuration/Settings/Guard/FunctionTest/Interval", /* DefaultValue */ 7, /* Min. */ 1, /* Max. */ 255 ) );
      AddSetting( new BlockElementUInt8( this, /* Byte */ 2, /* Path */ "/Configuration/Settings/Guard/State/Interval", /* DefaultValue */ 7, /* Min. */ 3, /* Max. */ 60 ) );
      AddSetting( new BlockElementUInt8( this, /* Byte */ 3, /* Path */ "/Configuration/Settings/Guard/State/Payload", /* DefaultValue */ 255, /* Values */ 0, 7, 255, 255 ) );

      // Capability lists are registered for mode 0 and mode 3 only; the numbers are passed as
      // given.
      AddCapability( string.Format( "/Configuration/Capabilities/Guard/Mode{0}/DisabledMenu", 0 ), 36, 46, 47, 51 );
      AddCapability( string.Format( "/Configuration/Capabilities/Guard/Mode{0}/DisabledMenu", 3 ), 36, 52 );
    }

    /// <summary>
    /// Runs the cross-checks only when the mode can be read and is 2 or 3; a failed read or other
    /// modes skip them.
    /// </summary>
    protected override void Relation( Configuration configuration, StorageBlockDefinition storageDefinition, Report report )
    {
      byte travelerOperationMode; /* Inspect mode */
      // GetByte returning null means the read succeeded, so the mode value is used only then.
      if( configuration.GetByte( "/Configuration/Settings/Guard/Mode", out travelerOperationMode ) == null && ( travelerOperationMode == 2 || travelerOperationMode == 3 ) ) {
        /* Check existance of connection profiles */
        BlockRelation.ConnectionReference( configuration, report, Classification.Error, "/Configuration/Settings/Guard/Connection/Primary", "/Configuration/Settings/Guard/Connection/Secondary", true, false, true, true, true );

        /* Check payload */
        BlockRelation.PayloadReference( configuration, report, Classification.Warning, "/Configuration/Settings/Guard/State/Payload", true );
      }
    }
  }
}
