using System;
using Fendemex.ComLibrary.Phoenix.Data;
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
/// <summary>
/// Block3201
/// </summary>
/// <remarks>
/// Doc: Specification.Phoenix_SPCS-03.Block3201.mht Version: 00
/// </remarks>
internal class Block3201_V0 : Block
{
	#region Constructor
	/// <summary>
	/// Second folder text block, written to folder Set2.
	/// </summary>
	public Block3201_V0() : base(0x3201, 0x00, 0x10)
	{
		// 16 bytes of text, empty by default.
		AddSetting(new BlockElementString(this, 0x00, 0x10, string.Format("/Configuration/Settings/MMI/Message/Folder/Set{0}/Text", 2), string.Empty));
	}
	#endregion /* Constructor */
} /* class Block3201_V0 */
} /* namespace */
/* EOF */
