/*
 * Describes three storage layouts of block 7168, each holding a Text and an Activation setting for
 * each of eight turbo channels, and checks how those settings relate to the rest of the
 * Configuration. Each constructor registers the sixteen elements in Text/Activation pairs: version
 * 0 uses one byte per setting, and versions 1 and 2 use two big-endian bytes under the Turbo.v2
 * subtree. The Relation override first checks each channel on its own, then compares the
 * Activation values of all channels to find duplicates. Every finding is added to the Report as a
 * warning. Versions 0 and 1 turn a channel value into a RIC subaddress Type path, and version 2
 * turns it into a Bundle set type path. All checks read the Configuration only through GetUInt and
 * Exists, and treat a null result from GetUInt as a successful read.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Block implementation with version order combination 7168_V0
    /// </summary>
    internal class Block1C00_V0 : Block
    {
        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Block1C00_V0"/> class.
        /// </summary>
        public Block1C00_V0() : base(7168, 0, 16)
        {
            // Settings alternate Text then Activation for channels 0 to 7, one byte each, so
            // channel n's Text is at offset 2n and its Activation at 2n+1, filling the 16 bytes.
            // Every element gets the same 0xff, 0, 127, 0xff, 0xff arguments.
            AddSetting(new BlockElementUInt8(this, 0, string.Format("/Configuration/Settings/Pocsag/Turbo/Channel/Set{0}/Text", 0), 0xff, 0, 127, 0xff, 0xff));
            AddSetting(new BlockElementUInt8(this, 1, string.Format("/Configuration/Settings/Pocsag/Turbo/Channel/Set{0}/Activation", 0), 0xff, 0, 127, 0xff, 0xff));
            AddSetting(new BlockElementUInt8(this, 2, string.Format("/Configuration/Settings/Pocsag/Turbo/Channel/Set{0}/Text", 1), 0xff, 0, 127, 0xff, 0xff));
            AddSetting(new BlockElementUInt8(this, 3, string.Format("/Configuration/Settings/Pocsag/Turbo/Channel/Set{0}/Activation", 1), 0xff, 0, 127, 0xff, 0xff));
            AddSetting(new BlockElementUInt8(this, 4, string.Format("/Configuration/Settings/Pocsag/Turbo/Channel/Set{0}/Text", 2), 0xff, 0, 127, 0xff, 0xff));
            AddSetting(new BlockElementUInt8(this, 5, string.Format("/Configuration/Settings/Pocsag/Turbo/Channel/Set{0}/Activation", 2), 0xff, 0, 127, 0xff, 0xff));
            AddSetting(new BlockElementUInt8(this, 6, string.Format("/Configuration/Settings/Pocsag/Turbo/Channel/Set{0}/Text", 3), 0xff, 0, 127, 0xff, 0xff));
            AddSetting(new BlockElementUInt8(this, 7, string.Format("/Configuration/Settings/Pocsag/Turbo/Channel/Set{0}/Activation", 3), 0xff, 0, 127, 0xff, 0xff));
            AddSetting(new BlockElementUInt8(this, 8, string.Format("/Configuration/Settings/Pocsag/Turbo/Channel/Set{0}/Text", 4), 0xff, 0, 127, 0xff, 0xff));
            AddSetting(new BlockElementUInt8(this, 9, string.Format("/Configuration/Settings/Pocsag/Turbo/Channel/Set{0}/Activation", 4), 0xff, 0, 127, 0xff, 0xff));
            AddSetting(new BlockElementUInt8(this, 10, string.Format("/Configuration/Settings/Pocsag/Turbo/Channel/Set{0}/Text", 5), 0xff, 0, 127, 0xff, 0xff));
            AddSetting(new BlockElementUInt8(this, 11, string.Format("/Configuration/Settings/Pocsag/Turbo/Channel/Set{0}/Activation", 5), 0xff, 0, 127, 0xff, 0xff));
            AddSetting(new BlockElementUInt8(this, 12, string.Format("/Configuration/Settings/Pocsag/Turbo/Channel/Set{0}/Text", 6), 0xff, 0, 127, 0xff, 0xff));
            AddSetting(new BlockElementUInt8(this, 13, string.Format("/Configuration/Settings/Pocsag/Turbo/Channel/Set{0}/Activation", 6), 0xff, 0, 127, 0xff, 0xff));
            AddSetting(new BlockElementUInt8(this, 14, string.Format("/Configuration/Settings/Pocsag/Turbo/Channel/Set{0}/Text", 7), 0xff, 0, 127, 0xff, 0xff));
            AddSetting(new BlockElementUInt8(this, 15, string.Format("/Configuration/Settings/Pocsag/Turbo/Channel/Set{0}/Activation", 7), 0xff, 0, 127, 0xff, 0xff));
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Specific method to aggregate special relations between the block and all block elements of the block
        /// </summary>
        /// <param name="configuration">Configuration.</param>
        /// <param name="storageDefinition">StorageDefinition.</param>
        /// <param name="report">Report.</param>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // Each of the eight channels is checked on its own first. The duplicate check needs
            // all channels at once, so it runs once after this loop, and a channel can get both
            // its own warnings and a duplicate warning.
            for (int i = 0; i < 8; i++)
            {
                // These paths use the same format strings the constructor registers, so the checks
                // read exactly the values this block stores.
                string activationOrigin = string.Format("/Configuration/Settings/Pocsag/Turbo/Channel/Set{0}/Activation", i);
                string textOrigin = string.Format("/Configuration/Settings/Pocsag/Turbo/Channel/Set{0}/Text", i);

                // This resolves to the private static overload by its four-argument parameter
                // list, not to this override, so there is no recursion.
                Relation(configuration, report, activationOrigin, textOrigin);
            }
            // Runs after the loop because duplicates can only be found by comparing channels with
            // each other.
            CheckOnExistingActivation(configuration, report);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Checks the relation between the activation and text setting of one turbo channel
        /// </summary>
        /// <param name="configuration">Configuration.</param>
        /// <param name="report">Report.</param>
        /// <param name="activationOrigin">Activation path.</param>
        /// <param name="textOrigin">Text path.</param>
        private static void Relation(Configuration configuration, Report report, string activationOrigin, string textOrigin)
        {
            // Both settings are turned into the RIC subaddress Type path they point to. Null means
            // the value could not be read or equals 255, and the two cases are not told apart.
            string pathActivation = GetTurboPath(configuration, activationOrigin, 255);
            string subPathText = GetTurboPath(configuration, textOrigin, 255);

            // A channel with exactly one of its two settings resolvable is flagged on the missing
            // one, reporting 255 against the 0 to 127 range. Because of the else-if, at most one
            // of these two warnings is added per channel, and none when both or neither resolve.
            if (pathActivation == null && subPathText != null)
            {
                report.Add(new OutOfRangeIssue(Classification.Warning, activationOrigin, new byte[] { 0, 127 }, 255));
            }
            else if (subPathText == null && pathActivation != null)
            {
                report.Add(new OutOfRangeIssue(Classification.Warning, textOrigin, new byte[] { 0, 127 }, 255));
            }

            // CheckTurboType returns true for a null path, so an unset or unreadable Activation
            // never triggers this warning. Otherwise the referenced subaddress Type must read
            // successfully as 0x0c.
            if (!CheckTurboType(configuration, pathActivation, 0x0c))
            {
                report.Add(new InvalidRelation(Classification.Warning, activationOrigin, pathActivation));
            }

            // The Text target passes with either 0x0b or 0x1b and fails if its Type is unreadable
            // or has any other value. Example: Text value 6 resolves to RIC Set1 SubaddressC,
            // since 6 / 4 = 1 and 6 % 4 = 2; if that Type is 0x0c, this warning is added.
            if (!CheckTurboType(configuration, subPathText, 0x0b) && !CheckTurboType(configuration, subPathText, 0x1b))
            {
                report.Add(new InvalidRelation(Classification.Warning, textOrigin, subPathText));
            }
        }

        /// <summary>
        /// Gets the path of the subaddress type referenced by a turbo channel setting
        /// </summary>
        /// <param name="configuration">Configuration.</param>
        /// <param name="path">Path.</param>
        /// <param name="deactivated">Value marking a deactivated channel.</param>
        /// <returns>Method result.</returns>
        private static string GetTurboPath(Configuration configuration, string path, int deactivated)
        {
            uint turboIndex;
            // A read issue and the deactivation value both lead to null, so callers see an
            // unreadable setting and a deactivated channel the same way.
            if (configuration.GetUInt(path, out turboIndex) == null && turboIndex != deactivated)
            {
                // Each RIC set is treated as holding four subaddresses: integer division picks the
                // set and the remainder picks the letter. Example: 13 gives Set3 and 13 % 4 = 1,
                // so the path is /Configuration/Settings/Pocsag/RIC/Set3/SubaddressB/Type.
                uint ricSet = turboIndex / 4;
                // 65 is the character code of 'A', so remainders 0 to 3 map to 'A' to 'D'.
                char bundlePart = Convert.ToChar(65 + (turboIndex % 4));
                return string.Format(
                    "/Configuration/Settings/Pocsag/RIC/Set{0}/Subaddress{1}/Type",
                    ricSet,
                    bundlePart);
            }

            return null;
        }

        /// <summary>
        /// Checks whether the type at the given path has the expected value
        /// </summary>
        /// <param name="configuration">Configuration.</param>
        /// <param name="path">Path.</param>
        /// <param name="expected">Expected.</param>
        /// <returns>Method result.</returns>
        private static bool CheckTurboType(Configuration configuration, string path, uint expected)
        {
            uint turboType;
            // Short-circuit evaluation accepts a null path without reading. Otherwise the read
            // must succeed and the value must match exactly, so a missing Type counts as a
            // mismatch.
            return path == null || (configuration.GetUInt(path, out turboType) == null && turboType == expected);
        }

        /// <summary>
        /// Check on existing/double Activation.
        /// </summary>
        /// <param name="configuration">Configuration.</param>
        /// <param name="report">Report.</param>
        private static void CheckOnExistingActivation(Configuration configuration, Report report)
        {
            uint currentActivationValue;
            uint nextActivationValue;
            Issue issue;
            // busyFlag[n] records whether channel n already got a duplicate warning, so a channel
            // that shares its value with several others is reported only once.
            bool[] busyFlag = new bool[8];

            // The outer index stops at 6 because each channel is compared only with
            // higher-numbered ones, which covers each of the 28 unordered pairs of eight channels
            // exactly once.
            for (int i = 0; i < 7; i++)
            {
                string currentActivation = Block.Path("/Configuration/Settings/Pocsag/Turbo/Channel/Set{0}/Activation", i);
                // If the current channel's Activation cannot be read, all of its pairs with later
                // channels are skipped.
                if (configuration.GetUInt(Block.Path("/Configuration/Settings/Pocsag/Turbo/Channel/Set{0}/Activation", i), out currentActivationValue) == null)
                {
                    for (int nextIndex = i + 1; nextIndex < 8; nextIndex++)
                    {
                        string nextActivation = Block.Path("/Configuration/Settings/Pocsag/Turbo/Channel/Set{0}/Activation", nextIndex);
                        issue = configuration.GetUInt(Block.Path("/Configuration/Settings/Pocsag/Turbo/Channel/Set{0}/Activation", nextIndex), out nextActivationValue);
                        // 255 marks a deactivated channel, so several deactivated channels never
                        // count as duplicates. The next channel's read must also succeed before
                        // the values are compared.
                        if (currentActivationValue != 255 && currentActivationValue == nextActivationValue && issue == null)
                        {

                            // Both values are equal here, so both calls build the same RIC path,
                            // and each channel's warning names it as the related setting.
                            string orgTurboPath = GetTurboPath(configuration, nextActivation, 255);
                            string duplicateTurboPath = GetTurboPath(configuration, currentActivation, 255);
                            // AddIssueOnce always returns true, so the first duplicate marks the
                            // channel and later pairs add no further warning for it. Example:
                            // channels 1, 4 and 6 all with Activation 9 give warnings for 1 and 4
                            // from pair (1,4), for 6 from pair (1,6), and none from pair (4,6).
                            busyFlag[i] = AddIssueOnce(busyFlag[i], currentActivation, orgTurboPath, report);
                            busyFlag[nextIndex] = AddIssueOnce(busyFlag[nextIndex], nextActivation, duplicateTurboPath, report);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an undefined relation issue unless one was already added.
        /// </summary>
        /// <param name="flag">Whether an issue was already added.</param>
        /// <param name="orgPath">Origin path.</param>
        /// <param name="subPath">Related path.</param>
        /// <param name="report">Report.</param>
        private static bool AddIssueOnce(bool flag, string orgPath, string subPath, Report report)
        {
            // Only the first call for a channel reports. The caller keeps the flag by storing the
            // return value back into its array.
            if (!flag)
            {
                Issue issue = new UndefinedRelation(Classification.Warning, orgPath, subPath);
                report.Add(issue);
            }
            // Returns true whether or not an issue was added, which keeps the flag set after the
            // first call.
            return true;
        }
        #endregion
    }


    /// <summary>
    /// Block implementation with version order combination 7168_V1
    /// </summary>
    internal class Block1C00_V1 : Block
    {
        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Block1C00_V1"/> class.
        /// </summary>
        public Block1C00_V1() : base(7168, 1, 32)
        {
            // Same channel layout as version 0, but each setting is a big-endian 16-bit value.
            // Channel n's Text sits at offset 4n and its Activation at 4n+2, filling the 32 bytes,
            // and the paths use the Turbo.v2 subtree.
            AddSetting(new BlockElementUInt16(this, 0, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Text", 0), 0xffff, 0, 127, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 2, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Activation", 0), 0xffff, 0, 127, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 4, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Text", 1), 0xffff, 0, 127, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 6, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Activation", 1), 0xffff, 0, 127, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 8, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Text", 2), 0xffff, 0, 127, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 10, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Activation", 2), 0xffff, 0, 127, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 12, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Text", 3), 0xffff, 0, 127, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 14, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Activation", 3), 0xffff, 0, 127, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 16, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Text", 4), 0xffff, 0, 127, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 18, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Activation", 4), 0xffff, 0, 127, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 20, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Text", 5), 0xffff, 0, 127, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 22, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Activation", 5), 0xffff, 0, 127, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 24, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Text", 6), 0xffff, 0, 127, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 26, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Activation", 6), 0xffff, 0, 127, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 28, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Text", 7), 0xffff, 0, 127, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 30, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Activation", 7), 0xffff, 0, 127, 0xffff, 0xffff));
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Specific method to aggregate special relations between the block and all block elements of the block
        /// </summary>
        /// <param name="configuration">Configuration.</param>
        /// <param name="storageDefinition">StorageDefinition.</param>
        /// <param name="report">Report.</param>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // Same flow as version 0 over the Turbo.v2 paths: per-channel checks first, then the
            // duplicate check across all channels.
            for (int i = 0; i < 8; i++)
            {
                string activationOrigin = string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Activation", i);
                string textOrigin = string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Text", i);
                Relation(configuration, report, activationOrigin, textOrigin);
            }
            CheckOnExistingActivation(configuration, report);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Checks the relation between the activation and text setting of one turbo channel
        /// </summary>
        /// <param name="configuration">Configuration.</param>
        /// <param name="report">Report.</param>
        /// <param name="activationOrigin">Activation path.</param>
        /// <param name="textOrigin">Text path.</param>
        private static void Relation(Configuration configuration, Report report, string activationOrigin, string textOrigin)
        {
            // With 16-bit storage the deactivation value is 65535 rather than 255. Every
            // resolution and duplicate test in this class uses that value.
            string pathActivation = GetTurboPath(configuration, activationOrigin, 65535);
            string subPathText = GetTurboPath(configuration, textOrigin, 65535);
            // As in version 0, a channel with only one resolvable setting is flagged on the other
            // one, here reporting 65535 against the 0 to 127 range.
            if (pathActivation == null && subPathText != null)
            {
                report.Add(new OutOfRangeIssue(Classification.Warning, activationOrigin, new byte[] { 0, 127 }, 65535));
            }
            else if (subPathText == null && pathActivation != null)
            {
                report.Add(new OutOfRangeIssue(Classification.Warning, textOrigin, new byte[] { 0, 127 }, 65535));
            }

            // A null path passes, so only a set Activation whose target Type is not 0x0c, or
            // cannot be read, is warned about.
            if (!CheckTurboType(configuration, pathActivation, 0x0c))
            {
                report.Add(new InvalidRelation(Classification.Warning, activationOrigin, pathActivation));
            }

            // The Text target must have a Type of 0x0b or 0x1b. An unreadable Type fails both
            // tests and is reported.
            if (!CheckTurboType(configuration, subPathText, 0x0b) && !CheckTurboType(configuration, subPathText, 0x1b))
            {
                report.Add(new InvalidRelation(Classification.Warning, textOrigin, subPathText));
            }
        }

        /// <summary>
        /// Gets the path of the subaddress type referenced by a turbo channel setting
        /// </summary>
        /// <param name="configuration">Configuration.</param>
        /// <param name="path">Path.</param>
        /// <param name="deactivated">Value marking a deactivated channel.</param>
        /// <returns>Method result.</returns>
        private static string GetTurboPath(Configuration configuration, string path, int deactivated)
        {
            uint turboIndex;
            // Values are not range-checked here, so any readable value other than 65535 produces a
            // path, even one above 127. Example: 200 gives Set50 SubaddressA, and CheckTurboType
            // then decides whether that Type can be read and matches.
            if (configuration.GetUInt(path, out turboIndex) == null && turboIndex != deactivated)
            {
                // Example: 7 gives Set1 with remainder 3, so SubaddressD.
                uint ricSet = turboIndex / 4;
                char bundlePart = Convert.ToChar(65 + (turboIndex % 4));
                return string.Format(
                    "/Configuration/Settings/Pocsag/RIC/Set{0}/Subaddress{1}/Type",
                    ricSet,
                    bundlePart);
            }

            return null;
        }

        /// <summary>
        /// Checks whether the type at the given path has the expected value
        /// </summary>
        /// <param name="configuration">Configuration.</param>
        /// <param name="path">Path.</param>
        /// <param name="expected">Expected.</param>
        /// <returns>Method result.</returns>
        private static bool CheckTurboType(Configuration configuration, string path, uint expected)
        {
            uint turboType;
            return path == null || (configuration.GetUInt(path, out turboType) == null && turboType == expected);
        }

        /// <summary>
        /// Check on existing/double Activation.
        /// </summary>
        /// <param name="configuration">Configuration.</param>
        /// <param name="report">Report.</param>
        private static void CheckOnExistingActivation(Configuration configuration, Report report)
        {
            uint currentActivationValue;
            uint nextActivationValue;
            Issue issue;
            // Same once-per-channel marking as version 0, indexed by channel 0 to 7.
            bool[] busyFlag = new bool[8];
            // Pairwise comparison over the 28 channel pairs as in version 0, here against the
            // Turbo.v2 Activation paths.
            for (int currentIndex = 0; currentIndex < 7; currentIndex++)
            {
                string currentActivation = Block.Path("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Activation", currentIndex);
                if (configuration.GetUInt(Block.Path("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Activation", currentIndex), out currentActivationValue) == null)
                {
                    for (int nextIndex = currentIndex + 1; nextIndex < 8; nextIndex++)
                    {
                        string nextActivation = Block.Path("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Activation", nextIndex);
                        issue = configuration.GetUInt(Block.Path("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Activation", nextIndex), out nextActivationValue);
                        // 65535 marks a deactivated channel and is excluded from duplicates. Both
                        // reads must succeed before the values count as equal.
                        if (currentActivationValue != 65535 && currentActivationValue == nextActivationValue && issue == null)
                        {

                            // Equal values give equal RIC paths, so crossing the current and next
                            // paths between the two warnings does not change the reported target.
                            string orgTurboPath = GetTurboPath(configuration, nextActivation, 65535);
                            string duplicateTurboPath = GetTurboPath(configuration, currentActivation, 65535);
                            // Each channel gets at most one duplicate warning, because the flag
                            // stays true after the first call.
                            busyFlag[currentIndex] = AddIssueOnce(busyFlag[currentIndex], currentActivation, orgTurboPath, report);
                            busyFlag[nextIndex] = AddIssueOnce(busyFlag[nextIndex], nextActivation, duplicateTurboPath, report);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an undefined relation issue unless one was already added.
        /// </summary>
        /// <param name="flag">Whether an issue was already added.</param>
        /// <param name="orgPath">Origin path.</param>
        /// <param name="subPath">Related path.</param>
        /// <param name="report">Report.</param>
        private static bool AddIssueOnce(bool flag, string orgPath, string subPath, Report report)
        {
            // Adds the warning only for a channel not yet marked.
            if (!flag)
            {
                Issue issue = new UndefinedRelation(Classification.Warning, orgPath, subPath);
                report.Add(issue);
            }
            // Always true, so the caller's flag is set after the first call.
            return true;
        }
        #endregion
    }


    /// <summary>
    /// Block implementation with version order combination 7168_V2
    /// </summary>
    internal class Block1C00_V2 : Block
    {
        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Block1C00_V2"/> class.
        /// </summary>
        public Block1C00_V2() : base(7168, 2, 32)
        {
            // Same 16-bit big-endian layout and Turbo.v2 paths as version 1. Only the per-element
            // arguments differ, with 255 in place of 127.
            AddSetting(new BlockElementUInt16(this, 0, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Text", 0), 0xffff, 0, 255, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 2, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Activation", 0), 0xffff, 0, 255, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 4, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Text", 1), 0xffff, 0, 255, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 6, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Activation", 1), 0xffff, 0, 255, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 8, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Text", 2), 0xffff, 0, 255, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 10, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Activation", 2), 0xffff, 0, 255, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 12, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Text", 3), 0xffff, 0, 255, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 14, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Activation", 3), 0xffff, 0, 255, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 16, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Text", 4), 0xffff, 0, 255, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 18, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Activation", 4), 0xffff, 0, 255, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 20, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Text", 5), 0xffff, 0, 255, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 22, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Activation", 5), 0xffff, 0, 255, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 24, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Text", 6), 0xffff, 0, 255, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 26, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Activation", 6), 0xffff, 0, 255, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 28, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Text", 7), 0xffff, 0, 255, 0xffff, 0xffff));
            AddSetting(new BlockElementUInt16(this, 30, ByteOrder.BigEndian, string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Activation", 7), 0xffff, 0, 255, 0xffff, 0xffff));
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Specific method to aggregate special relations between the block and all block elements of the block
        /// </summary>
        /// <param name="configuration">Configuration.</param>
        /// <param name="storageDefinition">StorageDefinition.</param>
        /// <param name="report">Report.</param>
        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            // Per-channel checks, then the duplicate check, as in the other versions, but channel
            // values here refer to Bundle sets instead of RIC subaddresses.
            for (int i = 0; i < 8; i++)
            {
                string activationOrigin = string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Activation", i);
                string textOrigin = string.Format("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Text", i);

                Relation(configuration, report, activationOrigin, textOrigin);
            }
            // Duplicates can only be found across channels, so this runs once after the loop.
            CheckDuplicateActivation(configuration, report);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Checks the relation between the activation and text setting of one turbo channel
        /// </summary>
        /// <param name="configuration">Configuration.</param>
        /// <param name="report">Report.</param>
        /// <param name="activationOrigin">Activation path.</param>
        /// <param name="textOrigin">Text path.</param>
        private static void Relation(Configuration configuration, Report report, string activationOrigin, string textOrigin)
        {
            // Values resolve to a Bundle set type path. Null still means the value could not be
            // read or equals 65535.
            string pathActivation = GetBundleTypePath(configuration, activationOrigin, 65535);
            string subPathText = GetBundleTypePath(configuration, textOrigin, 65535);

            // A channel with only one resolvable setting is flagged on the other one, here
            // reporting 65535 against the 0 to 255 range.
            if (pathActivation == null && subPathText != null)
            {
                report.Add(new OutOfRangeIssue(Classification.Warning, activationOrigin, new byte[] { 0, 255 }, 65535));
            }
            else if (subPathText == null && pathActivation != null)
            {
                report.Add(new OutOfRangeIssue(Classification.Warning, textOrigin, new byte[] { 0, 255 }, 65535));
            }

            // The Bundle set type referenced by Activation must read as 0x0c. An unset or
            // deactivated Activation passes because its path is null.
            if (!CheckBundleType(configuration, pathActivation, 0x0c))
            {
                report.Add(new InvalidRelation(Classification.Warning, activationOrigin, pathActivation));
            }

            // The Bundle set type referenced by Text must be 0x0b or 0x1b. An unreadable type
            // fails both tests and is reported.
            if (!CheckBundleType(configuration, subPathText, 0x0b) && !CheckBundleType(configuration, subPathText, 0x1b))
            {
                report.Add(new InvalidRelation(Classification.Warning, textOrigin, subPathText));
            }
        }

        /// <summary>
        /// Gets the path of the bundle type referenced by a turbo channel setting
        /// </summary>
        /// <param name="configuration">Configuration.</param>
        /// <param name="path">Path.</param>
        /// <param name="deactivated">Value marking a deactivated channel.</param>
        /// <returns>Method result.</returns>
        private static string GetBundleTypePath(Configuration configuration, string path, int deactivated)
        {
            uint subSetIndex;
            // The value is used directly as the Bundle set index, without the division into groups
            // of four used by the RIC mapping.
            if (configuration.GetUInt(path, out subSetIndex) == null && subSetIndex != deactivated)
            {
                // TypeBundle is preferred when that setting exists. Example: value 5 gives
                // /Configuration/Settings/Bundle/Set5/TypeBundle if it exists, and
                // /Configuration/Settings/Bundle/Set5/Type otherwise.
                if (configuration.Exists(string.Format("/Configuration/Settings/Bundle/Set{0}/TypeBundle", subSetIndex)))
                {
                    return string.Format("/Configuration/Settings/Bundle/Set{0}/TypeBundle", subSetIndex);
                }
                else
                {
                    // The fallback path is returned without checking that it exists.
                    // CheckBundleType reports a mismatch if reading it returns an issue.
                    return string.Format("/Configuration/Settings/Bundle/Set{0}/Type", subSetIndex);
                }
            }

            return null;
        }

        /// <summary>
        /// Checks whether the bundle type at the given path has the expected value
        /// </summary>
        /// <param name="configuration">Configuration.</param>
        /// <param name="path">Path.</param>
        /// <param name="expected">Expected.</param>
        /// <returns>Method result.</returns>
        private static bool CheckBundleType(Configuration configuration, string path, uint expected)
        {
            uint bundleType;
            // A null path passes. Otherwise the read must succeed and the value must match
            // exactly.
            return path == null || (configuration.GetUInt(path, out bundleType) == null && bundleType == expected);
        }

        /// <summary>
        /// Check on existing/double Activation.
        /// </summary>
        /// <param name="configuration">Configuration.</param>
        /// <param name="report">Report.</param>
        private static void CheckDuplicateActivation(Configuration configuration, Report report)
        {
            uint currentActivationValue;
            uint nextActivationValue;
            Issue issue;
            // busyFlag[n] records whether channel n already got a duplicate warning, so each
            // channel is reported at most once.
            bool[] busyFlag = new bool[8];
            // Same pairwise scheme over the 28 channel pairs as versions 0 and 1.
            for (int currentIndex = 0; currentIndex < 7; currentIndex++)
            {
                string currentActivation = Block.Path("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Activation", currentIndex);
                if (configuration.GetUInt(Block.Path("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Activation", currentIndex), out currentActivationValue) == null)
                {
                    for (int nextIndex = currentIndex + 1; nextIndex < 8; nextIndex++)
                    {
                        string nextActivation = Block.Path("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Activation", nextIndex);
                        issue = configuration.GetUInt(Block.Path("/Configuration/Settings/Pocsag/Turbo.v2/Channel/Set{0}/Activation", nextIndex), out nextActivationValue);
                        // Deactivated channels (65535) are never duplicates, and both reads must
                        // succeed before the values are compared.
                        if (currentActivationValue != 65535 && currentActivationValue == nextActivationValue && issue == null)
                        {
                            // Each channel's warning names the other channel's Bundle type path.
                            // Since the values match, both point to the same Bundle set.
                            string currentBundleTypePath = GetBundleTypePath(configuration, currentActivation, 65535);
                            string nextBundleTypePath = GetBundleTypePath(configuration, nextActivation, 65535);
                            // The first duplicate marks each channel, so later pairs involving it
                            // add no warning.
                            busyFlag[currentIndex] = AddIssueOnce(busyFlag[currentIndex], currentActivation, nextBundleTypePath, report);
                            busyFlag[nextIndex] = AddIssueOnce(busyFlag[nextIndex], nextActivation, currentBundleTypePath, report);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds an undefined relation issue unless one was already added.
        /// </summary>
        /// <param name="flag">Whether an issue was already added.</param>
        /// <param name="turboPath">Turbo channel path.</param>
        /// <param name="bundlePath">Bundle path.</param>
        /// <param name="report">Report.</param>
        private static bool AddIssueOnce(bool flag, string turboPath, string bundlePath, Report report)
        {
            // Only an unmarked channel gets the warning.
            if (!flag)
            {
                Issue issue = new UndefinedRelation(Classification.Warning, turboPath, bundlePath);
                report.Add(issue);
            }
            // Always true, so the caller's flag stays set after the first call.
            return true;
        }
        #endregion
    }
}
