/*
 * Keeps a UI Text showing localized text: on enable it hands updateText to LocalDataManager as a
 * callback, updateText rebuilds the text as prefix + localized key + suffix, and updateKey goes
 * the other way, deriving the key from the current text.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizationElement : MonoBehaviour {
	public string key;
	public bool uppercase;
	
	[SerializeField]
	private string mPrefix = " ";
	[SerializeField]
	private string mSufix = " ";
	
	//Propiedades
	public string prefix{
		// A null or whitespace-only value reads as empty, so the default " " adds nothing.
		get{ return (Utils.IsNullOrWhiteSpace(mPrefix) )? string.Empty : mPrefix; }
		set{ mPrefix = value; updateText(); }
	}
	public string sufix{
		get{ return (Utils.IsNullOrWhiteSpace(mSufix) )? string.Empty : mSufix; }
		set{ mSufix = value; updateText(); }
	}
	
	void OnEnable() {
		LocalDataManager.Instance.getLocalData ( updateText );
	}

	void Start () {
	
	}
	
	//Actualizar key por el texto
	public void updateKey(){
		if (GetComponent<Text> () != null) {
			key = LocalDataManager.Instance.localizedKey (GetComponent<Text> ().text);
		}
	}
	
	//Actualizar texto por la key
	public void updateText (){
		// Without a Text component on this GameObject nothing changes.
		if (GetComponent<Text> () != null) {
			GetComponent<Text> ().text = prefix + LocalDataManager.Instance.localizedText (key, uppercase)+sufix;
			GetComponent<Text> ().enabled = false;
			GetComponent<Text> ().enabled = true;
		}
	}
}
