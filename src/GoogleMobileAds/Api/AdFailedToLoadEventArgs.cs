/*
 * Event arguments that carry only a settable text Message; the constructor sets nothing.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
        using System;

        public class AdFailedToLoadEventArgs : EventArgs
        {
                public AdFailedToLoadEventArgs()
                { }

                public string Message { get; set; }
        }
}
