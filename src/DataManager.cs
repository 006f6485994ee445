using System;
using UnityEngine;

/// <summary>
/// The player's progress, purchases and settings, kept in PlayerPrefs between runs.
/// </summary>
public class DataManager : CustomUnitySingletonPersistent<DataManager>
{
	public const int PACKS = 3;
	public const int LEVELS_PER_PACK = 10;

	private const string PREFS_KEY = "persistentObject";

	[Serializable]
	public class PersistentData
	{
		public int diamonds;
		public bool isShowingAds = true;
		public float musicVolume = 1;
		public float soundVolume = 1;
		/// <summary>
		/// True once the player has paid for something.
		/// </summary>
		public bool analyticsUserType;
		/// <summary>
		/// Indexed [carType, carIndex] like Garage's price table.
		/// </summary>
		public bool[,] boughtCars = new bool[2, 10];
		public int[] starsLevels = new int[PACKS * LEVELS_PER_PACK];
		public bool[] unlockLevels = new bool[PACKS * LEVELS_PER_PACK];
		/// <summary>
		/// The chosen car of each car type.
		/// </summary>
		public int[] currentCars = new int[2];
	}

	public PersistentData persistentObject;

	internal int currentPack;
	internal int currentLevel;

	protected override void CustomAwake()
	{
		persistentObject = PlayerPrefsSerializer.Instance.Load<PersistentData>(PREFS_KEY) ?? new PersistentData();
	}

	private void OnApplicationPause(bool paused)
	{
		if (paused)
		{
			save();
		}
	}

	private void OnApplicationQuit()
	{
		save();
	}

	private void save()
	{
		PlayerPrefsSerializer.Instance.Save(PREFS_KEY, persistentObject);
	}

	/// <summary>
	/// Index of level i of the current chapter among all levels.
	/// </summary>
	public int getLevelNormal(int i)
	{
		return currentPack * LEVELS_PER_PACK + i;
	}

	public int currentLevelNormal
	{
		get { return getLevelNormal(currentLevel); }
	}

	/// <summary>
	/// The first level, an unlocked one, or one whose previous level (across chapters) has stars.
	/// </summary>
	public bool isLevelActive(int pack, int i)
	{
		int level = pack * LEVELS_PER_PACK + i;
		return level == 0 || persistentObject.unlockLevels[level] || persistentObject.starsLevels[level - 1] > 0;
	}

	public void levelComplete(int stars)
	{
		persistentObject.starsLevels[currentLevelNormal] = Mathf.Max(stars, persistentObject.starsLevels[currentLevelNormal]);
		save();
	}

	public bool isLastLevel
	{
		get { return currentLevelNormal == PACKS * LEVELS_PER_PACK - 1; }
	}

	/// <summary>
	/// After a chapter's last level the next chapter starts.
	/// </summary>
	public void setNextLevel()
	{
		if (currentLevel < LEVELS_PER_PACK - 1)
		{
			currentLevel++;
		}
		else if (currentPack < PACKS - 1)
		{
			currentPack++;
			currentLevel = 0;
		}
	}

	/// <summary>
	/// Package levels use the second car collection, the other level types the first.
	/// </summary>
	public int currentCarType
	{
		get
		{
			LevelClass level = CustomUnitySingleton<LevelContainer>.Instance.currentLevel;
			return level != null && level.levelType == LevelClass.LevelType.Package ? 1 : 0;
		}
	}

	public int currentCar
	{
		get { return persistentObject.currentCars[currentCarType]; }
		set
		{
			persistentObject.currentCars[currentCarType] = value;
			save();
		}
	}

	public void buyNewCar(int index)
	{
		persistentObject.boughtCars[currentCarType, index] = true;
		save();
	}

	public void unlockAllLevels()
	{
		for (int i = 0; i < persistentObject.unlockLevels.Length; i++)
		{
			persistentObject.unlockLevels[i] = true;
		}
		save();
	}

	public void onPurchase()
	{
		persistentObject.analyticsUserType = true;
		save();
	}

	/// <summary>
	/// Stars, unlocks, chapter, level and chosen cars start over; diamonds and bought cars stay.
	/// </summary>
	public void resetProgress()
	{
		persistentObject.starsLevels = new int[PACKS * LEVELS_PER_PACK];
		persistentObject.unlockLevels = new bool[PACKS * LEVELS_PER_PACK];
		persistentObject.currentCars = new int[2];
		currentPack = 0;
		currentLevel = 0;
		save();
	}
}
