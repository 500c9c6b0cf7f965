/*
 * Describes two layouts of one settings block, each mapping byte offsets to configuration paths
 * with defaults and ranges, and each adding a Relation override that writes cross-setting problems
 * into the Report. In both versions nothing is checked unless the SOS button Enable flag is
 * active. V5 then checks the Guard-level connection and payload selectors. V6 adds a Mode bit that
 * sends the configuration either to those same checks or to a siren plausibility check.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

	internal class Block9201_V5 : Block920X
	{
		/// <summary>
		/// The base arguments are 37377, which is 0x9201 in hex and matches the digits of the class
		/// name, the version 5, and 4, one past the last byte offset used below.
		/// </summary>
		public Block9201_V5() : base(37377, 5, 4)
		{
				AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Guard/SOSButton/Enable", 0));
				AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Guard/SOSButton/Countdown/Mode", 0, 0, 1));
				AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Guard/SOSButton/Countdown/Duration", 3, 0, 120));
				AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/Guard/SOSButton/Siren/Mode", 0, 0, 1));
		}

		protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/Guard/SOSButton/Enable"))
			{
				// The connection and payload paths sit under Guard rather than SOSButton, so these
				// checks read settings this block does not define; connection problems are
				// reported as Error, payload problems as Warning.
				BlockRelation.ConnectionReference(configuration, report, Classification.Error, "/Configuration/Settings/Guard/Connection/Primary", "/Configuration/Settings/Guard/Connection/Secondary", true, true, true, true, true);
				BlockRelation.PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Guard/Payload/Initial", true);
				BlockRelation.PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Guard/Payload/Subsequent", true);
			}
		}
	}

	internal class Block9201_V6 : Block920X
	{
		public Block9201_V6() : base(37377, 6, 4)
		{
				AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Guard/SOSButton/Enable", 0));
				// Mode shares byte 0 with Enable and differs only in the next argument, 1 instead
				// of 0; its default of 1 sends a fresh configuration down the connection branch in
				// Relation.
				AddSetting(new BlockElementBitfield(this, 0, 1, 1, "/Configuration/Settings/Guard/SOSButton/Mode", 1));
				AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Guard/SOSButton/Countdown/Mode", 0, 0, 1));
				AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Guard/SOSButton/Countdown/Duration", 3, 0, 120));
				// Unlike V5, Siren/Mode defaults to 1 here.
				AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/Guard/SOSButton/Siren/Mode", 1, 0, 1));
		}

		protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/Guard/SOSButton/Enable"))
			{
				// Mode 1 keeps the V5 behaviour; any other Mode value skips the connection and
				// payload checks and checks Siren/Mode against 1 instead.
				if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/Guard/SOSButton/Mode", 1))
				{
					BlockRelation.ConnectionReference(configuration, report, Classification.Error, "/Configuration/Settings/Guard/Connection/Primary", "/Configuration/Settings/Guard/Connection/Secondary", true, true, true, true, true);
					BlockRelation.PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Guard/Payload/Initial", true);
					BlockRelation.PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Guard/Payload/Subsequent", true);
				}
				else
				{
					PlausibilitySiren(configuration, report, "/Configuration/Settings/Guard/SOSButton/Siren/Mode", 1);
				}
			}
		}
	}
}
