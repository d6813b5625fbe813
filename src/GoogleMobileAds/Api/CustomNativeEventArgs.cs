/*
 * Event data that carries the custom native template ad of an event.
 */
using System;

namespace GoogleMobileAds.Api{
public class CustomNativeEventArgs: EventArgs
{
	public CustomNativeTemplateAd nativeAd {get;set;}
}
}
