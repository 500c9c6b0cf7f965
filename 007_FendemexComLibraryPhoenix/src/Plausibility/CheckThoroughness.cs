/*
 * Plausibility check levels as flags; Full sets every bit, so it includes the other three.
 */
using System;

namespace Fendemex.ComLibrary.Phoenix.Plausibility
{
	[Flags]
	public enum CheckThoroughness
	{
		Block=0x01,
		Relation=0x02,
		Others=0x04,
		Full=0xff,
	}
}
