/*
 * Keeps music and sound volumes in DataManager's persistent object and pushes every change to the
 * matching AudioController category. The volume properties store and apply any value given. The
 * enabled flags map to full volume or 0.01 and read back as enabled only above 0.1. Start applies
 * the saved volumes, then starts the ambiance music, which restartMusic plays again.
 */
using UnityEngine;

public class SoundManager : CustomUnitySingletonPersistent<SoundManager> {

	const string startMusicName = "AmbianceMusic1";
	const string musicCategoryName = "Music";
	const string soundCategoryName = "Sound";
	
	public float musicVolume{
		get{return DataManager.Instance.persistentObject.musicVolume;}
		set {
			DataManager.Instance.persistentObject.musicVolume = value;
			AudioController.SetCategoryVolume(musicCategoryName, value);
		}
	}
	public float soundVolume{
		get{return DataManager.Instance.persistentObject.soundVolume;}
		set {
			DataManager.Instance.persistentObject.soundVolume = value;
			AudioController.SetCategoryVolume(soundCategoryName, value);
		}
	}
	public bool musicEnabled{
		// A volume of 0.05 set through musicVolume also reads back here as disabled.
		get{return DataManager.Instance.persistentObject.musicVolume > 0.1f;}
		set {
			// Off stores 0.01 rather than 0, and the getter's 0.1 threshold still reads that as
			// disabled.
			DataManager.Instance.persistentObject.musicVolume = value ? 1 : 0.01f;
			AudioController.SetCategoryVolume(musicCategoryName, DataManager.Instance.persistentObject.musicVolume);
		}
	}
	public bool soundEnabled{
		get{return DataManager.Instance.persistentObject.soundVolume > 0.1f;}
		set {
			DataManager.Instance.persistentObject.soundVolume = value ? 1 : 0.01f;
			AudioController.SetCategoryVolume(soundCategoryName, DataManager.Instance.persistentObject.soundVolume);
		}
	}
	
	void Start () {
		// eestablish volme in each category
		AudioController.SetCategoryVolume(musicCategoryName, DataManager.Instance.persistentObject.musicVolume);
		AudioController.SetCategoryVolume(soundCategoryName, DataManager.Instance.persistentObject.soundVolume);
		AudioController.PlayMusic(startMusicName);
	}
	
	//play main music
	public void restartMusic(){
		AudioController.PlayMusic(startMusicName);
	}

}
