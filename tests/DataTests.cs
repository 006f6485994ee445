// Rules of the player's data: DataManager's progress, cars and saving, PlayerPrefsSerializer, UtilParking.
using System.Text;
using UnityEngine;
using Xunit;

public class DataTests : GameTest
{
	public DataTests()
	{
		Load("GameScene");
	}

	/// <summary>
	/// setNextLevel stops at the last level, so a count past the end leaves the current level
	/// there.
	/// </summary>
	static void NextLevels(int n)
	{
		for (int i = 0; i < n; i++)
			Data.setNextLevel();
	}

	[Fact]
	public void LevelsOpenByThePreviousLevelsStarsAcrossChaptersAndKeepTheBest()
	{
		Assert.True(Data.isLevelActive(0, 0));
		Assert.False(Data.isLevelActive(0, 1));
		// A later, poorer result doesn't lower the record: 3 stars and then 1 leave starsLevels[0]
		// at 3.
		Data.levelComplete(3);
		Data.levelComplete(1);
		Assert.Equal(3, Data.persistentObject.starsLevels[0]);
		Assert.True(Data.isLevelActive(0, 1));
		Assert.False(Data.isLevelActive(0, 2));
		// Nine steps from level 0 reach level 9, the last of chapter 1 at ten levels a chapter,
		// and its stars open chapter 2's first level.
		NextLevels(9);
		Data.levelComplete(2);
		Assert.True(Data.isLevelActive(1, 0));
		Assert.False(Data.isLevelActive(1, 1));
		// Level 11 has no stars, so only the unlock flag of level 12 opens it.
		Data.persistentObject.unlockLevels[12] = true;
		Assert.True(Data.isLevelActive(1, 2));
	}

	[Fact]
	public void NextLevelGoesIntoTheNextChapterAndStopsAtTheLast()
	{
		NextLevels(9);
		Assert.Equal(9, Data.currentLevelNormal);
		Assert.False(Data.isLastLevel);
		Data.setNextLevel();
		Assert.Equal(10, Data.currentLevelNormal);
		Assert.Equal(10, Data.getLevelNormal(0));
		// 10 plus 19 steps reach level 29, the last of the 30, and one more step leaves it there.
		NextLevels(19);
		Assert.True(Data.isLastLevel);
		Data.setNextLevel();
		Assert.Equal(29, Data.currentLevelNormal);
	}

	[Fact]
	public void PackageLevelsUseTheSecondCarsAndEachTypeKeepsItsCar()
	{
		Assert.Equal(0, Data.currentCarType);
		// The chosen car is kept per car type: level 1 switches to type 1, where car 0 is current,
		// and level 2 brings back type 0 and its car 2, while buyNewCar marks the car bought for
		// type 0 only.
		Data.currentCar = 2;
		Data.buyNewCar(2);
		Data.setNextLevel();
		Assert.Equal(1, Data.currentCarType);
		Assert.Equal(0, Data.currentCar);
		Data.currentCar = 1;
		Data.setNextLevel();
		Assert.Equal(0, Data.currentCarType);
		Assert.Equal(2, Data.currentCar);
		Assert.True(Data.persistentObject.boughtCars[0, 2]);
		Assert.False(Data.persistentObject.boughtCars[1, 2]);
	}

	[Fact]
	public void ChangesAreSavedAsMadeAndTheRestOnQuit()
	{
		Data.levelComplete(2);
		// A direct write to persistentObject isn't saved at once, while levelComplete is, so the
		// relaunch shows the stars but 0 diamonds until a quit stores them.
		Data.persistentObject.diamonds = 4;
		Relaunch();
		Assert.Equal(2, Data.persistentObject.starsLevels[0]);
		Assert.Equal(0, Data.persistentObject.diamonds);
		Data.persistentObject.diamonds = 4;
		Do("quit");
		Relaunch();
		Assert.Equal(4, Data.persistentObject.diamonds);
	}

	[Fact]
	public void ResetProgressKeepsDiamondsAndBoughtCars()
	{
		Data.persistentObject.diamonds = 9;
		Data.buyNewCar(1);
		Data.currentCar = 1;
		// After the reset and a relaunch, levels, stars, unlocks and the current car start over,
		// while diamonds, bought cars and analyticsUserType stay.
		Data.onPurchase();
		Data.levelComplete(3);
		Data.unlockAllLevels();
		NextLevels(12);
		Data.resetProgress();
		Relaunch();
		Assert.Equal(0, Data.currentLevelNormal);
		Assert.Equal(0, Data.persistentObject.starsLevels[0]);
		Assert.False(Data.isLevelActive(0, 1));
		Assert.Equal(0, Data.currentCar);
		Assert.Equal(9, Data.persistentObject.diamonds);
		Assert.True(Data.persistentObject.boughtCars[0, 1]);
		Assert.True(Data.persistentObject.analyticsUserType);
	}

	[Fact]
	public void AManagerFoundBeforeItWakesKeepsItsSceneObject()
	{
		Engine.Reset();
		DataManager manager = null;
		// Instance gives the new manager as soon as the scene builder adds it, and after the load
		// it is still that object, now holding its data.
		Engine.RegisterScene("Early", () => {
			manager = new GameObject("DataManager").AddComponent<DataManager>();
			Assert.Same(manager, DataManager.Instance);
		});
		Load("Early");
		Assert.Same(manager, DataManager.Instance);
		Assert.NotNull(manager.persistentObject);
	}

	[Fact]
	public void SerializerRoundTripsPlainAndMissingIsNull()
	{
		PlayerPrefsSerializer.Instance.Save("plain", new DataManager.PersistentData { diamonds = 5 });
		Assert.Equal(5, PlayerPrefsSerializer.Instance.Load<DataManager.PersistentData>("plain").diamonds);
		Assert.Null(PlayerPrefsSerializer.Instance.Load<DataManager.PersistentData>("missing"));
	}

	[Fact]
	public void SerializerRoundTripsEncryptedAndGivesANewObjectForWrongKeyCorruptOrMissing()
	{
		byte[] key = Encoding.ASCII.GetBytes("0123456789abcdef0123456789abcdef"), iv = Encoding.ASCII.GetBytes("fedcba9876543210");
		byte[] otherKey = Encoding.ASCII.GetBytes("ffffffffffffffffffffffffffffffff");
		PlayerPrefsSerializer.Instance.SaveEncrypt("secret", new DataManager.PersistentData { diamonds = 6 }, key, iv);
		// The stored string is cipher text, so no field name shows in it.
		Assert.DoesNotContain("diamonds", PlayerPrefs.GetString("secret"));
		Assert.Equal(6, PlayerPrefsSerializer.Instance.LoadEncrypt<DataManager.PersistentData>("secret", key, iv).diamonds);
		// A wrong key, a corrupt value and a missing key each give a new default object rather
		// than null: 0 diamonds, isShowingAds true.
		Assert.Equal(0, PlayerPrefsSerializer.Instance.LoadEncrypt<DataManager.PersistentData>("secret", otherKey, iv).diamonds);
		PlayerPrefs.SetString("corrupt", "bm90IGVuY3J5cHRlZCBhdCBhbGwh");
		Assert.Equal(0, PlayerPrefsSerializer.Instance.LoadEncrypt<DataManager.PersistentData>("corrupt", key, iv).diamonds);
		Assert.True(PlayerPrefsSerializer.Instance.LoadEncrypt<DataManager.PersistentData>("missing", key, iv).isShowingAds);
	}

	[Fact]
	public void FormatSecondsShowsMinutesSecondsAndHundredths()
	{
		// 125.37 s is 2 minutes, 5 seconds and 37 hundredths; 3700 s gives 61 minutes, because
		// minutes don't roll over into hours.
		Assert.Equal("02:05:37", UtilParking.FormatSeconds(125.37f));
		Assert.Equal("61:40:00", UtilParking.FormatSeconds(3700));
		Assert.Equal("00:00:00", UtilParking.FormatSeconds(0));
	}

	[Fact]
	public void AnglesWrapToTheShortWay()
	{
		Assert.Equal(-90f, UtilParking.NormalizeAngleDeg(270), 3);
		// The result is the first angle minus the second, wrapped: 10 − 350 = −340, which is +20
		// the short way; 270 likewise wraps to −90.
		Assert.Equal(20f, UtilParking.ShortAngleDifDeg(10, 350), 3);
		Assert.Equal(-20f, UtilParking.ShortAngleDifDeg(350, 10), 3);
	}
}
