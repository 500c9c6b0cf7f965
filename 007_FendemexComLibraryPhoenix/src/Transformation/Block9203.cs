/*
 * Defines four layouts of the remote query block and the checks run on each. V0 derives from Block
 * and checks its connection and payload selectors by indexing into numbered sets; it has no enable
 * gate, so its checks run on every call. V1 to V3 derive from Block920X and shrink from three
 * bytes to one. Their Relation checks only the connection selectors through ConnectionReference.
 * Every problem in this block is reported as a Warning.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

	internal class Block9203_V0 : Block
	{
		/// <summary>
		/// Base arguments: 37379 (0x9203), version 0, and size 2 for offsets 0 and 1.
		/// </summary>
		public Block9203_V0() : base(37379, 0, 2)
		{
				AddSetting(new BlockElementUInt8(this, 0, "/Configuration/Settings/Feedback/RemoteQuery/Connection/Selected", 255, new byte[] { 0, 7, 255, 255 }));
				AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Feedback/RemoteQuery/Payload", 255, new byte[] { 0, 7, 255, 255 }));
		}

		protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			int? inactivePayload = 0xff;
			byte?[] undefinedPayload = new byte?[] { 0xff };
			// Unlike the accident and tracking V0 blocks, the inactive connection value is 0xff,
			// matching this connection selector's default of 255 rather than null.
			int? inactiveConnection = 0xff;
			string undefinedText = string.Empty;
			// The helper receives the host and number checks and is disposed before the payload
			// check reports directly.
			using (var helper = BlockRelation.AtLeast(report, 1, 2))
			{
				BlockRelation.IndexedReference(configuration, helper, Classification.Warning, "/Configuration/Settings/Feedback/RemoteQuery/Connection/Selected", "/Configuration/Settings/Feedback/Connection/Set{0}/GPRS/Host", inactiveConnection, undefinedText);
				BlockRelation.IndexedReference(configuration, helper, Classification.Warning, "/Configuration/Settings/Feedback/RemoteQuery/Connection/Selected", "/Configuration/Settings/Feedback/Connection/Set{0}/SMS/Number", inactiveConnection, undefinedText);
			}
			BlockRelation.IndexedReference(configuration, report, Classification.Warning, "/Configuration/Settings/Feedback/RemoteQuery/Payload", "/Configuration/Settings/Feedback/Payload/Set{0}/Data", inactivePayload, undefinedPayload);
		}
	}

	internal class Block9203_V1 : Block920X
	{
		public Block9203_V1() : base(37379, 1, 3)
		{
				AddSetting(new BlockElementUInt8(this, 0, "/Configuration/Settings/Feedback/RemoteQuery/Connection/Primary", 255, new byte[] { 0, 7, 255, 255 }));
				AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Feedback/RemoteQuery/Connection/Secondary", 255, new byte[] { 0, 7, 255, 255 }));
				AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Feedback/RemoteQuery/Payload", 255, new byte[] { 0, 7, 255, 255 }));
		}

		protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			// The third flag is false here, whereas the remote tracking block passes true.
			BlockRelation.ConnectionReference(configuration, report, Classification.Warning, "/Configuration/Settings/Feedback/RemoteQuery/Connection/Primary", "/Configuration/Settings/Feedback/RemoteQuery/Connection/Secondary", true, true, false);
		}
	}

	internal class Block9203_V2 : Block920X
	{
		public Block9203_V2() : base(37379, 2, 2)
		{
				// V2 keeps only the two connection selectors, so its size is 2.
				AddSetting(new BlockElementUInt8(this, 0, "/Configuration/Settings/Feedback/RemoteQuery/Connection/Primary", 255, new byte[] { 0, 7, 255, 255 }));
				AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Feedback/RemoteQuery/Connection/Secondary", 255, new byte[] { 0, 7, 255, 255 }));
		}

		protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			// Same call as V1.
			BlockRelation.ConnectionReference(configuration, report, Classification.Warning, "/Configuration/Settings/Feedback/RemoteQuery/Connection/Primary", "/Configuration/Settings/Feedback/RemoteQuery/Connection/Secondary", true, true, false);
		}
	}

	internal class Block9203_V3 : Block920X
	{
		public Block9203_V3() : base(37379, 3, 1)
		{
				AddSetting(new BlockElementUInt8(this, 0, "/Configuration/Settings/Feedback/RemoteQuery/Connection/Primary", 255, new byte[] { 0, 7, 255, 255 }));
		}

		protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			// With only a primary selector left, the one-path overload is used with the same
			// flags.
			BlockRelation.ConnectionReference(configuration, report, Classification.Warning, "/Configuration/Settings/Feedback/RemoteQuery/Connection/Primary", true, true, false);
		}
	}
}
