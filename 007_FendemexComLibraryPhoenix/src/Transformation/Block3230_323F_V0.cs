using System;
using Fendemex.ComLibrary.Phoenix.Data;
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
/// <summary>
/// Block3230 - 323F
/// </summary>
/// <remarks>
/// Doc: Specification.Phoenix_SPCS-03.Block323F.mht Version: 00
/// </remarks>
internal class Block3230_323F_V0 : Block
{
	#region Constructor
	/// <summary>
	/// One definition covers blocks 0x3230 to 0x323F; the Set{0} placeholder is filled per block.
	/// </summary>
	public Block3230_323F_V0() : base(0x3230, 0x323F, 0x00, 0x10)
	{
		// 16 bytes of confirmation text per set, empty by default.
		AddSetting(new BlockElementString(this, 0x00, 0x10, "/Configuration/Settings/Feedback/Messaging/Confirmation/Set{0}/Text", string.Empty));
	}
	#endregion /* Constructor */
} /* class Block3230_323F_V0 */
} /* namespace */
/* EOF */
