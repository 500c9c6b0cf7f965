/*
 * Defines version 1 of block 0x4500 with the same 25-byte layout as Block4500_V0, plus three extra
 * flags in bits 3 to 5 of byte 24. This means six of that byte's eight bits are used. Like
 * Block4500_V0, it adds the PLL frequency type capability after the settings.
 */
using System;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	using System;
	using Fendemex.ComLibrary.Phoenix.Data;
	using Fendemex.ComLibrary.Phoenix.Plausibility;
	using Fendemex.ComLibrary.Phoenix.Settings;
	using Fendemex.ComLibrary.Phoenix.Utilities;

	internal class Block4500_V1 : Block
	{
		public Block4500_V1()
			: base(blockType: 0x4500u, version: 0x01, size: 25)
		{
			AddSetting(new BlockElementUInt8(this, 0u, "/Configuration/Settings/Radio/Tuning/PwmCalibration", 100));
			AddSetting(new BlockElementBinary(this, 1u, 6u, "/Configuration/Settings/Radio/Tuning/Lower/Pll", new byte[] { 0, 104, 19, 8, 224, 208 }));
			AddSetting(new BlockElementBinary(this, 7u, 6u, "/Configuration/Settings/Radio/Tuning/Middle/Pll", new byte[] { 0, 104, 19, 8, 228, 112 }));
			AddSetting(new BlockElementBinary(this, 13u, 6u, "/Configuration/Settings/Radio/Tuning/Upper/Pll", new byte[] { 0, 104, 19, 8, 232, 16 }));
			// This value is signed, big-endian and spans bytes 19 and 20, so 246 is stored as byte
			// 19 = 0 and byte 20 = 246.
			AddSetting(new BlockElementInt16(this, 19u, ByteOrder.BigEndian, "/Configuration/Settings/Radio/Tuning/FrequencyAdjustmentClkNormal", 246));
			AddSetting(new BlockElementInt16(this, 21u, ByteOrder.BigEndian, "/Configuration/Settings/Radio/Tuning/FrequencyAdjustmentClkTuned", 99));
			AddSetting(new BlockElementInt8(this, 23u, "/Configuration/Settings/Power/BatteryCompensation", 0));
			AddSetting(new BlockElementBitfield(this, 24u, 0u, 1u, "/Configuration/Settings/Radio/Tuning/Lower/ClockTuning/CPU", 0, 0, 1));
			AddSetting(new BlockElementBitfield(this, 24u, 1u, 1u, "/Configuration/Settings/Radio/Tuning/Middle/ClockTuning/CPU", 0, 0, 1));
			AddSetting(new BlockElementBitfield(this, 24u, 2u, 1u, "/Configuration/Settings/Radio/Tuning/Upper/ClockTuning/CPU", 0, 0, 1));
			// The TTS flags follow the three CPU flags in the same byte, one bit per tuning range,
			// in the order lower, middle, upper.
			AddSetting(new BlockElementBitfield(this, 24u, 3u, 1u, "/Configuration/Settings/Radio/Tuning/Lower/ClockTuning/TTS", 0, 0, 1));
			AddSetting(new BlockElementBitfield(this, 24u, 4u, 1u, "/Configuration/Settings/Radio/Tuning/Middle/ClockTuning/TTS", 0, 0, 1));
			AddSetting(new BlockElementBitfield(this, 24u, 5u, 1u, "/Configuration/Settings/Radio/Tuning/Upper/ClockTuning/TTS", 0, 0, 1));
			// This is registered after every setting, as in Block4500_V0.
			AddCapability("/Configuration/Capabilities/Frequency/Type", "PLL");
		}
	}
}
