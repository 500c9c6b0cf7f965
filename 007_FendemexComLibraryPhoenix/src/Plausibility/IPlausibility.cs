/*
 * Contract for checks that test a configuration against storage block definitions at a chosen
 * thoroughness and add their findings to a report.
 */
using System.Collections.Generic;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Plausibility
{
	public interface IPlausibility
	{
		void Check(Configuration configuration, List<StorageBlockDefinition> blockList, CheckThoroughness thoroughness, Report report);
	}
}
