/*
 * Contract for one pager connection: its identity, its connection stage, whether it is active, and
 * four services bound to it. Establish and Disconnect switch the pager between active and
 * inactive. In Pager, Serialnumber and PagerId are filled only during connection setup, and
 * ModeChanged or StateChanged report each switch or stage change.
 */
using System;
using Arendi.BleLibrary.Utility;
using Fendemex.Mobile.Squad.Bluetooth.Services.Feedback;
using Fendemex.Mobile.Squad.Bluetooth.Services.Location;
using Fendemex.Mobile.Squad.Bluetooth.Services.Messaging;
using Fendemex.Mobile.Squad.Bluetooth.Services.Uart;

namespace Fendemex.Mobile.Squad.Bluetooth.Pagers
{
    public interface IPager : IDisposable
    {
        #region - Public Events -

        event EventHandler<PagerModeChangedEventArgs> ModeChanged;

        event EventHandler<PagerStateChangedEventArgs> StateChanged;

        #endregion

        #region - Public Properties -

        Uuid Uuid { get; }

        string Name { get; }

        string Serialnumber { get; }

        string PagerId { get; }

        PagerState State { get; }

        /// <summary>
        /// In Pager, true only after Establish and before Disconnect or Dispose.
        /// </summary>
        bool IsActive { get; }

        IUartService UartService { get; }

        ILocationService LocationService { get; }

        IFeedbackService FeedbackService { get; }

        IMessagingService MessagingService { get; }

        #endregion
        
        #region - Public Methods -

        void Establish();

        void Disconnect();

        #endregion
    }
}
