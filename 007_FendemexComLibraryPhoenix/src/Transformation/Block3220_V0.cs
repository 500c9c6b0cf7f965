using Fendemex.ComLibrary.Phoenix.Data;
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
/// <summary>
/// Block3220 POCSAG Start text
/// </summary>
internal class Block3220_V0 : Block
{
	#region Constructor
	/// <summary>
	/// One 16-byte text field that fills the whole block.
	/// </summary>
	public Block3220_V0() : base(0x3220, 0x00, 0x10)
	{
		// Empty by default.
		AddSetting(new BlockElementString(this, 0x00, 0x10, "/Configuration/Settings/Pocsag/Text/OAPStart", string.Empty));
	}
	#endregion /* Constructor */
} /* class Block3220_V0 */
} /* namespace */
/* EOF */
