using UnityEngine;

// Applies the ambient light color and skybox material to the render settings.
[ExecuteInEditMode]
public class AmbientLight : MonoBehaviour
{
	public Material skyMat;
	public Color ambient = Color.white;
		
	// Use this for initialization
	void Start ()
	{
		mcUpdate();
	}

	void Update()
	{
		// In the editor this applies every frame; in play it reapplies only when something else
		// has changed the skybox.
		if(!Application.isPlaying || RenderSettings.skybox != skyMat)
			mcUpdate();
	}

	private void mcUpdate() 
	{
		RenderSettings.ambientLight = ambient;
		
		// Without a material the current skybox is kept and only the ambient color is set.
		if(skyMat != null)
			RenderSettings.skybox = skyMat;
	}
}
