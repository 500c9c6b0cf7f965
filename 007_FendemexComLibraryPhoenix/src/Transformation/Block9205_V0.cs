/*
 * Defines the single power state block layout: a low battery enable bit, a connection selector
 * limited to 0 to 7, and a payload selector defaulting to 255. Relation runs only when the low
 * battery flag is active. It then checks the host and number through a helper and the payload
 * directly against numbered sets, all as Warnings.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

	internal class Block9205_V0 : Block
	{
		/// <summary>
		/// Base arguments: 37381 (0x9205), version 0, and size 3 for offsets 0 to 2.
		/// </summary>
		public Block9205_V0() : base(37381, 0, 3)
		{
				AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Feedback/PowerState/Enable/LowBattery", 0));
				AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Feedback/PowerState/Connection/Selected", 0, 0, 7));
				AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Feedback/PowerState/Payload", 255, new byte[] { 0, 7, 255, 255 }));
		}

		protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			int? inactivePayload = 0xff;
			byte?[] undefinedPayload = new byte?[] { 0xff };
			// null because the connection selector's range of 0 to 7 excludes 255, while the
			// payload keeps 0xff, its default.
			int? inactiveConnection = null;
			string undefinedText = string.Empty;
			if (BlockRelation.ReferenceActive(configuration, "/Configuration/Settings/Feedback/PowerState/Enable/LowBattery"))
			{
				// The helper receives the host and number checks and is disposed before the
				// payload check reports directly.
				using (var helper = BlockRelation.AtLeast(report, 1, 2))
				{
					BlockRelation.IndexedReference(configuration, helper, Classification.Warning, "/Configuration/Settings/Feedback/PowerState/Connection/Selected", "/Configuration/Settings/Feedback/Connection/Set{0}/GPRS/Host", inactiveConnection, undefinedText);
					BlockRelation.IndexedReference(configuration, helper, Classification.Warning, "/Configuration/Settings/Feedback/PowerState/Connection/Selected", "/Configuration/Settings/Feedback/Connection/Set{0}/SMS/Number", inactiveConnection, undefinedText);
				}
				BlockRelation.IndexedReference(configuration, report, Classification.Warning, "/Configuration/Settings/Feedback/PowerState/Payload", "/Configuration/Settings/Feedback/Payload/Set{0}/Data", inactivePayload, undefinedPayload);
			}
		}
	}
}
