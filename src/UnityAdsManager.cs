/*
 * Initializes Unity Ads on Start with the app id for the running platform. ShowAds plays an ad
 * only when one is ready. It turns off UI touch input until the result arrives. The result
 * callback then runs the matching action, restores touch, calls onComplete and restarts the music.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsManager : CustomUnitySingletonPersistent<UnityAdsManager> {

  public bool isTest;
  public string AndoidAppId;
  public string iOSAppId;

  // Use this for initialization
  void Start() {
    // Every platform other than Android uses the iOS app id.
    string appId = iOSAppId;
    switch (Application.platform) {
      case RuntimePlatform.Android:
        appId = AndoidAppId;
        break;
      case RuntimePlatform.IPhonePlayer:
        appId = iOSAppId;
        break;
    }

    if (Advertisement.isSupported) {
      Advertisement.allowPrecache = true;
      Advertisement.Initialize(appId, isTest);
    } else {
      Debug.Log("Unity Ads : Platform not supported!");
    }
  }

  public bool isReady {
    get {
      return Advertisement.isReady();
    }
  }


  public void ShowAds(Action onFinished = null, Action onSkipped = null, Action onFailed = null, Action onComplete = null) {
    // When no ad is ready, nothing is shown and none of the callbacks run.
    if (Advertisement.isReady()) {

      CustomUnitySingleton<UserInterface>.Instance.setTouchInput(false);

      ShowOptions options = new ShowOptions();
      options.pause = true;
      // Only one of onFinished, onSkipped or onFailed runs, followed by onComplete in every
      // handled case.
      options.resultCallback = result => {
          Debug.Log("Unity Ads : " + result);
          switch (result) {
            case ShowResult.Finished:
              if (onFinished != null) {
                onFinished();
              }
              break;
            case ShowResult.Skipped:
              if (onSkipped != null) {
                onSkipped();
              }
              break;
            case ShowResult.Failed:
              if (onFailed != null) {
                onFailed();
              }
              break;
            default:
              // For any other result the exception is thrown before touch input, onComplete and
              // the music are restored.
              throw new ArgumentOutOfRangeException("result");
          }

          // Touch is re-enabled after the result-specific action but before onComplete.
          CustomUnitySingleton<UserInterface>.Instance.setTouchInput(true);

          if (onComplete != null) {
            onComplete();
          }

          CustomUnitySingletonPersistent<SoundManager>.Instance.restartMusic();
        };

      Advertisement.Show(null, options);
    }
  }
}
