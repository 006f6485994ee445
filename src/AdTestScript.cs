/*
 * Builds a test table with one row per object in GlobalAdManager's adProviderObjects, and row i
 * always shows provider i. Start labels each row with its provider's name and wires the row's
 * three buttons to that provider's show calls. Update then repaints the row's availability flags
 * every frame.
 */
using UnityEngine;
using UnityEngine.UI;

// Classe que faz setup da tabela e atualiza os valores continuamente
public class AdTestScript : MonoBehaviour
{

	public DynamicTable table;

	// Use this for initialization
	void Start ()
	{
		// Both loops use this count as the bound and index elementsList and adProviderObjects with
		// the same i.
		table.number = GlobalAdManager.Instance.adProviderObjects.Length;

		for (int i = 0; i < table.number; i++) {
			// Each delegate needs its own copy of i. A for loop shares one variable across
			// iterations, so without the copy every button would use the final value,
			// table.number, which is past the array's end.
			int index = i;
			table.elementsList [i].GetComponent<AdTestElement> ().title.text = GlobalAdManager.Instance.adProviderObjects [i].name;
			table.elementsList [i].GetComponent<AdTestElement> ().bannerButton.GetComponent<BaseUIButtonScript> ().onClickAction = delegate {
				// Banner tests always use the BottomCenter alignment and pass no click callback.
				GlobalAdManager.Instance.adProviderObjects [index].GetComponent<AdProviderInterface> ().showBanner ("BottomCenter", null);
			};
			table.elementsList [i].GetComponent<AdTestElement> ().interstitialButton.GetComponent<BaseUIButtonScript> ().onClickAction = delegate {
				GlobalAdManager.Instance.adProviderObjects [index].GetComponent<AdProviderInterface> ().showInterstitial (null, null);
			};
			table.elementsList [i].GetComponent<AdTestElement> ().videoButton.GetComponent<BaseUIButtonScript> ().onClickAction = delegate {
				// The button passes an empty placement and no reward callback. Update checks
				// availability with the rewardedVideo placement.
				GlobalAdManager.Instance.adProviderObjects [index].GetComponent<AdProviderInterface> ().showVideo (string.Empty, null);
			};
		}
	}

	// Update is called once per frame
	void Update ()
	{
	
		// Each availability query runs twice per row every frame, once for the label text and once
		// for its colour: green TRUE or red FALSE.
		for (int i = 0; i < table.number; i++) {
			table.elementsList [i].GetComponent<AdTestElement> ().bannerText.text = GlobalAdManager.Instance.adProviderObjects [i].GetComponent<AdProviderInterface> ().hasBanner () ? "TRUE" : "FALSE";
			table.elementsList [i].GetComponent<AdTestElement> ().bannerText.color = GlobalAdManager.Instance.adProviderObjects [i].GetComponent<AdProviderInterface> ().hasBanner () ? Color.green : Color.red;
			table.elementsList [i].GetComponent<AdTestElement> ().interstitialText.text = GlobalAdManager.Instance.adProviderObjects [i].GetComponent<AdProviderInterface> ().hasInterstitial () ? "TRUE" : "FALSE";
			table.elementsList [i].GetComponent<AdTestElement> ().interstitialText.color = GlobalAdManager.Instance.adProviderObjects [i].GetComponent<AdProviderInterface> ().hasInterstitial () ? Color.green : Color.red;
			table.elementsList [i].GetComponent<AdTestElement> ().videoText.text = GlobalAdManager.Instance.adProviderObjects [i].GetComponent<AdProviderInterface> ().hasVideo ("rewardedVideo") ? "TRUE" : "FALSE";
			table.elementsList [i].GetComponent<AdTestElement> ().videoText.color = GlobalAdManager.Instance.adProviderObjects [i].GetComponent<AdProviderInterface> ().hasVideo ("rewardedVideo") ? Color.green : Color.red;
		}
	}
}
