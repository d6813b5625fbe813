/*
 * Event data for a reward, given as a type and an amount.
 */
using System;

namespace GoogleMobileAds.Api
{
    public class Reward : EventArgs
    {
        
        public string Type { get; set; }
        public double Amount { get; set; }
    }
}
