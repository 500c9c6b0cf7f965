namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	/// <summary>
	/// Layout of block 0x4200 version 0, written from its siblings (the tree holds no description
	/// of it): the settings version 2 starts with, without the network timeout and the flag byte
	/// that later versions add, which are the four bytes version 3 keeps.
	/// </summary>
	internal class Block4200_V0 : Block
	{
		public Block4200_V0()
			: base(blockType: 0x4200u, version: 0x00, size: 4)
		{
			AddSetting(new BlockElementUInt8(this, 0u, "/Configuration/Settings/Radio/MaxErrorPerAddressCodeword", 0, 0, 1));
			AddSetting(new BlockElementUInt8(this, 1u, "/Configuration/Settings/Radio/MaxIncorrectCharacterPerMessage", 3));
			AddSetting(new BlockElementUInt16(this, 2u, ByteOrder.BigEndian, "/Configuration/Settings/Radio/MessageSuppressionTime", 60));
		}
	}
}
