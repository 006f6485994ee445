using UnityEngine;
using UnityEngine.UI;

// Classe que guarda os elementos da tabela de testes
public class AdTestElement : MonoBehaviour
{

	/// <summary>
	/// Labels for one provider row: its name, then banner, interstitial and video readiness as TRUE
	/// or FALSE.
	/// </summary>
	public Text title;
	public Text bannerText;
	public Text interstitialText;
	public Text videoText;

	public GameObject bannerButton;
	public GameObject interstitialButton;
	public GameObject videoButton;

	// Use this for initialization
	void Start ()
	{
	
	}
}
