/*
 * Maps versions 8 and 9 of the network set blocks 0x4800 to 0x483F to a per-set name and
 * big-endian frequency. Version 8 also carries a calling scheme limited to 0 to 7. Neither defines
 * cross-setting checks, and the two declare different scanner type capabilities.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	class Block4800_483F_V8 : Block
	{
		public Block4800_483F_V8()
			: base(0x4800, 0x483F, 8, 21)
		{
			AddSetting(new BlockElementString(this, 0, 16, "/Configuration/Settings/Radio/Network/Set{0}/Name", string.Empty));
			AddSetting(new BlockElementUInt32(this, 16, ByteOrder.BigEndian, "/Configuration/Settings/Radio/Network/Set{0}/Frequency", 0));
			// The calling scheme byte at offset 20 is what makes version 8 one byte longer than
			// version 9.
			AddSetting(new BlockElementUInt8(this, 20, "/Configuration/Settings/Radio/Network/Set{0}/CallingScheme", 0, 0, 7));
			AddCapability("/Configuration/Capabilities/Radio/Network/ScannerType", ScannerType.Scan48048252);
		}
	}

	class Block4800_483F_V9 : Block
	{
		public Block4800_483F_V9()
			: base(0x4800, 0x483F, 9, 20)
		{
			AddSetting(new BlockElementString(this, 0, 16, "/Configuration/Settings/Radio/Network/Set{0}/Name", string.Empty));
			AddSetting(new BlockElementUInt32(this, 16, ByteOrder.BigEndian, "/Configuration/Settings/Radio/Network/Set{0}/Frequency", 0));
			AddCapability("/Configuration/Capabilities/Radio/Network/ScannerType", ScannerType.Scan48048244);
		}
	}
}
