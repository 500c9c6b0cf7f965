/*
 * Event data for one completed feedback item. The constructor rejects a null item, so handlers can
 * read Item without a null check.
 */
using System;
using Arendi.DotNETLibrary.Utility;

namespace Fendemex.Mobile.Squad.Bluetooth.Services.Feedback
{
    public class FeedbackEventArgs : EventArgs
    {
        public FeedbackItem Item { get; }

        internal FeedbackEventArgs(FeedbackItem item)
        {
            if(item == null)
            {
                throw new ArgumentNullException(nameof(item));
            }
            this.Item = item;
        }

        public override string ToString() => $"Item='{this.Item}'";
    }
}
