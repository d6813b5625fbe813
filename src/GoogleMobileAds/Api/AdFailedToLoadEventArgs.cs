/*
 * Event data that carries the message from an ad that failed to load.
 */
using System;

namespace GoogleMobileAds.Api
{
public class AdFailedToLoadEventArgs: EventArgs
	{

		public string Message
		{
			get; set;
		}

		
	}
}
