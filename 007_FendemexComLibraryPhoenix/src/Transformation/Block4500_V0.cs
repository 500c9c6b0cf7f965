/*
 * Lays out version 0 of block 0x4500 as 25 bytes of radio tuning data. These are a one-byte value,
 * three six-byte binary entries at offsets 1, 7 and 13, two signed big-endian 16-bit adjustments
 * at 19 and 21, a signed byte at 23, and three clock flags in bits 0 to 2 of byte 24. The
 * constructor also records a frequency type capability of PLL.
 */
using System;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	using System;
	using Fendemex.ComLibrary.Phoenix.Data;
	using Fendemex.ComLibrary.Phoenix.Plausibility;
	using Fendemex.ComLibrary.Phoenix.Settings;
	using Fendemex.ComLibrary.Phoenix.Utilities;

	internal class Block4500_V0 : Block
	{
		public Block4500_V0()
			: base(blockType: 0x4500u, version: 0x0, size: 25)
		{
			AddSetting(new BlockElementUInt8(this, 0u, "/Configuration/Settings/Radio/Tuning/PwmCalibration", 100));
			// Each binary entry is six bytes long, so 1 + 6 = 7 and 7 + 6 = 13 give the next
			// offsets, and the third entry ends at byte 18.
			AddSetting(new BlockElementBinary(this, 1u, 6u, "/Configuration/Settings/Radio/Tuning/Lower/Pll", new byte[] { 0, 104, 19, 8, 224, 208 }));
			AddSetting(new BlockElementBinary(this, 7u, 6u, "/Configuration/Settings/Radio/Tuning/Middle/Pll", new byte[] { 0, 104, 19, 8, 228, 112 }));
			AddSetting(new BlockElementBinary(this, 13u, 6u, "/Configuration/Settings/Radio/Tuning/Upper/Pll", new byte[] { 0, 104, 19, 8, 232, 16 }));
			AddSetting(new BlockElementInt16(this, 19u, ByteOrder.BigEndian, "/Configuration/Settings/Radio/Tuning/FrequencyAdjustmentClkNormal", 246));
			AddSetting(new BlockElementInt16(this, 21u, ByteOrder.BigEndian, "/Configuration/Settings/Radio/Tuning/FrequencyAdjustmentClkTuned", 99));
			AddSetting(new BlockElementInt8(this, 23u, "/Configuration/Settings/Power/BatteryCompensation", 0));
			AddSetting(new BlockElementBitfield(this, 24u, 0u, 1u, "/Configuration/Settings/Radio/Tuning/Lower/ClockTuning/CPU", 0, 0, 1));
			AddSetting(new BlockElementBitfield(this, 24u, 1u, 1u, "/Configuration/Settings/Radio/Tuning/Middle/ClockTuning/CPU", 0, 0, 1));
			AddSetting(new BlockElementBitfield(this, 24u, 2u, 1u, "/Configuration/Settings/Radio/Tuning/Upper/ClockTuning/CPU", 0, 0, 1));
			AddCapability("/Configuration/Capabilities/Frequency/Type", "PLL");
		}
	}
}
