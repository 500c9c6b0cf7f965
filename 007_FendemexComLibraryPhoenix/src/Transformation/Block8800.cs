using Fendemex.ComLibrary.Phoenix.Auxiliaries;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;
using Fendemex.ComLibrary.Phoenix.Data;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
  class Block8800_V0 : Block
  {
    public Block8800_V0() : base( /* Address */ 0x8800, /* Version */ 0, /* Size */ 5 )
    {
      // Big-endian 16-bit voice id; default 1280 is stored as 0x05, 0x00.
      AddSetting( new BlockElementUInt16( this, /* Byte */ 0, ByteOrder.BigEndian, /* Path */ "/Configuration/Settings/TTS/Voice/Selected", /* DefaultValue */ 1280 ) );
      AddSetting( new BlockElementUInt8( this, /* Byte */ 2, /* Path */ "/Configuration/Settings/TTS/Volume", /* DefaultValue */ 200, /* Min. */ 0, /* Max. */ 255 ) );
      AddSetting( new BlockElementUInt8( this, /* Byte */ 3, /* Path */ "/Configuration/Settings/TTS/Pitch", /* DefaultValue */ 100, /* Min. */ 70, /* Max. */ 140 ) );
      AddSetting( new BlockElementUInt8( this, /* Byte */ 4, /* Path */ "/Configuration/Settings/TTS/Speed", /* DefaultValue */ 100, /* Min. */ 50, /* Max. */ 200 ) );
    }
  }

  class Block8800_V1 : Block
  {
    public Block8800_V1() : base( /* Address */ 0x8800, /* Version */ 1, /* Size */ 6 )
    {
      AddSetting( new BlockElementUInt16( this, /* Byte */ 0, ByteOrder.BigEndian, /* Path */ "/Configuration/Settings/TTS/Voice/Selected", /* DefaultValue */ 1280 ) );
      AddSetting( new BlockElementUInt8( this, /* Byte */ 2, /* Path */ "/Configuration/Settings/TTS/Volume", /* DefaultValue */ 200, /* Min. */ 0, /* Max. */ 255 ) );
      AddSetting( new BlockElementUInt8( this, /* Byte */ 3, /* Path */ "/Configuration/Settings/TTS/Pitch", /* DefaultValue */ 100, /* Min. */ 70, /* Max. */ 140 ) );
      AddSetting( new BlockElementUInt8( this, /* Byte */ 4, /* Path */ "/Configuration/Settings/TTS/Speed", /* DefaultValue */ 100, /* Min. */ 50, /* Max. */ 200 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 5, /* Bit */ 0, /* Digits */ 1, /* Path */ "/Configuration/Settings/TTS/Mode/WordByWord", /* DefaultValue */ 0 ) );
    }
  }

  class Block8800_V2 : Block
  {
    public Block8800_V2() : base( /* Address */ 0x8800, /* Version */ 2, /* Size */ 6 )
    {
      AddSetting( new BlockElementUInt16( this, /* Byte */ 0, ByteOrder.BigEndian, /* Path */ "/Configuration/Settings/TTS/Voice/Selected", /* DefaultValue */ 1280 ) );
      AddSetting( new BlockElementUInt8( this, /* Byte */ 2, /* Path */ "/Configuration/Settings/TTS/Volume", /* DefaultValue */ 200, /* Min. */ 0, /* Max. */ 255 ) );
      AddSetting( new BlockElementUInt8( this, /* Byte */ 3, /* Path */ "/Configuration/Settings/TTS/Pitch", /* DefaultValue */ 100, /* Min. */ 70, /* Max. */ 140 ) );
      AddSetting( new BlockElementUInt8( this, /* Byte */ 4, /* Path */ "/Configuration/Settings/TTS/Speed", /* DefaultValue */ 100, /* Min. */ 50, /* Max. */ 200 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 5, /* Bit */ 0, /* Digits */ 1, /* Path */ "/Configuration/Settings/TTS/Mode/WordByWord", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 5, /* Bit */ 1, /* Digits */ 1, /* Path */ "/Configuration/Settings/TTS/Mode/Timestamp", /* DefaultValue */ 1 ) );
    }
  }

  /// <summary>
  /// Version 3 appends availability bits from byte 6 on; Size 18 fixes how many languages fit.
  /// </summary>
  class Block8800_V3 : Block
  {
    public Block8800_V3() : base( /* Address */ 0x8800, /* Version */ 3, /* Size */ 18 )
    {
      AddSetting( new BlockElementUInt16( this, /* Byte */ 0, ByteOrder.BigEndian, /* Path */ "/Configuration/Settings/TTS/Voice/Selected", /* DefaultValue */ 1280 ) );
      AddSetting( new BlockElementUInt8( this, /* Byte */ 2, /* Path */ "/Configuration/Settings/TTS/Volume", /* DefaultValue */ 200, /* Min. */ 0, /* Max. */ 255 ) );
      AddSetting( new BlockElementUInt8( this, /* Byte */ 3, /* Path */ "/Configuration/Settings/TTS/Pitch", /* DefaultValue */ 100, /* Min. */ 70, /* Max. */ 140 ) );
      AddSetting( new BlockElementUInt8( this, /* Byte */ 4, /* Path */ "/Configuration/Settings/TTS/Speed", /* DefaultValue */ 100, /* Min. */ 50, /* Max. */ 200 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 5, /* Bit */ 0, /* Digits */ 1, /* Path */ "/Configuration/Settings/TTS/Mode/WordByWord", /* DefaultValue */ 0 ) );
      AddSetting( new BlockElementBitfield( this, /* Byte */ 5, /* Bit */ 1, /* Digits */ 1, /* Path */ "/Configuration/Settings/TTS/Mode/Timestamp", /* DefaultValue */ 1 ) );

      foreach( var voice in TtsVoice.GetVoices() ) {
        // Two languages per byte: language ids 1 and 2 land in byte 6, ids 3 and 4 in byte 7.
        var byteOffset = ( voice.LanguageId - 1 ) / 2 + 6;
        // Odd language ids use the low nibble, even ids the high one, plus VoiceId; language 2
        // with voice 1 gives bit 5. VoiceId above 3 would spill into the other language's nibble.
        var bitOffset = ( ( voice.LanguageId - 1 ) % 2 ) * 4 + voice.VoiceId;
        var path = string.Format( "/Configuration/Settings/TTS/Voice/Available/Id{0}", voice.Id );

        AddSetting( new BlockElementBitfield( this, byteOffset, bitOffset, 1, path, 0 ) );
      }
    }

    /// <summary>
    /// Warns when the selected voice is marked not available; nothing is reported if either value
    /// cannot be read.
    /// </summary>
    protected override void Relation( Configuration configuration, StorageBlockDefinition storageDefinition, Report report )
    {
      ushort selectedVoice;
      if( configuration.GetUInt16( "/Configuration/Settings/TTS/Voice/Selected", out selectedVoice ) == null ) {
        bool isAvailable;
        // A selected id with no matching availability path fails the read and is silently skipped.
        if( configuration.GetBool( Path( "/Configuration/Settings/TTS/Voice/Available/Id{0}", selectedVoice ), out isAvailable ) == null && !isAvailable ) {
          report.Add( new UndefinedRelation( Classification.Warning, "/Configuration/Settings/TTS/Voice/Selected", Path( "/Configuration/Settings/TTS/Voice/Available/Id{0}", selectedVoice ) ) );
        }
      }
    }
  }
}
