using System;
using Fendemex.ComLibrary.Phoenix.Data;
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
/// <summary>
/// Block3221 POCSAG password
/// </summary>
/// <remarks>
/// Doc: Specification.Phoenix_SPCS-03.Block3221.mht Version: 00
/// </remarks>
internal class Block3221_V0 : Block
{
	#region Constructor
	/// <summary>
	/// One 16-byte password text field that fills the whole block.
	/// </summary>
	public Block3221_V0() : base(0x3221, 0x00, 0x10)
	{
		// Empty by default, so no password is set.
		AddSetting(new BlockElementString(this, 0x00, 0x10, "/Configuration/Settings/Pocsag/Text/OAPPassword", string.Empty));
	}
	#endregion /* Constructor */
} /* class Block3221_V0 */
} /* namespace */
/* EOF */
