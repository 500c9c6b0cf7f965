/*
 * Maps a 10-byte record in the 0x0C00–0x0CFF range onto one analog channel set and checks its
 * relations to other settings. The constructor places Bundle at offset 0, Network at offset 2,
 * SequenceLength at offset 3 and six tone indices at offsets 4 to 9. Relation checks nothing
 * unless Bundle is active. When it is, Relation checks Network against the radio network sets and
 * requires a SequenceLength. It then calls CheckTones, which walks the tone indices in order and
 * stops at the first issue it reports.
 */
using System;

using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block0C00_0CFF_V2 : Block
    {
        /// <summary>
        /// The last base argument, 10, matches the bytes the elements below cover: two for Bundle,
        /// one each for Network and SequenceLength, and six tone bytes.
        /// </summary>
        public Block0C00_0CFF_V2() : base(0x0C00, 0x0CFF, 2, 10)
        {
            AddSetting(new BlockElementUInt16(this, 0, ByteOrder.BigEndian, "/Configuration/Settings/Analog/Channel/Set{0}/Bundle", 0xffff, new ushort[] { 0, 255, 0xffff, 0xffff }));
            AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Analog/Channel/Set{0}/Network", 255, new byte[] { 0, 63, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/Analog/Channel/Set{0}/SequenceLength", 255, new byte[] { 0, 6, 255, 255 }));
            for (int i = 0; i < 6; i++)
            {
                // The literal "{0}" keeps the set slot open for the record's index while {1} takes
                // the tone number, so i = 0..5 maps to offsets 4..9.
                AddSetting(new BlockElementUInt8(this, 4 + i, Path("/Configuration/Settings/Analog/Channel/Set{0}/Tone/Set{1}/Index", "{0}", i), 255, new byte[] { 0, 15, 255, 255 }));
            }
        }

        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // Field value checks
            int index = RelativeIndex(storageDefinition);
            // 0xffff is the same value given as Bundle's default above; when this call returns
            // false, none of the checks below run.
            if (BlockRelation.ReferenceActive(configuration, Path("/Configuration/Settings/Analog/Channel/Set{0}/Bundle", index), 0xffff))
            {
                BlockRelation.IndexedReference(configuration, report, Classification.Error, Path("/Configuration/Settings/Analog/Channel/Set{0}/Network", index), "/Configuration/Settings/Radio/Network/Set{0}/Frequency");

                if (BlockRelation.ReferenceActive(configuration, Path("/Configuration/Settings/Analog/Channel/Set{0}/SequenceLength", index), 255) == false)
                {
                    report.Add(new UnspecifiedIssue(Classification.Error, Path("/Configuration/Settings/Analog/Channel/Set{0}/SequenceLength", index)));
                }

                CheckTones(configuration, storageDefinition, report, index);
            }
        }

        public void CheckTones(Configuration configuration, StorageBlockDefinition storageDefinition, Report report, int index)
        {
            // A non-null result from GetByte is treated as a failed read, and a length of 0 also
            // ends the check with no issue reported.
            if (configuration.GetByte(Path("/Configuration/Settings/Analog/Channel/Set{0}/SequenceLength", index), out Byte sequenceLength) != null || sequenceLength == 0)
            {
                return;
            }

            // /Configuration/Settings/Analog/Channel/Set{0}/Tone/Set{1}/Index
            string path = Path("/Configuration/Settings/Analog/Channel/Set{0}/Tone/Set{1}/Index", index, 0);
            // Set 0 is checked on its own, and a 14 there is reported at once.
            if (configuration.GetByte(path, out Byte value) == null && value == 14)
            {
                report.Add(new NotSupportedIssue(Classification.Error, path, path, value));
                return;
            }

            bool seenDoubleTone = false;
            bool seenTone = false;
            // From Set 1 up to sequenceLength - 1, a 14 may not follow another 14 or any 255, and
            // after a 255 only 255 may follow. Example with length 4 and values 3, 14, 14: Set 1
            // sets seenDoubleTone, so Set 2 is reported.
            for (int i = 1; i < sequenceLength; i++)
            {
                path = Path("/Configuration/Settings/Analog/Channel/Set{0}/Tone/Set{1}/Index", index, i);
                if (configuration.GetByte(path, out value) != null)
                {
                    return;
                }

                if (value == 14)
                {
                    if (seenTone || seenDoubleTone)
                    {
                        report.Add(new NotSupportedIssue(Classification.Error, path, path, value));
                        return;
                    }
                    seenDoubleTone = true;
                }
                else if (value == 255)
                {
                    seenTone = true;
                    seenDoubleTone = false;
                }
                else
                {
                    if (seenTone)
                    {
                        report.Add(new NotSupportedIssue(Classification.Error, path, path, value));
                        return;
                    }
                    seenDoubleTone = false;
                }
            }
        }
    }
}
