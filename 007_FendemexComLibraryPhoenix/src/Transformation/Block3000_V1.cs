/*
 * Maps block 0x3000 version 1 onto the language settings. Byte 0 holds the selected language
 * index, and bytes 1 and 2 hold sixteen one-bit flags, one per language index. Relation passes the
 * selected path and the indexed flag template to BlockRelation.IndexedReference at Error level.
 * The protected-availability capability is false in this version.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Settings;
using Fendemex.ComLibrary.Phoenix.Plausibility;
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
/// <summary>
/// Block3000
/// </summary>
/// <remarks>
/// Doc: Specification.Phoenix_SPCS-03.Block3000.mht Version: 01
/// </remarks>
internal class Block3000_V1 : Block
{
	#region Constructor
	/// <summary>
	/// The version argument 0x01 matches the remarks, and the length 0x03 covers byte 0 plus the
	/// two flag bytes at offsets 1 and 2.
	/// </summary>
	public Block3000_V1() : base(0x3000, 0x01, 0x03)
	{
		// Default 0 selects index 0, whose flag below is the only one defaulting to 1, so an
		// unchanged configuration points at a set flag.
		AddSetting(new BlockElementUInt8(this, 0, "/Configuration/Settings/Language/Selected", 0x00));
		// Flags run low bit first: byte 1 bit n is Index n, and byte 2 bit n is Index n+8, so
		// Index10 is byte 2 bit 2.
		AddSetting(new BlockElementBitfield(this, 1, 0, 1, string.Format("/Configuration/Settings/Language/Available/Index{0}", 0), 1));
		AddSetting(new BlockElementBitfield(this, 1, 1, 1, string.Format("/Configuration/Settings/Language/Available/Index{0}", 1), 0));
		AddSetting(new BlockElementBitfield(this, 1, 2, 1, string.Format("/Configuration/Settings/Language/Available/Index{0}", 2), 0));
		AddSetting(new BlockElementBitfield(this, 1, 3, 1, string.Format("/Configuration/Settings/Language/Available/Index{0}", 3), 0));
		AddSetting(new BlockElementBitfield(this, 1, 4, 1, string.Format("/Configuration/Settings/Language/Available/Index{0}", 4), 0));
		AddSetting(new BlockElementBitfield(this, 1, 5, 1, string.Format("/Configuration/Settings/Language/Available/Index{0}", 5), 0));
		AddSetting(new BlockElementBitfield(this, 1, 6, 1, string.Format("/Configuration/Settings/Language/Available/Index{0}", 6), 0));
		AddSetting(new BlockElementBitfield(this, 1, 7, 1, string.Format("/Configuration/Settings/Language/Available/Index{0}", 7), 0));
		// The second flag byte starts here at Index8 and runs to Index15 at bit 7.
		AddSetting(new BlockElementBitfield(this, 2, 0, 1, string.Format("/Configuration/Settings/Language/Available/Index{0}", 8), 0));
		AddSetting(new BlockElementBitfield(this, 2, 1, 1, string.Format("/Configuration/Settings/Language/Available/Index{0}", 9), 0));
		AddSetting(new BlockElementBitfield(this, 2, 2, 1, string.Format("/Configuration/Settings/Language/Available/Index{0}", 10), 0));
		AddSetting(new BlockElementBitfield(this, 2, 3, 1, string.Format("/Configuration/Settings/Language/Available/Index{0}", 11), 0));
		AddSetting(new BlockElementBitfield(this, 2, 4, 1, string.Format("/Configuration/Settings/Language/Available/Index{0}", 12), 0));
		AddSetting(new BlockElementBitfield(this, 2, 5, 1, string.Format("/Configuration/Settings/Language/Available/Index{0}", 13), 0));
		AddSetting(new BlockElementBitfield(this, 2, 6, 1, string.Format("/Configuration/Settings/Language/Available/Index{0}", 14), 0));
		AddSetting(new BlockElementBitfield(this, 2, 7, 1, string.Format("/Configuration/Settings/Language/Available/Index{0}", 15), 0));
		// Block3000_V2 differs from this class only in setting this to true and in its version
		// number.
		AddCapability("/Configuration/Capabilities/Language/Available/Protected", false);
	}
	#endregion /* Constructor */
	#region Relation
	/// <seealso cref="Block.Relation"/>
	protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
	{
		// The flag path goes in as a template with {0} unfilled, while the constructor formats
		// each index itself; findings are added to report as Error.
		BlockRelation.IndexedReference(
			configuration, report, Classification.Error,
			"/Configuration/Settings/Language/Selected",
			"/Configuration/Settings/Language/Available/Index{0}");
	}
	#endregion /* Relation */
} /* class Block3000_V1 */
} /* namespace */
/* EOF */
