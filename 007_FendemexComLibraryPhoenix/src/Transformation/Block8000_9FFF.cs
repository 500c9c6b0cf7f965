/*
 * Maps successive versions of the GSM, BLE and GPS settings records onto configuration paths. Each
 * class only registers elements in its constructor and adds no cross-field check, so a stored
 * record means whatever its version's offsets say. The same path can sit at different offsets
 * between versions: the shutdown timeout moves from 1 to 83 to 151, and the GPS startup delay from
 * 5 to 7. Later versions also drop some fields altogether.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Version 0 is three bytes: a one-bit enable flag in byte 0, then a big-endian 16-bit shutdown
    /// timeout in bytes 1–2.
    /// </summary>
    internal class Block8000_V0 : Block
    {
        public Block8000_V0()
            : base(0x8000, 0, 3)
        {
            AddSetting(new BlockElementBitfield(this, 0, 0, 1,  "/Configuration/Settings/GSM/Enable", 1));
            AddSetting(new BlockElementUInt16  (this, 1, ByteOrder.BigEndian, "/Configuration/Settings/GSM/ShutdownTimeout", 60));
        }
    }

    /// <summary>
    /// Version 1 puts three strings between the flag byte and the timeout (50 bytes at 1, 16 at 51,
    /// 16 at 67), pushing the timeout to 83–84 for 85 bytes in total.
    /// </summary>
    internal class Block8000_V1 : Block
    {
        public Block8000_V1()
            : base(0x8000, 1, 85)
        {
            AddSetting(new BlockElementBitfield(this,   0,  0, 1,  "/Configuration/Settings/GSM/Enable", 1));
            AddSetting(new BlockElementString  (this,   1, 50, "/Configuration/Settings/GSM/GPRS/APN"));
            AddSetting(new BlockElementString  (this,  51, 16, "/Configuration/Settings/GSM/GPRS/User"));
            AddSetting(new BlockElementString  (this,  67, 16, "/Configuration/Settings/GSM/GPRS/Password"));
            AddSetting(new BlockElementUInt16  (this,  83, ByteOrder.BigEndian, "/Configuration/Settings/GSM/ShutdownTimeout", 60));
        }
    }

    /// <summary>
    /// Version 2 widens the user and password strings to 50 bytes each, so they start at 51 and 101
    /// and the timeout moves to 151–152, giving 153 bytes.
    /// </summary>
    internal class Block8000_V2 : Block
    {
        public Block8000_V2()
            : base(0x8000, 2, 153)
        {
            AddSetting(new BlockElementBitfield(this,   0, 0, 1,  "/Configuration/Settings/GSM/Enable", 1));
            AddSetting(new BlockElementString  (this,   1, 50, "/Configuration/Settings/GSM/GPRS/APN"));
            AddSetting(new BlockElementString  (this,  51, 50, "/Configuration/Settings/GSM/GPRS/User"));
            AddSetting(new BlockElementString  (this, 101, 50, "/Configuration/Settings/GSM/GPRS/Password"));
            AddSetting(new BlockElementUInt16  (this, 151, ByteOrder.BigEndian, "/Configuration/Settings/GSM/ShutdownTimeout", 60));
        }
    }

    /// <summary>
    /// Version 3 keeps version 2's element layout unchanged but declares 155 bytes, so the last two
    /// bytes belong to no setting.
    /// </summary>
    internal class Block8000_V3 : Block
    {
        public Block8000_V3()
            : base(0x8000, 3, 155)
        {
            AddSetting(new BlockElementBitfield(this,   0, 0, 1,  "/Configuration/Settings/GSM/Enable", 1));
            AddSetting(new BlockElementString  (this,   1, 50, "/Configuration/Settings/GSM/GPRS/APN"));
            AddSetting(new BlockElementString  (this,  51, 50, "/Configuration/Settings/GSM/GPRS/User"));
            AddSetting(new BlockElementString  (this, 101, 50, "/Configuration/Settings/GSM/GPRS/Password"));
            AddSetting(new BlockElementUInt16  (this, 151, ByteOrder.BigEndian, "/Configuration/Settings/GSM/ShutdownTimeout", 60));
         }
    }

    /// <summary>
    /// Version 4 returns to 153 bytes and adds a second flag in byte 0, registered with third
    /// argument 1 next to the enable flag's 0.
    /// </summary>
    internal class Block8000_V4 : Block
    {
        public Block8000_V4()
            : base(0x8000, 4, 153)
        {
            AddSetting(new BlockElementBitfield(this,   0, 0, 1,  "/Configuration/Settings/GSM/Enable", 1));
            AddSetting(new BlockElementBitfield(this,   0, 1, 1,  "/Configuration/Settings/GSM/TimeSynchronisation/Enable", 1));
            AddSetting(new BlockElementString  (this,   1, 50, "/Configuration/Settings/GSM/GPRS/APN"));
            AddSetting(new BlockElementString  (this,  51, 50, "/Configuration/Settings/GSM/GPRS/User"));
            AddSetting(new BlockElementString  (this, 101, 50, "/Configuration/Settings/GSM/GPRS/Password"));
            AddSetting(new BlockElementUInt16  (this, 151, ByteOrder.BigEndian, "/Configuration/Settings/GSM/ShutdownTimeout", 60));
        }
    }

    /// <summary>
    /// Version 5 drops the shutdown timeout, so the record ends with the password at offset 150 and
    /// is 151 bytes long.
    /// </summary>
    internal class Block8000_V5 : Block
    {
        public Block8000_V5()
            : base(0x8000, 5, 151)
        {
            AddSetting(new BlockElementBitfield(this,   0, 0, 1,  "/Configuration/Settings/GSM/Enable", 1));
            AddSetting(new BlockElementBitfield(this,   0, 1, 1,  "/Configuration/Settings/GSM/TimeSynchronisation/Enable", 1));
            AddSetting(new BlockElementString  (this,   1, 50, "/Configuration/Settings/GSM/GPRS/APN"));
            AddSetting(new BlockElementString  (this,  51, 50, "/Configuration/Settings/GSM/GPRS/User"));
            AddSetting(new BlockElementString  (this, 101, 50, "/Configuration/Settings/GSM/GPRS/Password"));
        }
    }

    /// <summary>
    /// Version 6 keeps version 5's size but drops the GSM enable flag, leaving only the
    /// time-synchronisation flag in byte 0.
    /// </summary>
    internal class Block8000_V6 : Block
    {
        public Block8000_V6()
            : base(0x8000, 6, 151)
        {
            AddSetting(new BlockElementBitfield(this,   0, 1, 1,  "/Configuration/Settings/GSM/TimeSynchronisation/Enable", 1));
            AddSetting(new BlockElementString  (this,   1, 50, "/Configuration/Settings/GSM/GPRS/APN"));
            AddSetting(new BlockElementString  (this,  51, 50, "/Configuration/Settings/GSM/GPRS/User"));
            AddSetting(new BlockElementString  (this, 101, 50, "/Configuration/Settings/GSM/GPRS/Password"));
        }
    }

    internal class Block8080_V0 : Block
    {
        public Block8080_V0()
            : base(0x8080, 0, 8)
        {
            // Unlike the other string elements in this file, the PIN is given an explicit "" as
            // its final argument.
            AddSetting(new BlockElementString  (this,   0,  8, "/Configuration/Settings/GSM/Pin", ""));
        }
    }

    internal class Block8100_V0 : Block
    {
        public Block8100_V0()
            : base(0x8100, 0, 4)
        {
            // Version 0 is four bytes: the enable flag in byte 0 and a 3-byte binary separator in
            // bytes 1–3, whose final argument is cast to byte.
            AddSetting(new BlockElementBitfield(this, 0, 0, 1,                   "/Configuration/Settings/BLE/Enable", 1));
            AddSetting(new BlockElementBinary  (this, 1, 3,                      "/Configuration/Settings/BLE/MessageReception/PocsagPlusSeparator", (byte)0x00)); // BYTE ARRAY
        }
    }

    internal class Block8100_V1 : Block
    {
        public Block8100_V1()
            : base(0x8100, 1, 1)
        {
            // Version 1 shrinks the record to the single flag byte, with no separator.
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/BLE/Enable", 1));
        }
    }

    internal class Block8100_V2 : Block
    {
        public Block8100_V2()
            : base(0x8100, 2, 2)
        {
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/BLE/Enable", 1));
            // Version 2 adds a duty-cycle byte after the flag byte, registered with the numbers
            // 50, 1 and 100.
            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/BLE/Scanner/DutyCycle", 50,1,100));
        }
    }

    internal class Block8102_V0 : Block
    {
        /// <summary>
        /// Holds four 4-byte groups, Sync at 0–3, Lower at 4–7, Middle at 8–11 and Upper at 12–15,
        /// for 16 bytes. Each group is an index byte, a big-endian 16-bit tuning value and a
        /// damping byte. Only the index's first number differs between groups: 19 for Sync and
        /// Middle, 0 for Lower and 39 for Upper. The tuning and damping elements carry the same
        /// numbers in all four.
        /// </summary>
        public Block8102_V0()
            : base(0x8102, 0, 16)
        {
            AddSetting(new BlockElementUInt8(this,      0,                       "/Configuration/Settings/BLE/Test/Frequency/Sync/Index",  19, 0, 39));
            AddSetting(new BlockElementUInt16(this,     1, ByteOrder.BigEndian,  "/Configuration/Settings/BLE/Test/Frequency/Sync/Tuning", 2407, 0, 4095));
            AddSetting(new BlockElementUInt8(this,      3,                       "/Configuration/Settings/BLE/Test/Frequency/Sync/Damping", 0x00, 0, 63));

            AddSetting(new BlockElementUInt8(this,      4,                       "/Configuration/Settings/BLE/Test/Frequency/Lower/Index", 0x00, 0, 39));
            AddSetting(new BlockElementUInt16(this,     5, ByteOrder.BigEndian,  "/Configuration/Settings/BLE/Test/Frequency/Lower/Tuning", 2407, 0, 4095));
            AddSetting(new BlockElementUInt8(this,      7,                       "/Configuration/Settings/BLE/Test/Frequency/Lower/Damping", 0x00, 0, 63));

            AddSetting(new BlockElementUInt8(this,      8,                       "/Configuration/Settings/BLE/Test/Frequency/Middle/Index",  19, 0, 39));
            AddSetting(new BlockElementUInt16(this,     9, ByteOrder.BigEndian,  "/Configuration/Settings/BLE/Test/Frequency/Middle/Tuning", 2407, 0, 4095));
            AddSetting(new BlockElementUInt8(this,     11,                       "/Configuration/Settings/BLE/Test/Frequency/Middle/Damping", 0x00, 0, 63));

            AddSetting(new BlockElementUInt8(this,     12,                       "/Configuration/Settings/BLE/Test/Frequency/Upper/Index", 39, 0, 39));
            AddSetting(new BlockElementUInt16(this,    13, ByteOrder.BigEndian,  "/Configuration/Settings/BLE/Test/Frequency/Upper/Tuning", 2407, 0, 4095));
            AddSetting(new BlockElementUInt8(this,     15,                       "/Configuration/Settings/BLE/Test/Frequency/Upper/Damping", 0x00, 0, 63));
        }
    }

    /// <summary>
    /// Version 0 layout, 8 bytes: two flags in byte 0, a big-endian 16-bit wakeup interval at 1–2
    /// and maximal search time at 3–4, the startup delay at 5, and a big-endian 16-bit accuracy at
    /// 6–7.
    /// </summary>
    internal class Block8200_V0 : Block
    {
        public Block8200_V0()
            : base(0x8200, 0, 8)
        {
            AddSetting(new BlockElementBitfield(this,   0,  0, 1,  "/Configuration/Settings/GPS/Positioning/Enable", 1));
            AddSetting(new BlockElementBitfield(this,   0,  1, 1,  "/Configuration/Settings/GPS/TimeSynchronisation/Enable", 1));
            AddSetting(new BlockElementUInt16(this,     1, ByteOrder.BigEndian, "/Configuration/Settings/GPS/Positioning/WakeupInterval", 60));
            AddSetting(new BlockElementUInt16  (this,   3, ByteOrder.BigEndian,  "/Configuration/Settings/GPS/Positioning/MaximalSearchTime", 220));
            AddSetting(new BlockElementUInt8  (this,    5,  "/Configuration/Settings/GPS/StartupDelay", 2));
            AddSetting(new BlockElementUInt16  (this,   6, ByteOrder.BigEndian,  "/Configuration/Settings/GPS/Positioning/Accuracy", 15));
        }
    }

    /// <summary>
    /// Version 1 keeps the size at 8 bytes but drops the accuracy word. The minimal fix duration
    /// and in-house search timeout take single bytes at 5 and 6, and the startup delay moves from
    /// offset 5 to 7.
    /// </summary>
    internal class Block8200_V1 : Block
    {
        public Block8200_V1()
            : base(0x8200, 1, 8)
        {
            AddSetting(new BlockElementBitfield(this,   0,  0, 1,  "/Configuration/Settings/GPS/Positioning/Enable", 1));
            AddSetting(new BlockElementBitfield(this,   0,  1, 1,  "/Configuration/Settings/GPS/TimeSynchronisation/Enable", 1));
            AddSetting(new BlockElementUInt16(this,     1, ByteOrder.BigEndian, "/Configuration/Settings/GPS/Positioning/WakeupInterval", 60));
            AddSetting(new BlockElementUInt16(this,     3, ByteOrder.BigEndian, "/Configuration/Settings/GPS/Positioning/MaximalSearchTime", 220));
            AddSetting(new BlockElementUInt8(this,      5, "/Configuration/Settings/GPS/Positioning/MinimalFixDuration", 11));
            AddSetting(new BlockElementUInt8(this,      6, "/Configuration/Settings/GPS/Positioning/InhouseSearchTimeout", 44));
            AddSetting(new BlockElementUInt8(this,      7, "/Configuration/Settings/GPS/StartupDelay", 2));

        }
    }
}
