/*
 * Selects big-endian or little-endian byte order for transformations.
 */
namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	enum ByteOrder
	{
		BigEndian,
		LittleEndian,
	}
}
