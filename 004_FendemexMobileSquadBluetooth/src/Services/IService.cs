/*
 * Flags that a pager service exposes: whether it is supported, and whether it is ready.
 */
namespace Fendemex.Mobile.Squad.Bluetooth.Services
{
	public interface IService
	{
		#region - Public Properties -

		bool IsSupported { get; }

		bool IsReady { get; }

		#endregion
	}
}
