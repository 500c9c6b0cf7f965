/*
 * Describes each block from 0x3230 to 0x323F in version 1: a 0x10-byte confirmation text at offset
 * 0 and a tracking flag in bit 0 of byte 0x10. Paths keep a {0} placeholder for the set number.
 * Relation fills that placeholder from the storage definition before checking the GPS tracking
 * connection and payload.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Settings;
using Fendemex.ComLibrary.Phoenix.Plausibility;
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
/// <summary>
/// Block3230 - 323F
/// </summary>
/// <remarks>
/// Doc: Specification.Phoenix_SPCS-03.Block323F.mht Version: 01
/// </remarks>
internal class Block3230_323F_V1 : Block
{
	#region Constructor
	/// <summary>
	/// 0x11 bytes: the 0x10-byte text plus one flag byte.
	/// </summary>
	public Block3230_323F_V1() : base(0x3230, 0x323F, 0x01, 0x11)
	{
		AddSetting(new BlockElementString(this, 0x00, 0x10, "/Configuration/Settings/Feedback/Messaging/Confirmation/Set{0}/Text", string.Empty));
		// Default 0 leaves tracking off, so Relation raises nothing for an unchanged set.
		AddSetting(new BlockElementBitfield(this, 0x10, 0, 1, "/Configuration/Settings/Feedback/Messaging/Confirmation/Set{0}/Tracking", 0x00, 0x00, 0x01));
	}
	#endregion /* Constructor */
	#region Relation
	/// <seealso cref="Block.Relation"/>
	protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
	{
		// RelativeIndex derives the set number from storageDefinition, so Path targets this
		// block's own Tracking flag rather than another set's.
		int set = RelativeIndex(storageDefinition);
		if (BlockRelation.ReferenceActive(configuration, Path("/Configuration/Settings/Feedback/Messaging/Confirmation/Set{0}/Tracking", set)))
		{
			// The tracking service offers a primary connection
			// and need a payload
			BlockRelation.ConnectionReference(
				configuration, report, Classification.Warning,
				"/Configuration/Settings/GPS/Tracking/Connection/Primary",
				true, false, true);
			// Both checks are Warning level, so a missing connection or payload does not raise an
			// error.
			BlockRelation.PayloadReference(
				configuration, report, Classification.Warning,
				"/Configuration/Settings/GPS/Tracking/Payload",
				true);
		}
	}
	#endregion /* Relation */
} /* class Block3230_323F_V1 */
} /* namespace */
/* EOF */
