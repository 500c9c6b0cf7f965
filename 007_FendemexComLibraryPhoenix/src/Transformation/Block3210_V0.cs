using System;
using Fendemex.ComLibrary.Phoenix.Data;
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
/// <summary>
/// Block3210
/// </summary>
/// <remarks>
/// Doc: Specification.Phoenix_SPCS-03.Block3210.mht Version: 00
/// </remarks>
internal class Block3210_V0 : Block
{
	#region Constructor
	/// <summary>
	/// Block 0x3210 is 64 bytes long and holds only the startup text.
	/// </summary>
	public Block3210_V0() : base(0x3210, 0x00, 0x40)
	{
		AddSetting(new BlockElementString(this, 0x00, 0x40, "/Configuration/Settings/MMI/Startup/Text", string.Empty));
	}
	#endregion /* Constructor */
} /* class Block3210_V0 */
} /* namespace */
/* EOF */
