/*
 * Shrinks block 0x4400 version 7 to four bytes. Modulation becomes a whole byte at position 0,
 * behaviour sits at position 1, and the big-endian timeout fills positions 2 and 3, with no band
 * or switch range elements. Relation is the same as in Block4400_V6.
 */
using System.Text;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	using Fendemex.ComLibrary.Phoenix.Data;
	using Fendemex.ComLibrary.Phoenix.Plausibility;
	using Fendemex.ComLibrary.Phoenix.Settings;
	using Fendemex.ComLibrary.Phoenix.Utilities;

	internal class Block4400_V7 : Block
	{
		public Block4400_V7()
			: base(blockType: 0x4400u, version: 0x07, size: 4)
		{
			// This value is read as a full byte here rather than as a single bit inside byte 0.
			AddSetting(new BlockElementUInt8(this, 0u, "/Configuration/Settings/Pocsag/Decoder/Modulation", 0, 0, 1));
			AddSetting(new BlockElementUInt8(this, 1u, "/Configuration/Settings/Pocsag/Decoder/MultiChannel/Behaviour", 1, 0, 5));
			AddSetting(new BlockElementUInt16(this, 2u, ByteOrder.BigEndian, "/Configuration/Settings/Pocsag/Decoder/MultiChannel/NetworkLockTimeout", 30, 10, 1799));
		}

		protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
		{
			BlockRelation.RssiReference(configuration, report, Classification.Warning, "/Configuration/Settings/Pocsag/Decoder/MultiChannel/Behaviour", 0, 2, 4, 5);
		}
	}
}
