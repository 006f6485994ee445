/*
 * Fades all child renderers together through one alpha multiplier. Awake records each material's
 * starting alpha from its _Color or _TintColor property. Setting alpha writes that start value
 * times the multiplier back to the material, so 0.5 on a material that began at 0.8 gives 0.4.
 * Renderer.materials hands out per-renderer material instances, and these are destroyed along with
 * this component.
 */
using System.Collections.Generic;
using UnityEngine;

public class AlphaCollector : MonoBehaviour
{
	private readonly Dictionary<Material, float> materialsDictionary = new Dictionary<Material, float>();

	private float _alpha = 1f;

	public float alpha
	{
		get
		{
			return _alpha;
		}
		set
		{
			_alpha = value;
			foreach (Material key in materialsDictionary.Keys)
			{
				setAlphaMaterial(key, materialsDictionary[key] * value);
			}
		}
	}

	private void Awake()
	{
		foreach (Renderer renderer in GetComponentsInChildren<Renderer>())
		{
			foreach (Material material in renderer.materials)
			{
				// Materials with neither colour property are left out and never faded.
				if (!string.IsNullOrEmpty(getColorName(material)))
				{
					materialsDictionary[material] = material.GetColor(getColorName(material)).a;
				}
			}
		}
	}

	private static void setAlphaMaterial(Material material, float alphaValue)
	{
		Color color = material.GetColor(getColorName(material));
		color.a = alphaValue;
		material.SetColor(getColorName(material), color);
	}

	private static string getColorName(Material material)
	{
		if (material.HasProperty("_Color"))
		{
			return "_Color";
		}
		if (material.HasProperty("_TintColor"))
		{
			return "_TintColor";
		}
		return string.Empty;
	}

	private void OnDestroy()
	{
		foreach (Material key in materialsDictionary.Keys)
		{
			Object.DestroyImmediate(key);
		}
	}
}
