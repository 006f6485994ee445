/*
 * Holds the scene's level list and returns the entry at DataManager's currentLevelNormal, which
 * must be a valid index into levelArray.
 */
using UnityEngine;

public class LevelContainer : CustomUnitySingleton<LevelContainer> {
	
	public LevelClass[] levelArray;

	public LevelClass currentLevel{
		get{return levelArray[CustomUnitySingletonPersistent<DataManager>.Instance.currentLevelNormal];}
	}
}
