/*
 * Lists all feedback items from the repository resolved through Splat, newest received first, and
 * opens a detail page for a tapped item. Loading starts in the constructor.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Fendemex.Mobile.Squad.BusinessLogic.Feedback;
using Fendemex.Mobile.Squad.Extensions;
using Fendemex.Mobile.Squad.UI.Common;
using Splat;
using Xamarin.Forms;

namespace Fendemex.Mobile.Squad.UI.Feedback
{
    internal sealed class FeedbackListViewModel : ListViewModelBase<FeedbackItemDto>
    {
        private readonly IFeedbackRepository repo = Locator.Current.GetService<IFeedbackRepository>();
        private readonly INavigationService navigationService = Locator.Current.GetService<INavigationService>();

        public FeedbackListViewModel()
        {
            // A constructor cannot await, so loading starts unawaited and Items is filled in
            // later.
            LoadDataAsync().WithErrorRethrowing();
        }

        /// <summary>
        /// Each read builds a new Command. The tapped DTO becomes the detail page's BindingContext.
        /// </summary>
        public ICommand ItemTappedCommand => new Command<FeedbackItemDto>(item =>
        {
            navigationService.PushAsync(new FeedbackDetailPage { BindingContext = item }, false);
        });

        protected override async Task LoadDataAsync()
        {
            var allItems = await repo.GetAllAsync();
            // A descending sort on Received puts the most recent item at index 0.
            Items = allItems.OrderByDescending(e => e.Received).ToList();
        }
    }
}
