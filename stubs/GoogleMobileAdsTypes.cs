// Stand-ins for the ads plug-in's own types that the interfaces in src/GoogleMobileAds/Common name;
// nothing calls them, so they are empty.
namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdSize { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
