/*
 * Declares the four-byte DseState feedback block: an enable bit, primary and secondary connection
 * bytes, and a payload byte. Once the enable bit is active, Relation checks the connection pair
 * and the payload and reports any problem as a warning.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;
using static Fendemex.ComLibrary.Phoenix.Transformation.BlockRelation;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block920F_V0 : Block920X
    {
        public Block920F_V0() : base(37391, 0, 4)
        {
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/Feedback/DseState/Enable", 0));
            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/Feedback/DseState/Connection/Primary", 255, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/Feedback/DseState/Connection/Secondary", 255, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/Feedback/DseState/Payload", 255, new byte[] { 0, 7, 255, 255 }));
        }

        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            if (ReferenceActive(configuration, "/Configuration/Settings/Feedback/DseState/Enable"))
            {
                // The layout matches the disposability block, but the second flag here is true
                // where that block passes false, so the two connection checks are not
                // interchangeable.
                ConnectionReference(configuration, report, Classification.Warning, "/Configuration/Settings/Feedback/DseState/Connection/Primary", "/Configuration/Settings/Feedback/DseState/Connection/Secondary", true, true, true);
                PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/Feedback/DseState/Payload", true);
            }
        }
    }
}
