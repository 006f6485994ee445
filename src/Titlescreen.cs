/*
 * On enable, turns on the UserInterface audio listener, enables its panel and makes menuPanel the
 * base panel.
 */
using UnityEngine;

public class Titlescreen : MonoBehaviour
{
    public GameObject menuPanel;  
    
    void OnEnable()
    {
        CustomUnitySingleton<UserInterface>.Instance.audioListener.enabled = true;
        CustomUnitySingleton<UserInterface>.Instance.setPanelEnabled();
        CustomUnitySingleton<UserInterface>.Instance.setBasePanel(menuPanel);
    }

    void OnDisable()
    {

    }
   
}
