/*
 * Declares block type 0x4451 version 0 as a single byte holding the radio network timeout. It uses
 * the same numbers, 5, 1 and 255, as Block4200_V2.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	using Fendemex.ComLibrary.Phoenix.Data;
	using Fendemex.ComLibrary.Phoenix.Plausibility;
	using Fendemex.ComLibrary.Phoenix.Settings;
	using Fendemex.ComLibrary.Phoenix.Utilities;

	internal class Block4451_V0 : Block
	{
		public Block4451_V0()
			: base(blockType: 0x4451u, version: 0x0, size: 1)
		{
			AddSetting(new BlockElementUInt8(this, 0u, "/Configuration/Settings/Radio/Network/Timeout", 5, 1, 255));
		}
	}
}
