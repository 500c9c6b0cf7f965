/*
 * Registry of the known block layouts, keyed by block id (0 to 65535) and version. Reset fills it
 * through Add, which stores each block in a per-id version array that is shared by all the ids the
 * block spans, so a lookup for any id in the range finds it. Get, Contains, both Filter overloads,
 * Search, SearchPaths and Capability look up the layout for each storage block definition of a
 * directory and pass the matching, path listing and capability questions to it. Get does no
 * checking itself, so the other lookups call Contains first.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Settings;
using System;
using System.Collections.Generic;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    public class BlockManager
    {
        /// <summary>
        /// Highest block id; the table has BlockIdMax + 1 = 65536 slots, so every 16-bit id has its
        /// own entry.
        /// </summary>
        private const int BlockIdMax = 65535;

        /// <summary>
        /// Indexed first by block id, then by version. Ids covered by one block's range hold the
        /// same array instance, so a version written into it shows up for all of those ids; an id
        /// with no layout holds null.
        /// </summary>
        private IBlock[][] blockList;

        /// <summary>
        /// Created on the first access to Instance; the private constructor fills it through Reset.
        /// </summary>
        private static BlockManager singletonInstance;

        public static BlockManager Instance
        {
            get
            {
                if (singletonInstance == null)
                {
                    singletonInstance = new BlockManager();
                }
                return singletonInstance;
            }
        }

        public List<StorageBlockDefinition> FullDirectoryList
        {
            get
            {
                List<StorageBlockDefinition> result = new List<StorageBlockDefinition>();

                // Each id is visited separately, and ids in one block's range share a version
                // array, so every version in that array is listed once per id; a single-version
                // block spanning 256 ids yields 256 definitions.
                for (int i = 0; i < this.blockList.Length; i++)
                {
                    IBlock[] versions = this.blockList[i];
                    if (versions != null)
                    {
                        for (int j = 0; j < versions.Length; j++)
                        {
                            IBlock block = versions[j];
                            if (block != null)
                            {
                                // The id comes from the loop index and not from the block, so each
                                // spanned id gets its own entry; the version is cast to byte.
                                result.Add(new StorageBlockDefinition(i, (byte)block.Version, block.Size, 0));
                            }
                        }
                    }
                }

                return result;
            }
        }

        private BlockManager()
        {
            // Fills the table right away, so Instance is usable without a separate call to Reset.
            this.Reset();
        }

        public void Reset()
        {
            // Clear replaces the table with an empty one, so any block added or removed since the
            // last Reset is discarded before the built-in layouts are registered again.
            this.Clear();

            // The order of these Add calls matters where blocks share a lowest id but span
            // different ranges. When a higher version makes the version array grow, Array.Resize
            // creates a new array, and only the ids in that block's range receive it. For example,
            // if a version spanning 0x1100 to 0x114F is followed by a higher one spanning only
            // 0x1100 to 0x1108, ids 0x1109 to 0x114F keep the older, shorter array.
            this.Add(new Block0000_00FF_V0());
            this.Add(new Block0000_00FF_V1());
            this.Add(new Block0000_00FF_V2());
            this.Add(new Block0000_00FF_V3());
            this.Add(new Block0000_00FF_V4());
            this.Add(new Block0000_00FF_V5());
            this.Add(new Block0000_00FF_V6());
            this.Add(new Block0000_00FF_V7());

            this.Add(new Block0400_04FF_V0());
            this.Add(new Block0400_047F_V1());

            this.Add(new Block0600_06FF_V0());

            this.Add(new Block0800_087F_V0());

            this.Add(new Block0A00_0AFF_V0());

            this.Add(new Block0C00_0CFF_V0());
            this.Add(new Block0C00_0CFF_V1());
            this.Add(new Block0C00_0CFF_V2());

            this.Add(new Block1000_101F_V0());
            this.Add(new Block1000_101F_V1());
            this.Add(new Block1000_104F_V2());
            this.Add(new Block1000_104F_V3());

            this.Add(new Block1100_1108_V0());
            this.Add(new Block1100_114F_V1());
            this.Add(new Block1100_1108_V2());
            this.Add(new Block1100_113F_V3());
            this.Add(new Block1100_113F_V4());
            this.Add(new Block1100_113F_V5());
            this.Add(new Block1100_113F_V6());
            this.Add(new Block1100_113F_V7());
            this.Add(new Block1100_113F_V8());
            this.Add(new Block1100_113F_V10());
            this.Add(new Block1100_113F_V11());
            this.Add(new Block1100_113F_V12());
            this.Add(new Block1100_113F_V13());
            // When a block's version already fits the existing array, as for a lower version added
            // after higher ones, Add writes it in place, and every id sharing that array sees it.
            this.Add(new Block1100_V9());

            this.Add(new Block1200_V0());
            this.Add(new Block1200_V1());

            this.Add(new Block1300_V0());
            this.Add(new Block1300_1301_V1());
            this.Add(new Block1300_V2());
            this.Add(new Block1300_1301_V3());
            this.Add(new Block1300_1301_V4());
            this.Add(new Block1300_1301_V5());

            this.Add(new Block1400_V0());
            this.Add(new Block1400_V1());
            this.Add(new Block1400_V2());

            this.Add(new Block1800_187F_V0());
            this.Add(new Block1800_18FF_V1());

            this.Add(new Block1900_1902_V0());
            this.Add(new Block1900_1902_V1());
            this.Add(new Block1900_1902_V2());

            this.Add(new Block1C00_V0());
            this.Add(new Block1C00_V1());
            this.Add(new Block1C00_V2());

            this.Add(new Block1D00_V0());

            this.Add(new Block1E00_V0());
            this.Add(new Block1E00_V1());

            this.Add(new Block2000_200F_V0());
            this.Add(new Block2000_201F_V1());
            this.Add(new Block2000_201F_V2());
            this.Add(new Block2000_201F_V3());
            this.Add(new Block2000_201F_V4());
            this.Add(new Block2000_201F_V5());
            this.Add(new Block20FF_V0());
            this.Add(new Block20FF_V1());
            this.Add(new Block20FF_V2());
            this.Add(new Block20FF_V3());
            this.Add(new Block20FF_V4());
            this.Add(new Block20FF_V5());
            this.Add(new Block20FF_V6());
            this.Add(new Block2100_V0());
            this.Add(new Block2200_220F_V0());
            this.Add(new Block22FF_V0());
            this.Add(new Block2300_230F_V0());
            this.Add(new Block23FF_V0());
            this.Add(new Block2400_240F_V0());

            this.Add(new Block2900_V0());

            this.Add(new Block2A00_V0());

            this.Add(new Block2C00_V0());
            this.Add(new Block2C00_V1());
            this.Add(new Block2C01_V0());
            this.Add(new Block2C02_V0());

            this.Add(new Block3000_V0());
            this.Add(new Block3000_V1());
            this.Add(new Block3000_V2());
            this.Add(new Block3000_V3());
            this.Add(new Block3200_V0());
            this.Add(new Block3201_V0());
            this.Add(new Block3210_V0());
            this.Add(new Block3220_V0());
            this.Add(new Block3221_V0());
            this.Add(new Block3230_323F_V0());
            this.Add(new Block3230_323F_V1());

            this.Add(new Block3800_V0());
            this.Add(new Block3800_V1());
            this.Add(new Block3800_V2());
            this.Add(new Block3800_V3());
            this.Add(new Block3800_V4());
            this.Add(new Block3800_V5());
            this.Add(new Block3800_V6());
            this.Add(new Block3800_V7());
            this.Add(new Block3800_V8());
            this.Add(new Block3800_V9());
            this.Add(new Block3800_V10());
            this.Add(new Block3800_V11());
            this.Add(new Block3800_V12());
            this.Add(new Block3800_V13());
            this.Add(new Block3800_V14());
            this.Add(new Block3800_V15());
            this.Add(new Block3800_V16());
            this.Add(new Block3800_V17());
            this.Add(new Block3800_V18());
            this.Add(new Block3800_V19());
            // No layout of blocks 0x3801 to 0x3A00 is in the tree: no class, no description and no
            // other version to derive one from. They stay unregistered until their layouts are known.
            // this.Add(new Block3801_V0());
            // this.Add(new Block3801_V1());
            // this.Add(new Block3801_V2());
            // this.Add(new Block3801_V3());
            // this.Add(new Block3802_V0());
            // this.Add(new Block3802_V1());
            // this.Add(new Block3803_V0());
            // this.Add(new Block3804_V0());
            // this.Add(new Block3804_V1());
            // this.Add(new Block3805_V0());
            // this.Add(new Block3805_V1());
            // this.Add(new Block3805_V2());
            // this.Add(new Block3820_V0());
            // this.Add(new Block3820_V1());
            // this.Add(new Block3830_V0());
            // this.Add(new Block3831_V0());
            // this.Add(new Block3831_V1());
            // this.Add(new Block3840_3842_V0());
            // this.Add(new Block3850_V0());
            // this.Add(new Block3870_V0());
            // this.Add(new Block3900_V0());
            // this.Add(new Block3A00_V0());
            // this.Add(new Block3A00_V1());
            // this.Add(new Block3A00_V2());
            // this.Add(new Block3A00_V3());

            this.Add(new Block4200_V0());
            this.Add(new Block4200_V1());
            this.Add(new Block4200_V2());
            this.Add(new Block4200_V3());
            this.Add(new Block4200_V4());
            this.Add(new Block4200_V5());
            this.Add(new Block4200_V6());
            this.Add(new Block4300_V0());

            this.Add(new Block4400_V0());
            this.Add(new Block4400_V1());
            this.Add(new Block4400_V2());
            this.Add(new Block4400_V3());
            this.Add(new Block4400_V4());
            this.Add(new Block4400_V5());
            this.Add(new Block4400_V6());
            this.Add(new Block4400_V7());
            this.Add(new Block4400_V8());
            this.Add(new Block4410_V0());
            this.Add(new Block4450_V0());
            this.Add(new Block4451_V0());

            this.Add(new Block4500_V0());
            this.Add(new Block4500_V1());
            this.Add(new Block4500_V2());
            this.Add(new Block4500_V3());
            this.Add(new Block4500_V4());
            this.Add(new Block45FF_V1());

            this.Add(new Block4600_V0());
            this.Add(new Block4600_V1());
            this.Add(new Block4601_V0());

            this.Add(new Block4800_4807_V0());
            this.Add(new Block4800_4807_V1());
            this.Add(new Block4800_4807_V2());
            this.Add(new Block4800_4807_V3());
            this.Add(new Block4800_4807_V4());
            this.Add(new Block4800_4807_V5());
            this.Add(new Block4800_4807_V6());
            this.Add(new Block4800_V7());
            this.Add(new Block4800_483F_V8());
            this.Add(new Block4800_483F_V9());
            this.Add(new Block4800_4807_V10());

            this.Add(new Block4900_4907_V0());

            this.Add(new Block4C00_V0());
            this.Add(new Block4C00_V1());
            this.Add(new Block4C00_V2());
            this.Add(new Block4C00_V3());
            this.Add(new Block4C01_V0());
            this.Add(new Block4C02_V0());

            this.Add(new Block4D00_4D07_V0());
            this.Add(new Block4D00_4D07_V1());
            this.Add(new Block4D00_4D07_V2());
            this.Add(new Block4D00_4D07_V3());
            this.Add(new Block4D00_4D07_V4());

            this.Add(new Block5000_501F_V0());

            this.Add(new Block5100_V0());

            this.Add(new Block5200_V0());
            this.Add(new Block5200_V1());

            this.Add(new Block5400_V0());

            this.Add(new Block8000_V0());
            this.Add(new Block8000_V1());
            this.Add(new Block8000_V2());
            this.Add(new Block8000_V3());
            this.Add(new Block8000_V4());
            this.Add(new Block8000_V5());
            this.Add(new Block8000_V6());

            this.Add(new Block8080_V0());

            this.Add(new Block8100_V0());
            this.Add(new Block8100_V1());
            this.Add(new Block8100_V2());
            this.Add(new Block8102_V0());

            this.Add(new Block8200_V0());
            this.Add(new Block8200_V1());
            this.Add(new Block8200_V2());
            this.Add(new Block8201_V0());
            this.Add(new Block8201_V1());

            this.Add(new Block8300_V0());
            this.Add(new Block8300_V1());
            this.Add(new Block8300_V2());
            this.Add(new Block8300_V3());
            this.Add(new Block8300_V4());

            this.Add(new Block8400_V0());

            this.Add(new Block8410_V0());

            this.Add(new Block8500_V0());
            this.Add(new Block8500_V1());
            this.Add(new Block8510_V0());
            this.Add(new Block8510_V1());
            this.Add(new Block8520_V0());

            this.Add(new Block8700_V0());
            this.Add(new Block8700_V1());

            this.Add(new Block8800_V0());
            this.Add(new Block8800_V1());
            this.Add(new Block8800_V2());
            this.Add(new Block8800_V3());
            this.Add(new Block8801_V0());

            this.Add(new Block9000_9007_V0());
            this.Add(new Block9000_9007_V1());
            this.Add(new Block9000_9007_V2());

            this.Add(new Block9020_V0());
            this.Add(new Block9020_V1());
            this.Add(new Block9020_V2());

            this.Add(new Block9040_V0());

            this.Add(new Block9080_9087_V0());
            this.Add(new Block9080_9087_V1());
            this.Add(new Block9080_9087_V2());

            this.Add(new Block9090_9097_V0());

            this.Add(new Block9100_9107_V0());

            this.Add(new Block9200_V0());
            this.Add(new Block9200_V1());
            this.Add(new Block9200_V2());
            this.Add(new Block9200_V3());
            this.Add(new Block9200_V4());
            this.Add(new Block9200_V5());
            this.Add(new Block9200_V6());
            this.Add(new Block9200_V7());
            this.Add(new Block9200_V8());
            this.Add(new Block9200_V9());

            this.Add(new Block9201_V0());
            this.Add(new Block9201_V1());
            this.Add(new Block9201_V2());
            this.Add(new Block9201_V3());
            this.Add(new Block9201_V4());
            this.Add(new Block9201_V5());
            this.Add(new Block9201_V6());

            this.Add(new Block9202_V0());
            this.Add(new Block9202_V1());
            this.Add(new Block9202_V2());
            this.Add(new Block9202_V3());
            this.Add(new Block9202_V4());
            this.Add(new Block9202_V5());

            this.Add(new Block9203_V0());
            this.Add(new Block9203_V1());
            this.Add(new Block9203_V2());
            this.Add(new Block9203_V3());

            this.Add(new Block9204_V0());
            this.Add(new Block9204_V1());
            this.Add(new Block9204_V2());

            this.Add(new Block9205_V0());
            this.Add(new Block9205_V1());
            this.Add(new Block9205_V2());
            this.Add(new Block9205_V3());
            this.Add(new Block9205_V4());
            this.Add(new Block9205_V5());
            this.Add(new Block9205_V6());
            this.Add(new Block9205_V7());

            this.Add(new Block9206_V0());

            this.Add(new Block9207_V0());

            this.Add(new Block9208_V0());

            this.Add(new Block9209_V0());
            this.Add(new Block9209_V1());

            this.Add(new Block920A_V0());
            this.Add(new Block920A_V1());
            this.Add(new Block920A_V2());

            this.Add(new Block920B_V0());
            this.Add(new Block920B_V1());

            this.Add(new Block920D_V0());

            this.Add(new Block920E_V0());

            this.Add(new Block920F_V0());

            this.Add(new Block9210_9217_V0());

            this.Add(new Block9220_V0());

            this.Add(new Block9300_V0());
            this.Add(new Block9300_V1());
            this.Add(new Block9300_V2());

            this.Add(new Block9310_9312_V0());

            this.Add(new Block9400_V0());
            this.Add(new Block9400_V1());

            this.Add(new Block9401_9410_V0());

            this.Add(new BlockA000_V0());

            this.Add(new BlockE000_V0());
            this.Add(new BlockE000_V1());
            this.Add(new BlockE000_V2());
            this.Add(new BlockE000_V3());

            this.Add(new BlockE100_V0());
            this.Add(new BlockE100_V1());
            this.Add(new BlockE100_V2());

            this.Add(new BlockE101_V0());
            this.Add(new BlockE101_V1());

            this.Add(new BlockE200_V0());

            this.Add(new BlockE301_V0());
            this.Add(new BlockE301_V1());

            this.Add(new BlockE400_V0());
        }

        public void Clear()
        {
            // Allocates 65536 empty id slots; every id maps to null until Add fills it.
            this.blockList = new IBlock[BlockIdMax + 1][];
        }

        public void Add(IBlock block)
        {
            if (block == null)
            {
                throw new ArgumentNullException("block");
            }

            // Both range ends are checked before the table is touched, so an Add that throws
            // leaves the table as it was.
            if (block.IdLowest > BlockIdMax || block.IdLowest < 0)
            {
                throw new ArgumentOutOfRangeException("block", block.IdLowest, "IdLowest must be between 0 and " + BlockIdMax);
            }

            if (block.IdHighest > BlockIdMax || block.IdHighest < 0)
            {
                throw new ArgumentOutOfRangeException("block", block.IdHighest, "IdHighest must be between 0 and " + BlockIdMax);
            }

            // The version array already registered under the block's lowest id is reused, so
            // blocks that share a lowest id share one array even when their ranges differ.
            IBlock[] versions = this.blockList[block.IdLowest];

            if (versions == null)
            {
                // Sized exactly to hold this version: a block with version 3 as the first entry
                // gets an array of 4, with slots 0 to 2 left empty.
                versions = new IBlock[block.Version + 1];
            }
            else if (versions.Length <= block.Version)
            {
                // Array.Resize allocates a new array and copies the existing entries into it; ids
                // that still point to the old array miss the change unless the loop below
                // reassigns them.
                Array.Resize(ref versions, block.Version + 1);
            }

            // A later block with the same lowest id and version replaces the earlier one in this
            // slot.
            versions[block.Version] = block;

            // Points every id in the block's range, both ends included, to this one array.
            for (int id = block.IdLowest; id <= block.IdHighest; id++)
            {
                this.blockList[id] = versions;
            }
        }

        public bool Remove(IBlock block)
        {
            // Returns false and changes nothing for null, for an id range outside the table, or
            // when there is no array or no slot for the block's lowest id and version.
            if (block == null
                || block.IdLowest < 0
                || block.IdHighest > BlockIdMax
                || this.blockList[block.IdLowest] == null
                || this.blockList[block.IdLowest].Length <= block.Version)
            {
                return false;
            }

            IBlock[] versions = this.blockList[block.IdLowest];

            // Clears the slot in the shared array, so the version disappears for every id pointing
            // to that array; the slot is found by lowest id and version alone, whichever block
            // currently occupies it.
            versions[block.Version] = null;

            // restore empty entry; don't remove IDs if still assigned to any other block
            for (int i = 0; i < versions.Length; i++)
            {
                if (versions[i] != null)
                {
                    return true;
                }
            }

            // Only when no version is left are the block's own ids reset to null, after which
            // Contains reports them as unknown.
            for (int id = block.IdLowest; id <= block.IdHighest; id++)
            {
                this.blockList[id] = null;
            }

            return true;
        }

        public IBlock Get(StorageBlockDefinition definition)
        {
            // Does no checks: an id outside 0 to 65535 or a version past the array end throws
            // IndexOutOfRangeException, and an id with no layout throws NullReferenceException, so
            // callers test Contains first, as the methods below do.
            return this.blockList[definition.Id][definition.Version];
        }

        /// <summary>
        /// Check, if the block has a proper block description
        /// </summary>
        /// <param name="definition">the block definition</param>
        /// <returns>true, if the block is known and supported (can be configured)</returns>
        public bool Contains(StorageBlockDefinition definition)
        {
            if (definition == null
                || definition.Id < 0
                || definition.Id > BlockIdMax)
            {
                return false;
            }
            
            IBlock[] versions = this.blockList[definition.Id];

            // A version that lies within the array but whose slot is empty, such as version 1 when
            // only 0 and 2 are registered, counts as unsupported.
            return versions != null
                && versions.Length > definition.Version
                && versions[definition.Version] != null;
        }

        public void Filter(List<StorageBlockDefinition> directory, bool readable, bool writeable)
        {
            // Walks backwards so that RemoveAt does not shift entries that have not been visited
            // yet.
            for (int i = directory.Count-1; i >= 0; i--)
            {
                StorageBlockDefinition item = directory[i];

                // Unsupported entries are always removed. The readable and writeable flags each
                // add a requirement only when true; with readable true and writeable false,
                // entries without read access are dropped and read-only ones are kept.
                if (!this.Contains(item) || (readable && !item.ReadAccess) || (writeable && !item.WriteAccess))
                {
                    directory.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Keeps or drops entries according to whether their layout matches the filter set.
        /// Unsupported blocks count as not matched, so RemoveUnmatched drops them.
        /// </summary>
        public void Filter(List<StorageBlockDefinition> directory, ConfigurationFilterSet set, ConfigurationFilterAction action)
        {
            for (int i = directory.Count - 1; i >= 0; i--)
            {
                StorageBlockDefinition item = directory[i];

                bool contains = false;
                if (this.Contains(item))
                {
                    // The block layout itself decides whether it matches the filter set for this
                    // definition.
                    contains = Get(item).Contains(set, item);
                }

                // Entries are removed only for these two action values; for any other action every
                // entry stays.
                if ((contains && action == ConfigurationFilterAction.RemoveMatched)
                    || (!contains && action == ConfigurationFilterAction.RemoveUnmatched))
                {
                    directory.RemoveAt(i);
                }
            }
        }

        public ICollection<StorageBlockDefinition> Search(List<StorageBlockDefinition> directory, string mask)
        {
            List<StorageBlockDefinition> result = new List<StorageBlockDefinition>();

            // The mask is parsed into a filter set once and reused for every definition.
            ConfigurationFilterSet set = new ConfigurationFilterSet(mask);

            foreach (StorageBlockDefinition definition in directory)
            {
                // Unsupported definitions are skipped instead of being passed to Get; matching
                // definitions keep their directory order.
                if (Contains(definition) && Get(definition).Contains(set, definition))
                {
                    result.Add(definition);
                }
            }

            return result;
        }

        public ICollection<string> SearchPaths(List<StorageBlockDefinition> directory, string mask)
        {
            List<string> result = new List<string>();

            ConfigurationFilterSet set = new ConfigurationFilterSet(mask);

            foreach (StorageBlockDefinition definition in directory)
            {
                if (Contains(definition) && Get(definition).Contains(set, definition))
                {
                    // The paths of each matching block are appended in directory order; a path
                    // returned by several blocks appears once per block.
                    result.AddRange(Get(definition).GetPaths(set, definition));
                }
            }

            return result;
        }

        /*
         * Capabilities
         */
        public T Capability<T>(List<StorageBlockDefinition> directory, string path) where T : class
        {
            // The search ends at the first supported definition, in directory order, whose block
            // reports the capability.
            foreach (StorageBlockDefinition definition in directory)
            {
                object capability;
                if (Contains(definition) && Get(definition).Capability(definition, path, out capability))
                {
                    // If that capability is not a T, the as cast yields null and the search still
                    // stops, so later blocks are never asked.
                    return capability as T;
                }
            }

            // Null is also returned when no block reports a capability for the path.
            return null;
        }
    }
}
