/*
 * Switches the view between a free camera and a locked camera, with a third animation camera
 * carrying the blend between them. Awake starts with only the locked camera active. The first
 * assignment to type, from undefined, snaps straight to the chosen camera. Each later change
 * copies the outgoing camera's pose onto animCamera and hides the outgoing camera. FixedUpdate
 * then moves animCamera toward currentCamera until cameraAnimationEnd1 or cameraAnimationEnd2
 * shows the target camera and hides animCamera.
 */
using UnityEngine;

public class CameraManager : CustomUnitySingleton<CameraManager> {
  public TouchLookCam touchLookCam;
  public AutoCam autoCam;
  public Transform freeCamera;
  public Transform lockCamera;
  private Transform currentCamera;
  public Transform animCamera;
  internal bool isAnimating = false;

  public enum GameCameraType {
    undefined,
    free,
    locked
  }

  /// <summary>
  /// Starts as undefined so that the first assignment takes the instant branch instead of
  /// animating.
  /// </summary>
  private GameCameraType _type = GameCameraType.undefined;
  private float startTime;

  public float originalDist = 21f;
  private Vector3 startPosition = Vector3.zero;
  private Quaternion startRotation = Quaternion.identity;
  
  /// <summary>
  /// Maps the elapsed fraction of the blend to the interpolation factor; the default curve is
  /// linear.
  /// </summary>
  public AnimationCurve cameraAnim = AnimationCurve.Linear(0, 0, 1, 1);
  

  public GameCameraType type {
    get {
      return _type;
    }
    set {
      // Assigning the current value again does nothing.
      if (_type != value) {
        if (_type != GameCameraType.undefined) {
          switch (value) {
            case GameCameraType.free:
              isAnimating = true;
              currentCamera = freeCamera;
              animCamera.gameObject.SetActive(true);
              // startPosition and startRotation keep the outgoing pose as a fixed lerp origin,
              // because animCamera itself moves on every step.
              startPosition = (animCamera.position = lockCamera.position);
              startRotation = (animCamera.rotation = lockCamera.rotation);
              lockCamera.gameObject.SetActive(false);
              startTime = Time.time;
              break;
            case GameCameraType.locked:
              isAnimating = true;
              currentCamera = lockCamera;
              animCamera.gameObject.SetActive(true);
              startPosition = (animCamera.transform.position = freeCamera.position);
              startRotation = (animCamera.transform.rotation = freeCamera.rotation);
              freeCamera.gameObject.SetActive(false);
              startTime = Time.time;
              break;
          }
        } else {
          // Coming from undefined there is no pose to blend from, so the end method activates the
          // target camera directly.
          switch (value) {
            case GameCameraType.free:
              cameraAnimationEnd1();
              break;
            case GameCameraType.locked:
              cameraAnimationEnd2();
              break;
          }
        }
        _type = value;
      }
    }
  }

  void Awake() {
    animCamera.gameObject.SetActive(false);
    freeCamera.gameObject.SetActive(false);
    lockCamera.gameObject.SetActive(true);
  }

  void FixedUpdate() {
    if (isAnimating) {
      // The time since the switch is divided by one second, so the blend lasts one second. At 0.5
      // s with the linear curve, animCamera sits halfway. The lerp target is read live, so a
      // moving target camera is followed.
      float i = (Time.time - startTime) / 1.0F;
      animCamera.position = Vector3.Lerp(startPosition, currentCamera.position, cameraAnim.Evaluate(i));
      animCamera.rotation = Quaternion.Lerp(startRotation, currentCamera.rotation, cameraAnim.Evaluate(i));
      if (i >= 1f) {
        isAnimating = false;
        if (currentCamera == freeCamera) {
          cameraAnimationEnd1();
        } else {
          cameraAnimationEnd2();
        }
      }
    }
  }

  /// <summary>
  /// Shows only the free camera. It is also used for the instant switch out of undefined.
  /// </summary>
  public void cameraAnimationEnd1() {
    isAnimating = false;
    animCamera.gameObject.SetActive(false);
    currentCamera = freeCamera;
    freeCamera.gameObject.SetActive(true);
    lockCamera.gameObject.SetActive(false);
  }

  public void cameraAnimationEnd2() {
    isAnimating = false;
    animCamera.gameObject.SetActive(false);
    currentCamera = lockCamera;
    freeCamera.gameObject.SetActive(false);
    lockCamera.gameObject.SetActive(true);
  }

  public void zoomIn() {
  }

  public void zoomOut() {
  }
}
