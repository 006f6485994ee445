/*
 * Binds the music and sound toggles to the SoundManager flags. It also forwards progress reset to
 * DataManager and transaction restore to Unibiller.
 */
using UnityEngine;

public class Settings : MonoBehaviour
{
    public UIToggle musicToggle;
    public UIToggle soundToggle;

    /// <summary>
    /// Toggles are filled from the stored values at start, so the UI shows saved settings before
    /// any update call writes back.
    /// </summary>
    void Start()
    {
        musicToggle.value = CustomUnitySingletonPersistent<SoundManager>.Instance.musicEnabled;
        soundToggle.value = CustomUnitySingletonPersistent<SoundManager>.Instance.soundEnabled;
    }

    public void updateMusic()
    {
        CustomUnitySingletonPersistent<SoundManager>.Instance.musicEnabled = musicToggle.value; ;
    }

    public void updateSound()
    {
        CustomUnitySingletonPersistent<SoundManager>.Instance.soundEnabled = soundToggle.value;
    }

    public void resetProgress()
    {
        CustomUnitySingletonPersistent<DataManager>.Instance.resetProgress();
    }

    public void resetTransactions()
    {
        Unibiller.restoreTransactions();
    }

    public void disableAnalytics()
    {
    }
}
