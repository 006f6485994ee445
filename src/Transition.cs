/*
 * Scene-change overlay that outlives the load. loadScene plays the background tween, then shows
 * the title and loading objects and starts the async load, while a dots animation runs. Once the
 * load is done and the first tween has ended, it hides everything in reverse order and destroys
 * itself. It then tells TransitionManager the transition is over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Transition : MonoBehaviour
{
    public GameObject backGameObject;
    public GameObject titleGameObject;

    public GameObject loadGameObject;

    string _sceneName;
    bool isFirstTransitionDone = false;

    public GameObject[] dots;
    int dotIndex;
    IEnumerator dotsRoutine;
        
    void Start()
    {
        // Keeps the object alive through the scene load it starts, so the coroutine and the exit
        // tweens can finish.
        DontDestroyOnLoad(this);
    }

    public void loadScene(string sceneName)
    {
        _sceneName = sceneName;

        backGameObject.playTween(true, () =>
        {
            // Marks the end of the cover tween; LoadScene waits for this flag as well as for the
            // load.
            isFirstTransitionDone = true;

            titleGameObject.playTween(true);
            loadGameObject.playTween(true);

            StartCoroutine(LoadScene());
        });

        dotsRoutine = dotsAnim();
        StartCoroutine(dotsRoutine);
        
    }

    /// <summary>
    /// Waits half a second before starting the load. The loop then waits for both the load and the
    /// flag, since either may finish first.
    /// </summary>
    IEnumerator LoadScene()
    {
        yield return new WaitForSeconds(0.5f);

        AsyncOperation async = Application.LoadLevelAsync(_sceneName);

        while (!async.isDone || !isFirstTransitionDone)
        {
            yield return null;
        }

        dotsStop();

        yield return new WaitForSeconds(0.1f);

        loadGameObject.playTween(false);

        titleGameObject.playTween(false, () =>
        {
            backGameObject.playTween(false);
        });


        // Leaves 0.8 seconds for the exit tweens before the object is destroyed and
        // TransitionManager is notified.
        yield return new WaitForSeconds(0.8f);
        StopCoroutine(LoadScene());
        Destroy(this.gameObject);

        CustomUnitySingletonPersistent<TransitionManager>.Instance.endTransition();
    }

    /// <summary>
    /// Cycles through dots.Length + 1 states: state 0 hides all dots and state k shows dot k-1, so
    /// the dots light up one by one and then reset. With 3 dots it goes hide all, 1, 2, 3 and
    /// repeats, every 0.15 s.
    /// </summary>
    IEnumerator dotsAnim()
    {
        while (true)
        {
            if (dotIndex == 0) 
            {
                foreach (var dot in dots)
                {
                    dot.SetActive(false);
                }
            }
            else
            {
                dots[dotIndex - 1].SetActive(true);
            }

            dotIndex =(dotIndex + 1 ) % (dots.Length + 1);
            yield return new WaitForSeconds(0.15f);
        }
    }

    void dotsStop()
    {
        if (dotsRoutine != null)
        {
            StopCoroutine(dotsRoutine);
        }
        // After the cycle stops, all dots are left shown.
        foreach (var dot in dots)
        {
            dot.SetActive(true);
        }
    }

    

}
