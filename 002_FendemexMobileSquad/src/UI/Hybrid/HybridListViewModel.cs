/*
 * Backs the message list: construction starts loading all messages from the repository into Items,
 * newest first, and a tapped item opens a detail page whose binding context is that item.
 */
using Splat;
using Fendemex.Mobile.Squad.BusinessLogic.Hybrid;
using Fendemex.Mobile.Squad.Extensions;
using Fendemex.Mobile.Squad.UI.Common;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Fendemex.Mobile.Squad.UI.Hybrid
{
  /// <summary>
  /// ViewModel zur Hybrid-Meldungs-Auflistung
  /// </summary>
  internal sealed class HybridListViewModel : ListViewModelBase<MessageItemDto>
  {
    /// <summary>
    /// Field initializers run before the constructor body, so both services are resolved before
    /// loading starts.
    /// </summary>
    private readonly IHybridRepository repo = Locator.Current.GetService<IHybridRepository>();
    private readonly INavigationService navigationService = Locator.Current.GetService<INavigationService>();

    /// <summary>
    /// Konstruktor
    /// </summary>
    public HybridListViewModel()
    {
        // The task is not awaited, so Items may be filled after the constructor returns.
        LoadDataAsync().WithErrorRethrowing();
    }

    /// <summary>
    /// Command, die bei Klicken auf ein ListView-Item die Detail-Seite anzeigt
    /// </summary>
    public ICommand ItemTappedCommand
    {
      get
      {
        return new Command<MessageItemDto>(item =>
        {
          navigationService.PushAsync(new HybridDetailPage { BindingContext = item }, false);
        });
      }
    }

    /// <summary>
    /// Setzen der Items
    /// </summary>
    protected override async Task LoadDataAsync()
    {
      var items = await repo.GetAllAsync();
      // Descending order on Received puts the newest message at the top.
      Items = items.OrderByDescending(e => e.Received).ToList();
    }
  }
}
