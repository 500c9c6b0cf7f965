/*
 * Contract for a feature that is switched on and off asynchronously; IsEnabled reports the current
 * setting, and both calls accept an optional cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Fendemex.Mobile.Squad.Bluetooth.Services
{
	public interface IOnDemand
	{
		#region - Public Properties -

		bool IsEnabled { get; }

		#endregion

		#region - Public Methods -

		Task EnableAsync(CancellationToken cancellationToken = default(CancellationToken));

		Task DisableAsync(CancellationToken cancellationToken = default(CancellationToken));

		#endregion
	}
}
