/*
 * Manages the UI screens and a stack of panels inside the current screen. Awake hides every
 * screen, registers each by name and shows defaultScreen. changeScreen plays a transition, and in
 * its callback swaps the screen and clears the panel stack. transitionActive stays set until
 * endTransition. Panel navigation treats panelList as a stack whose top is panelIndex. Each move
 * plays the outgoing panel's tween backwards with touch input off, then shows the next panel.
 * setBasePanel has to seed the stack before goToPanel or the back methods index into it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UserInterface : CustomUnitySingleton<UserInterface> {

  [Serializable]
  public class ScreenInterfaceClass {
    public string name;
    public GameObject screenObject;
  }
  public GameObject introPanel;
  public GameObject storePanel;
  public TransitionAnim transition;
  public GameObject failedTransaction;

  public int defaultScreen;
  public ScreenInterfaceClass[] screens;

	internal bool transitionActive = false;

  private string currentScreen;
	/// <summary>
	/// Built from screens in Awake; a later entry with the same name replaces an earlier one.
	/// </summary>
	private readonly Dictionary<string, ScreenInterfaceClass> screenDictionary = new Dictionary<string, ScreenInterfaceClass>(); 

  private List<GameObject> panelList = new List<GameObject>();
  /// <summary>
  /// Kept equal to panelList.Count - 1 by every push, pop and reset below.
  /// </summary>
  private int panelIndex = 0;
  private UICamera uiCamera;
  internal AudioListener audioListener;
  private GameObject screenFirstPanel;

  void Awake() {
    uiCamera = NGUITools.FindCameraForLayer(gameObject.layer).GetComponent<UICamera>();
    audioListener = GetComponent<AudioListener>();
    audioListener.enabled = false;
    for(int i = 0; i < screens.Length; i++) {
      screens[i].screenObject.SetActive(false);
      screenDictionary[screens[i].name] = screens[i];
    }
    transition.gameObject.SetActive(false);
    // defaultScreen is an index into screens, not a name.
    currentScreen = screens[defaultScreen].name;
    screens[defaultScreen].screenObject.SetActive(true);
  }

  public void setTouchInput(bool value) {
    uiCamera.enabled = value;
  }

  public void changeScreen(string screen, GameObject firstPanel = null) {
    // Kept for setBasePanel, which opens this panel once the new screen has set its base panel.
    screenFirstPanel = firstPanel;
    // Touch input is turned off only for a change that is taken, and is turned back on inside the
    // transition callback.
    if (!transitionActive) {
      setTouchInput(false);
      transitionActive = true;
        // The callback hides every panel left on the stack and starts a fresh, empty stack for the
        // new screen.
        transition.startTransition(() => {
        setTouchInput(true);
        screenDictionary[currentScreen].screenObject.SetActive(false);
        currentScreen = screen;
        foreach(GameObject panel in panelList) {
          if(panel != null) {
            panel.SetActive(false);
          }
        }
        panelList = new List<GameObject>();
        panelIndex = 0;
        audioListener.enabled = false;
        screenDictionary[currentScreen].screenObject.SetActive(true);
      });
    }
  }

  public void setPanelEnabled() {
    // Only moves the transition to its end animation while a screen change is in progress.
    if(transitionActive)
      transition.endTransitionAnim();
  }

  public void setBasePanel(GameObject basePanel) {
    panelList = new List<GameObject>() { basePanel };
    basePanel.setVisible();
    panelIndex = 0;
    // A pending first panel from changeScreen is pushed on top of the base, then cleared so it
    // opens only once.
    if(screenFirstPanel != null) {
      goToPanel(screenFirstPanel);
      screenFirstPanel = null;
    }
  }

  public void setNewBasePanel(GameObject basePanel, Action endAction = null) {
    Action endAnim = () => {
      panelList = new List<GameObject>() { basePanel };
      panelIndex = 0;
      if(basePanel != null) {
        basePanel.playTween(true);
      }
      if(endAction != null) {
        endAction();
      }
    };

    // A null top panel has no outgoing animation, so the new base is installed at once.
    if (panelList[panelIndex] == null) {
      endAnim();
    } else {
      setTouchInput(false);
      panelList[panelIndex].playTween(false, () => {
        setTouchInput(true);
        panelList[panelIndex].SetActive(false);
        endAnim();
      });
    }
  }

  public void endTransition() {
    transitionActive = false;
    CustomUnitySingletonPersistent<MobileManager>.Instance.rateThisApp ();
  }

  public void goToPanel(GameObject panel) {
    Action endAnim = () => {
      panelList.Add(panel);
      panelIndex++;
      panel.playTween(true);
    };

    if (panelList[panelIndex] == null) {
      endAnim();
    } else if (panel != panelList[panelIndex]) {
      setTouchInput(false);
      panelList[panelIndex].playTween(false, () => {
        setTouchInput(true);
        panelList[panelIndex].SetActive(false);
        endAnim();
      });
    }
  }

  public void backToPanel() {
    setTouchInput(false);
    panelList[panelIndex].playTween(false, () => {
      setTouchInput(true);
      panelList[panelIndex].SetActive(false);
      panelList.RemoveAt(panelIndex);
      // For example, [A, B] with index 1 becomes [A] with index 0, and A plays forward again.
      panelIndex--;
      if (panelList[panelIndex] != null) {
        panelList[panelIndex].playTween(true);
      }
    });
  }

  public void backToStart() {
    setTouchInput(false);
    panelList[panelIndex].playTween(false, () => {
      setTouchInput(true);
      panelList[panelIndex].SetActive(false);
      // Keeps only the base panel. For [A, B, C] with index 2, two entries are removed starting at
      // 1, leaving [A].
      panelList.RemoveRange(1, panelIndex);
      panelIndex = 0;
      if (panelList[panelIndex] != null) {
        panelList[panelIndex].playTween(true);
      }
    });
  }

  public bool isPanelActive(GameObject panel) {
    // Only the top of the stack counts as active.
    return panelList[panelIndex] == panel;
  }
	
}
