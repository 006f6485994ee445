/*
 * Button handler that sends an analytics event and opens the store URL matching the current
 * Unibiller billing platform.
 */
using UnityEngine;

public class MoreGamesButtonPlatform : MonoBehaviour
{
    public string GooglePlayUrl = "https://play.google.com/store/apps/developer?id=Calnenia";
    public string AmazonUrl = "http://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=Calnenia&node=2350149011";
    public string iTunesUrl = "https://itunes.apple.com/us/artist/calnenia/id000000000";


    // Use this for initialization
    void Start()
    {

    }

    //Usado por el UIButton
    void OnClick()
    {
        // SendMessage-style callbacks still reach a disabled component, so this check is what
        // ignores clicks while it is disabled.
        if (!enabled)
        {
            return;
        }

        // The platform name is passed as both the second and third arguments, with 1 as the last.
        CustomUnitySingletonPersistent<AnalyticsManager>.Instance.SendEventHit("ClickMoreGamesButtonPlatform", Unibiller.BillingPlatform.ToString(), Unibiller.BillingPlatform.ToString(), 1);

        switch (Unibiller.BillingPlatform)
        {
            case Unibill.Impl.BillingPlatform.GooglePlay:
                UtilParking.OpenURL(GooglePlayUrl);
                break;
            case Unibill.Impl.BillingPlatform.AmazonAppStore:
                UtilParking.OpenURL(AmazonUrl);
                break;
            case Unibill.Impl.BillingPlatform.iOSAppStore:
                UtilParking.OpenURL(iTunesUrl);

                break;
            // Any platform not listed here opens the same URL as the iOS case.
            default:
                UtilParking.OpenURL(iTunesUrl);
                break;
        }
    }
}
