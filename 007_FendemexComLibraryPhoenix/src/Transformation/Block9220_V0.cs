/*
 * Declares the 20-byte GPS geofencing block: an enable bit, two connection bytes, a payload byte,
 * a signed big-endian corner position and an unsigned big-endian extent, four bytes per
 * coordinate. When geofencing is enabled, Relation checks the connection pair and the payload and
 * then the extent values. Every problem is reported as a warning.
 */
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;
using static Fendemex.ComLibrary.Phoenix.Transformation.BlockRelation;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    internal class Block9220_V0 : Block
    {
        public Block9220_V0() : base(37408, 0, 20)
        {
            AddSetting(new BlockElementBitfield(this, 0, 0, 1, "/Configuration/Settings/GPS/Geofencing/Enable", 0, 0, 1));
            AddSetting(new BlockElementUInt8(this, 1, "/Configuration/Settings/GPS/Geofencing/Connection/Primary", 255, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 2, "/Configuration/Settings/GPS/Geofencing/Connection/Secondary", 255, new byte[] { 0, 7, 255, 255 }));
            AddSetting(new BlockElementUInt8(this, 3, "/Configuration/Settings/GPS/Geofencing/Payload", 255, new byte[] { 0, 7, 255, 255 }));
            // Int32 admits the negative numbers listed for the corner, while the extent fields
            // that follow are UInt32.
            AddSetting(new BlockElementInt32(this, 4, ByteOrder.BigEndian, "/Configuration/Settings/GPS/Geofencing/SouthWestEdge/Latitude", 0, -900000, 900000));
            AddSetting(new BlockElementInt32(this, 8, ByteOrder.BigEndian, "/Configuration/Settings/GPS/Geofencing/SouthWestEdge/Longitude", 0, -1800000, 1800000));
            AddSetting(new BlockElementUInt32(this, 12, ByteOrder.BigEndian, "/Configuration/Settings/GPS/Geofencing/Extend/Latitude", 0, 0, 1800000));
            AddSetting(new BlockElementUInt32(this, 16, ByteOrder.BigEndian, "/Configuration/Settings/GPS/Geofencing/Extend/Longitude", 0, 0, 3600000));
        }

        protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
        {
            if (ReferenceActive(configuration, "/Configuration/Settings/GPS/Geofencing/Enable"))
            {
                ConnectionReference(configuration, report, Classification.Warning, "/Configuration/Settings/GPS/Geofencing/Connection/Primary", "/Configuration/Settings/GPS/Geofencing/Connection/Secondary", true, true, true);
                PayloadReference(configuration, report, Classification.Warning, "/Configuration/Settings/GPS/Geofencing/Payload", true);
                // The extent check runs only inside the enable branch, so disabled geofencing
                // never reports an extent problem.
                CheckCoordinateRange(configuration, report);
            }
        }

        /// <summary>
        /// The accepted window of 100 to 30000 inclusive is far narrower than the bounds the
        /// constructor lists for these elements. Example: a latitude extent of 50 or of 40000 adds
        /// a warning with the pair {100, 30000}. A value of 0, the first number listed for the
        /// element, also fails.
        /// </summary>
        private void CheckCoordinateRange(Configuration configuration, Report report)
        {
            uint latitude;
            if (configuration.GetUInt32("/Configuration/Settings/GPS/Geofencing/Extend/Latitude", out latitude) == null)
            {
                if (latitude < 100 || latitude > 30000)
                {
                    report.Add(new OutOfRangeIssue(Classification.Warning, "/Configuration/Settings/GPS/Geofencing/Extend/Latitude", new uint[] { 100, 30000 }, latitude));
                }
            }
            uint longitude;
            // Checked independently of latitude, so a failed latitude read does not skip it and
            // both extents can be reported.
            if (configuration.GetUInt32("/Configuration/Settings/GPS/Geofencing/Extend/Longitude", out longitude) == null)
            {
                if (longitude < 100 || longitude > 30000)
                {
                    report.Add(new OutOfRangeIssue(Classification.Warning, "/Configuration/Settings/GPS/Geofencing/Extend/Longitude", new uint[] { 100, 30000 }, longitude));
                }
            }
        }
    }
}
