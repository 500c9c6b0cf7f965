/*
 * Defines six layouts (V0 to V5) of the accident detection block, each pairing byte offsets with
 * configuration paths and adding a Relation override gated on the AccidentDetection Enable flag.
 * V0 derives from Block and checks its selectors by indexing into numbered connection and payload
 * sets. V1 to V5 derive from Block920X and use the shared connection and payload reference
 * helpers. The layout grows from single selectors to primary/secondary connection and
 * initial/subsequent payload bytes. In V4 and V5 those selectors leave the block, and Relation
 * checks the Guard-level paths also used by the SOS button block.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

	internal class Block9202_V0 : Block
	{
		/// <summary>
		/// Base arguments: 37378 (0x9202, the class name's digits), version 0, and size 2 for
		/// offsets 0 and 1.
		/// </summary>
		public Block9202_V0() : base(37378, 0, 2)
		{
				// The connection selector is limited to 0 to 7 with default 0, so it cannot hold
				// 255; Relation therefore passes null as its inactive value.
				AddSetting(new BlockElementUInt8(this, 0, "/Configuration/Settings/Guard/AccidentDetection/Connection/Selected", 0, 0, 7));
				AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Guard/AccidentDetection/Payload/Selected", 255, new byte[] { 0, 7, 255, 255 }));
		}

		protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			// inactivePayload equals the payload selector's default of 255 set in the constructor;
			// undefinedPayload is the one-byte value handed to the payload check alongside it.
			int? inactivePayload = 0xff;
			byte?[] undefinedPayload = new byte?[] { 0xff };
			// Enable is not one of this block's two elements, so the gate depends on whatever
			// value the configuration holds for that path.
			if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/Guard/AccidentDetection/Enable"))
			{
				// The two connection checks report into the helper, not straight into the report;
				// its arguments 1 and 2 match those two checks, and it is disposed at the end of
				// the using block, before the payload check writes directly to the report.
				using (var helper = BlockRelation.AtLeast(report, 1, 2))
				{
					// The host and number checks share one selector path and differ only in the
					// target template, whose {0} placeholder stands for a set number.
					BlockRelation.IndexedReference(configuration, helper, Classification.Error, "/Configuration/Settings/Guard/AccidentDetection/Connection/Selected", "/Configuration/Settings/Feedback/Connection/Set{0}/GPRS/Host", (int?)null, string.Empty);
					BlockRelation.IndexedReference(configuration, helper, Classification.Error, "/Configuration/Settings/Guard/AccidentDetection/Connection/Selected", "/Configuration/Settings/Feedback/Connection/Set{0}/SMS/Number", (int?)null, string.Empty);
				}
				BlockRelation.IndexedReference(configuration, report, Classification.Warning, "/Configuration/Settings/Guard/AccidentDetection/Payload/Selected", "/Configuration/Settings/Feedback/Payload/Set{0}/Data", inactivePayload, undefinedPayload);
			}
		}
	}

	internal class Block9202_V1 : Block920X
	{
		/// <summary>
		/// V1 replaces the single selector with Primary and Secondary connection bytes, each
		/// defaulting to 255 with the same byte table as the payload selector; size 4 covers
		/// offsets 0 to 3.
		/// </summary>
		public Block9202_V1() : base(37378, 1, 4)
		{
				AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Guard/AccidentDetection/Enable", 0));
				AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Guard/AccidentDetection/Connection/Primary", 255, new byte[] { 0, 7, 255, 255 }));
				AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Guard/AccidentDetection/Connection/Secondary", 255, new byte[] { 0, 7, 255, 255 }));
				AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/Guard/AccidentDetection/Payload/Selected", 255, new byte[] { 0, 7, 255, 255 }));
		}

		protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/Guard/AccidentDetection/Enable"))
			{
				// This overload takes both selector paths and three flags; connection problems are
				// Error, the payload problem is a Warning.
				BlockRelation.ConnectionReference(configuration, report, Classification.Error, "/Configuration/Settings/Guard/AccidentDetection/Connection/Primary", "/Configuration/Settings/Guard/AccidentDetection/Connection/Secondary", true, true, true);
				BlockRelation.PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Guard/AccidentDetection/Payload/Selected", true);
			}
		}
	}

	internal class Block9202_V2 : Block920X
	{
		public Block9202_V2() : base(37378, 2, 8)
		{
				AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Guard/AccidentDetection/Enable", 0));
				// PostPositioning shares byte 0 with Enable and appears only in V2.
				AddSetting(new BlockElementBitfield(this, 0, 1, 1, "/Configuration/Settings/Guard/AccidentDetection/PostPositioning", 0));
				AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Guard/AccidentDetection/Countdown/Mode", 0, 0, 1));
				AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Guard/AccidentDetection/Siren/Mode", 0, 0, 1));
				// Siren/Delay is a big-endian 16-bit value at offsets 3 and 4, so the next element
				// starts at 5; the last element at offset 7 gives the block size of 8.
				AddSetting(new BlockElementUInt16(this, 3, ByteOrder.BigEndian, "/Configuration/Settings/Guard/AccidentDetection/Siren/Delay", 10));
				AddSetting(new BlockElementUInt8(this, 5, "/Configuration/Settings/Guard/AccidentDetection/Connection/Primary", 255, new byte[] { 0, 7, 255, 255 }));
				AddSetting(new BlockElementUInt8(this, 6, "/Configuration/Settings/Guard/AccidentDetection/Connection/Secondary", 255, new byte[] { 0, 7, 255, 255 }));
				AddSetting(new BlockElementUInt8(this, 7, "/Configuration/Settings/Guard/AccidentDetection/Payload/Selected", 255, new byte[] { 0, 7, 255, 255 }));
		}

		protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/Guard/AccidentDetection/Enable"))
			{
				BlockRelation.ConnectionReference(configuration, report, Classification.Error, "/Configuration/Settings/Guard/AccidentDetection/Connection/Primary", "/Configuration/Settings/Guard/AccidentDetection/Connection/Secondary", true, true, true);
				BlockRelation.PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Guard/AccidentDetection/Payload/Selected", true);
			}
		}
	}

	internal class Block9202_V3 : Block920X
	{
		public Block9202_V3() : base(37378, 3, 9)
		{
				AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Guard/AccidentDetection/Enable", 0));
				AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Guard/AccidentDetection/Countdown/Mode", 0, 0, 1));
				AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Guard/AccidentDetection/Siren/Mode", 0, 0, 1));
				AddSetting(new BlockElementUInt16(this, 3, ByteOrder.BigEndian, "/Configuration/Settings/Guard/AccidentDetection/Siren/Delay", 10));
				AddSetting(new BlockElementUInt8(this, 5, "/Configuration/Settings/Guard/AccidentDetection/Connection/Primary", 255, new byte[] { 0, 7, 255, 255 }));
				AddSetting(new BlockElementUInt8(this, 6, "/Configuration/Settings/Guard/AccidentDetection/Connection/Secondary", 255, new byte[] { 0, 7, 255, 255 }));
				// V3 drops PostPositioning and splits the payload selector into Initial and
				// Subsequent at offsets 7 and 8, which raises the size to 9.
				AddSetting(new BlockElementUInt8(this, 7, "/Configuration/Settings/Guard/AccidentDetection/Payload/Initial", 255, new byte[] { 0, 7, 255, 255 }));
				AddSetting(new BlockElementUInt8(this, 8, "/Configuration/Settings/Guard/AccidentDetection/Payload/Subsequent", 255, new byte[] { 0, 7, 255, 255 }));
		}

		protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/Guard/AccidentDetection/Enable"))
			{
				BlockRelation.ConnectionReference(configuration, report, Classification.Error, "/Configuration/Settings/Guard/AccidentDetection/Connection/Primary", "/Configuration/Settings/Guard/AccidentDetection/Connection/Secondary", true, true, true);
				BlockRelation.PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Guard/AccidentDetection/Payload/Initial", true);
				BlockRelation.PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Guard/AccidentDetection/Payload/Subsequent", true);
			}
		}
	}

	internal class Block9202_V4 : Block920X
	{
		/// <summary>
		/// V4 holds only the enable bit, countdown and siren values; the connection and payload
		/// selectors it checks are read from the Guard-level paths.
		/// </summary>
		public Block9202_V4() : base(37378, 4, 4)
		{
				AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Guard/AccidentDetection/Enable", 0));
				AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Guard/AccidentDetection/Countdown/Mode", 0, 0, 1));
				// Default 15 within 0 to 120; Relation later passes the same 15 to the countdown
				// plausibility check.
				AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Guard/AccidentDetection/Countdown/Duration", 15, 0, 120));
				AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/Guard/AccidentDetection/Siren/Mode", 0, 0, 1));
		}

		protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/Guard/AccidentDetection/Enable"))
			{
				// The second flag is false here, while V5 passes true in the same call; the other
				// arguments match.
				BlockRelation.ConnectionReference(configuration, report, Classification.Error, "/Configuration/Settings/Guard/Connection/Primary", "/Configuration/Settings/Guard/Connection/Secondary", true, false, true, true, true);
				BlockRelation.PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Guard/Payload/Initial", true);
				BlockRelation.PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Guard/Payload/Subsequent", true);
				byte guard;
				// The extra checks run only when GetByte returns null and the guard mode read is
				// 3; a mode of 2, or any non-null result, skips both.
				if (configuration.GetByte("/Configuration/Settings/Guard/Mode", out guard) == null && guard == (byte)3)
				{
					// Countdown/Duration is checked with 0 and 15, and Siren/Mode with 1, only in
					// this guard mode.
					PlausibilityCountdown(configuration, report, "/Configuration/Settings/Guard/AccidentDetection/Countdown/Duration", 0, 15);
					PlausibilitySiren(configuration, report, "/Configuration/Settings/Guard/AccidentDetection/Siren/Mode", 1);
				}
			}
		}
	}

	internal class Block9202_V5 : Block920X
	{
		public Block9202_V5() : base(37378, 5, 4)
		{
				AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Guard/AccidentDetection/Enable", 0));
				AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Guard/AccidentDetection/Countdown/Mode", 0, 0, 1));
				AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Guard/AccidentDetection/Countdown/Duration", 15, 0, 120));
				AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/Guard/AccidentDetection/Siren/Mode", 0, 0, 1));
		}

		protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/Guard/AccidentDetection/Enable"))
			{
				// V5 keeps V4's layout; its Relation differs only in passing true as the second
				// flag and in dropping the guard-mode plausibility checks.
				BlockRelation.ConnectionReference(configuration, report, Classification.Error, "/Configuration/Settings/Guard/Connection/Primary", "/Configuration/Settings/Guard/Connection/Secondary", true, true, true, true, true);
				BlockRelation.PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Guard/Payload/Initial", true);
				BlockRelation.PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Guard/Payload/Subsequent", true);
			}
		}
	}
}
