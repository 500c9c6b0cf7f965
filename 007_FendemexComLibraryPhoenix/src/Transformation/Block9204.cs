/*
 * Defines three layouts of the remote tracking block and their checks. V0 derives from Block and
 * checks its connection and payload selectors by indexing into numbered sets, gated on a
 * RemoteTracking Enable path it does not define itself. V1 derives from Block920X and adds that
 * enable bit, primary and secondary connection selectors, and a big-endian 16-bit interval. V2
 * drops the secondary selector and shifts the interval down one byte. All problems are reported as
 * Warnings.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

	internal class Block9204_V0 : Block
	{
		/// <summary>
		/// Base arguments: 37380 (0x9204), version 0, and size 2.
		/// </summary>
		public Block9204_V0() : base(37380, 0, 2)
		{
				AddSetting(new BlockElementUInt8(this, 0, "/Configuration/Settings/Feedback/RemoteTracking/Connection/Selected", 0, 0, 7));
				AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Feedback/RemoteTracking/Payload", 255, new byte[] { 0, 7, 255, 255 }));
		}

		protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			int? inactivePayload = 0xff;
			byte?[] undefinedPayload = new byte?[] { 0xff };
			// null rather than 0xff, because the selector at offset 0 is limited to 0 to 7 and
			// cannot hold 255, unlike the payload selector, whose default is 255.
			int? inactiveConnection = null;
			string undefinedText = string.Empty;
			if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/Feedback/RemoteTracking/Enable"))
			{
				// The helper receives the host and number checks and is disposed at the end of the
				// using block, before the payload check writes straight to the report.
				using (var helper = BlockRelation.AtLeast(report, 1, 2))
				{
					BlockRelation.IndexedReference(configuration, helper, Classification.Warning, "/Configuration/Settings/Feedback/RemoteTracking/Connection/Selected", "/Configuration/Settings/Feedback/Connection/Set{0}/GPRS/Host", inactiveConnection, undefinedText);
					BlockRelation.IndexedReference(configuration, helper, Classification.Warning, "/Configuration/Settings/Feedback/RemoteTracking/Connection/Selected", "/Configuration/Settings/Feedback/Connection/Set{0}/SMS/Number", inactiveConnection, undefinedText);
				}
				BlockRelation.IndexedReference(configuration, report, Classification.Warning, "/Configuration/Settings/Feedback/RemoteTracking/Payload", "/Configuration/Settings/Feedback/Payload/Set{0}/Data", inactivePayload, undefinedPayload);
			}
		}
	}

	internal class Block9204_V1 : Block920X
	{
		/// <summary>
		/// Size 6, because the 16-bit interval at offset 4 also occupies offset 5.
		/// </summary>
		public Block9204_V1() : base(37380, 1, 6)
		{
				AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Feedback/RemoteTracking/Enable", 0));
				AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Feedback/RemoteTracking/Connection/Primary", 255, new byte[] { 0, 7, 255, 255 }));
				AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Feedback/RemoteTracking/Connection/Secondary", 255, new byte[] { 0, 7, 255, 255 }));
				AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/Feedback/RemoteTracking/Payload", 255, new byte[] { 0, 7, 255, 255 }));
				// Default 300 within 120 to 65535; the upper bound is the largest 16-bit value, so
				// only the lower bound narrows the range.
				AddSetting(new BlockElementUInt16(this, 4, ByteOrder.BigEndian, "/Configuration/Settings/Feedback/RemoteTracking/Interval", 300, 120, 65535));
		}

		protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/Feedback/RemoteTracking/Enable"))
			{
				BlockRelation.ConnectionReference(configuration, report, Classification.Warning, "/Configuration/Settings/Feedback/RemoteTracking/Connection/Primary", "/Configuration/Settings/Feedback/RemoteTracking/Connection/Secondary", true, true, true);
				BlockRelation.PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Feedback/RemoteTracking/Payload", true);
			}
		}
	}

	internal class Block9204_V2 : Block920X
	{
		/// <summary>
		/// Size 5: with the secondary selector gone, the interval moves to offsets 3 and 4.
		/// </summary>
		public Block9204_V2() : base(37380, 2, 5)
		{
				AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Feedback/RemoteTracking/Enable", 0));
				AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Feedback/RemoteTracking/Connection/Primary", 255, new byte[] { 0, 7, 255, 255 }));
				AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Feedback/RemoteTracking/Payload", 255, new byte[] { 0, 7, 255, 255 }));
				AddSetting(new BlockElementUInt16(this, 3, ByteOrder.BigEndian, "/Configuration/Settings/Feedback/RemoteTracking/Interval", 300, 120, 65535));
		}

		protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/Feedback/RemoteTracking/Enable"))
			{
				// The one-path overload is used because only a primary selector remains.
				BlockRelation.ConnectionReference(configuration, report, Classification.Warning, "/Configuration/Settings/Feedback/RemoteTracking/Connection/Primary", true, true, true);
				BlockRelation.PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Feedback/RemoteTracking/Payload", true);
			}
		}
	}
}
