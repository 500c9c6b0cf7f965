/*
 * Loads the notification settings page from XAML, then removes rows per platform: Android drops
 * the global section, and iOS drops both vibrate switches.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Fendemex.Mobile.Squad.UI.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationPage : ContentPage
    {
        public NotificationPage()
        {
            // Must come first, because it creates the named sections and switches used below.
            InitializeComponent();

            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    this.Table.Root.Remove(this.GlobalSection);
                    break;

                case Device.iOS:
                    this.PagerSection.Remove(this.PagerVibrateSwitch);
                    this.GatewaySection.Remove(this.GatewayVibrateSwitch);
                    break;
            }
        }
    }
}
