using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using System;

public static class GoogleSpreadsheetUtils
{
	#region Contants

	private const bool SKIP_LOAD_FROM_WEB = true;
#if UNITY_EDITOR || BUILD_TO_PC || BUILD_TO_IOS || BUILD_TO_MAC || BUILD_TO_ANDROID
	private const string webServiceUrl = "https://script.google.com/macros/s/YOUR_SCRIPT_ID/exec";
#else
	private const string webServiceUrl = "";
#endif

	#endregion

	public class GetDataResult
	{
		public enum EndStatus
		{
			SUCCESS,
			ERROR
		}

		public EndStatus status;
		public string responseString = string.Empty;
	}

	public readonly static List<WWW> loadQueue = new List<WWW> ();
	static float maxWaitTime = 20;

	#region Check Data
	
	static bool checkLoadedWWW (GetDataResult result, WWW www, float elapsedTime)
	{
		if (!www.isDone || !string.IsNullOrEmpty (www.error) || www.text.IndexOf ("<!DOCTYPE html>", StringComparison.Ordinal) == 0) {
			result.status = GetDataResult.EndStatus.ERROR;
			if (Debug.isDebugBuild) {
				Debug.Log ("Connection error after" + elapsedTime + "seconds: " + www.error);
			}
		} else if (www.text == "\"Incorrect Password.\"") {
			result.status = GetDataResult.EndStatus.ERROR;
			if (Debug.isDebugBuild) {
				Debug.Log ("Connection error: Incorrect Password.");
			}
		} else {
			result.status = GetDataResult.EndStatus.SUCCESS;
			result.responseString = www.text;
		}

		return result.status == GetDataResult.EndStatus.SUCCESS;
	}

	#endregion

	#region Parse Data

	public class ContainerData
	{
		public string key = string.Empty;
		public string value = string.Empty;

		// Multiple values
		public string value1 = string.Empty;
		public string value2 = string.Empty;
		public string value3 = string.Empty;

		// Cross promotion
		public string name = string.Empty;
		public string thumb = string.Empty;
		public string googlePlay = string.Empty;
		public string iTunes = string.Empty;
	}

	[System.Serializable]
	public class ContainerDataCollection
	{
		public ContainerData[] container = new ContainerData[0];
		public Dictionary<string, string>[] dictionary = new Dictionary<string, string>[0];
	}

	public static void parseGeneralSettings (object mObject, string arrayData)
	{
		if (!string.IsNullOrEmpty (arrayData)) {
			try {
				arrayData = "{\"container\":" + arrayData + "}";
				var containerArray = new ContainerDataCollection ();
				JsonConvert.PopulateObject (arrayData, containerArray);
				foreach (var objectData in containerArray.container) {
					Utils.SetField (mObject, objectData.key, objectData.value);
				}
			} catch (Exception e) {
				if (Debug.isDebugBuild) {
					Debug.Log ("Data error: could not parse retrieved data as json. " + e.Message);
				}
			}
		} else {
			if (Debug.isDebugBuild) {
				Debug.Log ("Null string data");
			}
		}
	}

	public static void parseAdCodes (object mObject, string arrayData)
	{
		if (!string.IsNullOrEmpty (arrayData)) {
			try {
				arrayData = "{\"container\":" + arrayData + "}";
				var containerArray = new ContainerDataCollection ();
				JsonConvert.PopulateObject (arrayData, containerArray);
				foreach (var objectData in containerArray.container) {
					Utils.SetField (mObject, objectData.key, new LocalDataObject.PlatformValues () { googlePlay = objectData.googlePlay, iTunes = objectData.iTunes });
				}
			} catch (Exception e) {
				if (Debug.isDebugBuild) {
					Debug.Log ("Data error: could not parse retrieved data as json. " + e.Message);
				}
			}
		} else {
			if (Debug.isDebugBuild) {
				Debug.Log ("Null string data");
			}
		}

	}

	public static void parseStoreSettings (LocalDataObject.StoreSettings storeSettings, string arrayData)
	{
		if (!string.IsNullOrEmpty (arrayData)) {
			try {
				arrayData = "{\"container\":" + arrayData + "}";
				var containerArray = new ContainerDataCollection ();
				JsonConvert.PopulateObject (arrayData, containerArray);
				var diamondPacks = new List<LocalDataObject.StoreSettings.GameCurrency> ();
				var coinPacks = new List<LocalDataObject.StoreSettings.GameCurrency> ();
				for (var i = 0; i < containerArray.container.Length; i++) {
					if (containerArray.container [i].key == "diamondPacks") {
						diamondPacks.Add (new LocalDataObject.StoreSettings.GameCurrency () { skuIndex = int.Parse (containerArray.container [i].value1), value = int.Parse (containerArray.container [i].value2), defaultPrice = float.Parse (containerArray.container [i].value3) });
					} else if (containerArray.container [i].key == "coinPacks") {
						coinPacks.Add (new LocalDataObject.StoreSettings.GameCurrency () { skuIndex = int.Parse (containerArray.container [i].value1), value = int.Parse (containerArray.container [i].value2), defaultPrice = float.Parse (containerArray.container [i].value3) });
					} else {
						Utils.SetField (storeSettings, containerArray.container [i].key, containerArray.container [i].value1);
					}
				}
				storeSettings.diamondPacks = diamondPacks.ToArray ();
				storeSettings.coinPacks = coinPacks.ToArray ();
			} catch (Exception e) {
				if (Debug.isDebugBuild) {
					Debug.Log ("Data error: could not parse retrieved data as json. " + e.Message);
				}
			}
		} else {
			if (Debug.isDebugBuild) {
				Debug.Log ("Null string data");
			}
		}

	}

	public static void parseLocalPrices (ref LocalDataObject.LocalItemsSettings.ItemPrices[] array, string arrayData)
	{
		if (!string.IsNullOrEmpty (arrayData)) {
			try {
				arrayData = "{\"container\":" + arrayData + "}";
				var containerArray = new ContainerDataCollection ();
				JsonConvert.PopulateObject (arrayData, containerArray);
				var prices = new LocalDataObject.LocalItemsSettings.ItemPrices[containerArray.container.Length];
				for (var i = 0; i < containerArray.container.Length; i++) {
					prices [i] = new LocalDataObject.LocalItemsSettings.ItemPrices () {
						name = containerArray.container [i].key,
						priceCoins = int.Parse (containerArray.container [i].value1),
						priceDiamonds = int.Parse (containerArray.container [i].value2)
					};
				}
				array = prices;
			} catch (Exception e) {
				if (Debug.isDebugBuild) {
					Debug.Log ("Data error: could not parse retrieved data as json. " + e.Message);
				}
			}
		} else {
			if (Debug.isDebugBuild) {
				Debug.Log ("Null string data");
			}
		}
	}

	public static void parseArrayDataToList (ref List<LocalDataObject.CrossPromotionSettings.GameThumb> array, string arrayData)
	{
		if (!string.IsNullOrEmpty (arrayData)) {
			try {
				arrayData = "{\"container\":" + arrayData + "}";
				var containerArray = new ContainerDataCollection ();
				JsonConvert.PopulateObject (arrayData, containerArray);
				array = new List<LocalDataObject.CrossPromotionSettings.GameThumb> ();
				for (var i = 0; i < containerArray.container.Length; i++) {
					if (!string.IsNullOrEmpty (containerArray.container [i].name) && !containerArray.container [i].name.Equals (LocalDataManager.Instance.localData.appName)) {
						array.Add (new LocalDataObject.CrossPromotionSettings.GameThumb (containerArray.container [i].name, containerArray.container [i].thumb, containerArray.container [i].googlePlay, containerArray.container [i].iTunes));
					}
				}
			} catch (Exception e) {
				if (Debug.isDebugBuild) {
					Debug.Log ("Data error: could not parse retrieved data as json. " + e.Message);
				}
			}
		} else {
			if (Debug.isDebugBuild) {
				Debug.Log ("Null string data");
			}
		}
	}

	public static void parseArrayDataToDictionary (Dictionary<string, Dictionary<string, string>> dictionary, string arrayData)
	{
		if (!string.IsNullOrEmpty (arrayData)) {
			try {
				// Header row must be the first in the set

				arrayData = "{\"dictionary\":" + arrayData + "}";
				var parsedData = new ContainerDataCollection ();
				JsonConvert.PopulateObject (arrayData, parsedData);
				for (int i = 0; i < parsedData.dictionary.Length; i++) {
					Dictionary<string, string> localDictionary = parsedData.dictionary [i];
					if (i == 0) {
						// Fill header
						foreach (string keyEntry in localDictionary.Keys) {
							if (!dictionary.ContainsKey (keyEntry)) {
								dictionary [keyEntry] = new Dictionary<string, string> ();
							}
						}
					} else {
						// Add Entries
						foreach (string localizedKey in localDictionary.Keys) {
							if (localizedKey != "Key") {
								dictionary [localizedKey] [localDictionary ["Key"]] = localDictionary [localizedKey];
							}
						}
					}
				}
			} catch (Exception e) {
				if (Debug.isDebugBuild) {
					Debug.Log ("Data error: could not parse retrieved data as json. " + e.Message);
				}
			}
		} else {
			if (Debug.isDebugBuild) {
				Debug.Log ("Null string data");
			}
		}
	}

	#endregion

	#region Main Method

	public static void getDataFromSpreadsheet (MonoBehaviour monoBehaviour, int indexString, string worksheetName, string spreadsheetId, string spreadsheetPass, Action<GetDataResult> endAction)
	{
		var result = new GetDataResult ();

		if (string.IsNullOrEmpty (spreadsheetId) || string.IsNullOrEmpty (spreadsheetPass) || string.IsNullOrEmpty (worksheetName)) {
			Debug.Log ("Some");
            result.status = GetDataResult.EndStatus.ERROR;
			endAction.Invoke (result);
			return;
		}

		string connectionString = webServiceUrl + "?ssid=" + spreadsheetId + "&sheet=" + worksheetName + "&pass=" + spreadsheetPass + "&action=GetData";

		if (Application.isPlaying) {
			result.status = GetDataResult.EndStatus.SUCCESS;
			if (BaseDataManager.Instance.persistentObject.localDataStrings != null && BaseDataManager.Instance.persistentObject.localDataStrings.Count > 0) {
				result.responseString = BaseDataManager.Instance.persistentObject.localDataStrings [indexString];
			} else {
				result.responseString = indexString < LocalDataManager.Instance.localDataStrings.Count ? LocalDataManager.Instance.localDataStrings [indexString] : string.Empty;
			}
            endAction.Invoke(result);
		} else {
			loadDataFromWWWonEditor (monoBehaviour, indexString, connectionString, result, endAction);
		}
	}

	static void loadDataFromWWWonEditor (MonoBehaviour monoBehaviour, int indexString, string connectionString, GetDataResult result, Action<GetDataResult> endAction)
	{
	}

	static IEnumerator loadDataFromWWW (int indexString, string connectionString, GetDataResult result, Action<GetDataResult> endAction)
	{

		float elapsedTime = 0;
		var www = new WWW (connectionString);

		loadQueue.Add (www);
		while (!www.isDone) {
			// Constant wait time
			elapsedTime += Time.deltaTime;
			if (elapsedTime >= maxWaitTime) {
				Debug.Log ("Max wait time reached, connection aborted.");
				result.status = GetDataResult.EndStatus.ERROR;
				break;
			}
			yield return null;
		}

		if (checkLoadedWWW (result, www, elapsedTime)) {
			Utils.AddAt (BaseDataManager.Instance.persistentObject.localDataStrings, indexString, result.responseString);
		} else {

			if (BaseDataManager.Instance.persistentObject.localDataStrings != null && BaseDataManager.Instance.persistentObject.localDataStrings.Count > 0) {
				result.responseString = BaseDataManager.Instance.persistentObject.localDataStrings [indexString];
			} else {
				result.responseString = indexString < LocalDataManager.Instance.localDataStrings.Count ? LocalDataManager.Instance.localDataStrings [indexString] : string.Empty;
			}
			
		}
		endAction.Invoke (result);
	}

	public static void onEndLoadData (MonoBehaviour monoBehaviour, Action<GetDataResult> endAction)
	{
		if (Application.isPlaying) {
			monoBehaviour.StartCoroutine (onEndLoad (endAction));
		} else {
			onEndLoadEditor (endAction);
		}
	}

	static void onEndLoadEditor (Action<GetDataResult> endAction)
	{
	}

	static IEnumerator onEndLoad (Action<GetDataResult> endAction)
	{
		GetDataResult result = new GetDataResult ();
		// Verify if all elements are loaded
		bool isLoading = true;
		while (isLoading) {
			isLoading = false;
			int i = loadQueue.Count - 1;

			while (i >= 0) {
				if (!loadQueue [i].isDone) {
					isLoading = true;
					break;
				}

				if (!checkLoadedWWW (result, loadQueue [i], 0)) {
					loadQueue.RemoveAt (i);
					break;
				}

				loadQueue.RemoveAt (i);
				i--;
			}
			yield return null;
		}
		endAction.Invoke (result);
	}

	#endregion
}
