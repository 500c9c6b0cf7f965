/*
 * Declares block type 0x4410 version 0 as one byte. Only bit 0 is used, for a FLEX time
 * synchronisation flag, and bits 1 to 7 are left unassigned.
 */
using System.Text;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	using Fendemex.ComLibrary.Phoenix.Data;
	using Fendemex.ComLibrary.Phoenix.Plausibility;
	using Fendemex.ComLibrary.Phoenix.Settings;
	using Fendemex.ComLibrary.Phoenix.Utilities;

	internal class Block4410_V0 : Block
	{
		public Block4410_V0()
			: base(blockType: 0x4410u, version: 0x0, size: 1)
		{
			AddSetting(new BlockElementBitfield(this, 0u, 0u, 1u, "/Configuration/Settings/Flex/Decoder/TimeSynchronisation/Enable", 0, 0, 1));
		}
	}
}
