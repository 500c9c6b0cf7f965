using System;
using Fendemex.ComLibrary.Phoenix.Data;
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
/// <summary>
/// Block3200
///  3200 is start point
/// </summary>
/// <remarks>
/// Doc: Specification.Phoenix_SPCS-03.Block3200.mht Version: 00
/// </remarks>
internal class Block3200_V0 : Block
{
	#region Constructor
	/// <summary>
	/// First folder text block; the number in the setting path starts at 1, not 0.
	/// </summary>
	public Block3200_V0() : base(0x3200, 0x00, 0x10)
	{
		// 16 bytes of text, empty by default.
		AddSetting(new BlockElementString(this, 0x00, 0x10, string.Format("/Configuration/Settings/MMI/Message/Folder/Set{0}/Text", 1), string.Empty));
	}
	#endregion /* Constructor */
} /* class Block3200_V0 */
} /* namespace */
/* EOF */
