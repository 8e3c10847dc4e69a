/*
 * Two menus built on MenuBase draw buttons in GetGui and pass each Facebook SDK request's outcome
 * to HandleResult.
 */
namespace Facebook.Unity.Example
{
    using Facebook.Unity;
    using UnityEngine;
    using UnityEngine.UI;

    internal class AccessTokenMenu : MenuBase
    {
        protected override void GetGui()
        {
            if (Button("Refresh Access Token"))
            {
                FB.Mobile.RefreshCurrentAccessToken(HandleResult);
            }
        }
    }

    internal class AppLinks : MenuBase
    {
        protected override void GetGui()
        {
            if (Button("Get App Link"))
            {
                FB.GetAppLink(HandleResult);
            }

            // The deferred-link button is drawn only when Constants.IsMobile is true, since that
            // request goes through FB.Mobile.
            if (Constants.IsMobile)
            {
                if (Button("Fetch Deferred App Link"))
                {
                    FB.Mobile.FetchDeferredAppLinkData(HandleResult);
                }
            }
        }
    }
}
