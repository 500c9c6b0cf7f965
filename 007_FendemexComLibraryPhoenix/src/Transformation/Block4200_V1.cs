namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	/// <summary>
	/// Layout of block 0x4200 version 1, written from its siblings (the tree holds no description
	/// of it): version 0 with the network timeout at offset 2, the first five bytes of version 2
	/// without its flag byte.
	/// </summary>
	internal class Block4200_V1 : Block
	{
		public Block4200_V1()
			: base(blockType: 0x4200u, version: 0x01, size: 5)
		{
			AddSetting(new BlockElementUInt8(this, 0u, "/Configuration/Settings/Radio/MaxErrorPerAddressCodeword", 0, 0, 1));
			AddSetting(new BlockElementUInt8(this, 1u, "/Configuration/Settings/Radio/MaxIncorrectCharacterPerMessage", 3));
			AddSetting(new BlockElementUInt8(this, 2u, "/Configuration/Settings/Radio/Network/Timeout", 5, 1, 255));
			AddSetting(new BlockElementUInt16(this, 3u, ByteOrder.BigEndian, "/Configuration/Settings/Radio/MessageSuppressionTime", 60));
		}
	}
}
