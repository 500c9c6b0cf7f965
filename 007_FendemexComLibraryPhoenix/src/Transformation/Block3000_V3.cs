/*
 * Version 3 of block 0x3000 replaces the index and bit flags with text: a three-character selected
 * language at offset 0 and a 0x30-character list of available languages at offset 3. Relation adds
 * an UndefinedRelation error between the two paths when the selected value is read and
 * LanguageAvailable rejects it.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Settings;
using Fendemex.ComLibrary.Phoenix.Plausibility;
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
/// <summary>
/// Block 3000
/// </summary>
/// <remarks>
/// Doc: Specification.Phoenix_SPCS-03.Block3000.mht Version: 03
/// </remarks>
internal class Block3000_V3 : Block
{
	#region Constructor
	/// <summary>
	/// 0x33 is 3 + 0x30, the two string fields back to back.
	/// </summary>
	public Block3000_V3() : base(0x3000, 0x03, 0x33)
	{
		AddSetting(new BlockElementString(this, 0x00, 0x03, "/Configuration/Settings/AlphaLanguage/Selected", "GER"));
		// The default list is 30 characters, shorter than the 0x30-byte field.
		AddSetting(new BlockElementString(this, 0x03, 0x30, "/Configuration/Settings/AlphaLanguage/Available", "GERENGFREITADUTSWEDANSLVCZEPOL"));
		AddCapability("/Configuration/Capabilities/Language/Available/Protected", true);
	}
	#endregion /* Constructor */
	#region Relation
	/// <seealso cref="Block.Relation"/>
	protected override void Relation(Configuration configuration, StorageBlockDefinition storageDefinition, Report report)
	{
		// Only check relation if supported
		if ((configuration.GetString("/Configuration/Settings/AlphaLanguage/Selected", out string language) == null) &&
			(!configuration.LanguageAvailable(language)))
		{
			// Because && short-circuits, LanguageAvailable runs only when GetString returned null;
			// any non-null result skips the report.
			report.Add(new UndefinedRelation(
				Classification.Error,
				"/Configuration/Settings/AlphaLanguage/Selected",
				"/Configuration/Settings/AlphaLanguage/Available"));
		}
	}
	#endregion /* Relation */
} /* class Block3000_V3 */
} /* namespace */
/* EOF */
