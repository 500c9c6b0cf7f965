/*
 * Forwards alert and action-sheet requests to whatever page is Application.Current.MainPage at
 * call time, so a main page must be set before any of these is called.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Fendemex.Mobile.Squad.UI.Common
{
    public class DialogService : IDialogService
    {
        public async Task DisplayAlertAsync(string title, string message, string cancel)
        {
            await Application.Current.MainPage.DisplayAlert(title, message, cancel);
        }

        /// <summary>
        /// Resolves to true when the user taps the accept button and false for cancel.
        /// </summary>
        public async Task<bool> DisplayAlertAsync(string title, string message, string accept, string cancel)
        {
            return await Application.Current.MainPage.DisplayAlert(title, message, accept, cancel);
        }

        public async Task<string> DisplayActionSheetAsync(string title, string cancel, string destruction, params string[] options)
        {
            return await Application.Current.MainPage.DisplayActionSheet(title, cancel, destruction, options);
        }
    }
}
