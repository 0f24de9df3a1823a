/*
 * At Start, tints this renderer's material with mainColor's RGB and keeps the material's own
 * alpha; _TintColor is used in preference to _Color, and a material with neither is left as it is.
 */
using UnityEngine;

public class MaterialColor : MonoBehaviour 
{
	public Color mainColor = Color.white;
	
	// Use this for initialization
	void Start () 
	{
		if(renderer.material.HasProperty("_TintColor"))
		{
			Color tOriColor = renderer.material.GetColor("_TintColor");
			
			renderer.material.SetColor("_TintColor", new Color(mainColor.r, mainColor.g, mainColor.b, tOriColor.a));
		}           
        else if (renderer.material.HasProperty("_Color"))
        {
			Color tOriColor = renderer.material.GetColor("_Color");
			
			renderer.material.SetColor("_Color", new Color(mainColor.r, mainColor.g, mainColor.b, tOriColor.a));
		}           
	}
	
}
