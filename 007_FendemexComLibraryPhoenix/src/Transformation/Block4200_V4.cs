/*
 * Maps version 4 of block 0x4200 to two bytes that hold only the big-endian message suppression
 * time, so size 2 exactly fits that one element.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	using Fendemex.ComLibrary.Phoenix.Data;
	using Fendemex.ComLibrary.Phoenix.Plausibility;
	using Fendemex.ComLibrary.Phoenix.Settings;
	using Fendemex.ComLibrary.Phoenix.Utilities;

	internal class Block4200_V4 : Block
	{
		public Block4200_V4()
			: base(blockType: 0x4200u, version: 0x04, size: 2)
		{
			AddSetting(new BlockElementUInt16(this, 0u, ByteOrder.BigEndian, "/Configuration/Settings/Radio/MessageSuppressionTime", 60));
		}
	}
}
