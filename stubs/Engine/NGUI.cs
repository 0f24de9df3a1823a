// Stand-in for the NGUI interface library (global namespace, as NGUI is; nothing is drawn): the
// widgets keep and show the text, colours, sprites and values that the screens give them.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
	public Color color = Color.white;
	public Color effectColor;

	public override string ToString()
	{
		return "UILabel \"" + text + "\" " + color;
	}
}

public class UIAtlas : Object
{
}

public class UISprite : MonoBehaviour
{
	public UIAtlas atlas;
	public string spriteName;

	public override string ToString()
	{
		return "UISprite " + (atlas == null ? "" : atlas.name + "/") + spriteName;
	}
}

public class UISlider : MonoBehaviour
{
	public float sliderValue;

	public override string ToString()
	{
		return "UISlider " + sliderValue;
	}
}

/// <summary>
/// Lays out its active children in a row, 100 apart, on the frame after repositionNow is set.
/// </summary>
public class UITable : MonoBehaviour
{
	public bool repositionNow;

	void LateUpdate()
	{
		if (!repositionNow)
		{
			return;
		}
		repositionNow = false;
		int i = 0;
		foreach (Transform child in transform.children)
		{
			if (child.gameObject.activeSelf)
			{
				child.localPosition = new Vector3(100 * i++, 0, 0);
			}
		}
	}
}

public class NGUITools
{
	/// <summary>
	/// An instance of prefab under parent, at the parent's origin and on its layer.
	/// </summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.name = prefab.name;
		if (parent != null)
		{
			go.transform.parent = parent.transform;
			go.layer = parent.layer;
		}
		go.transform.localPosition = Vector3.zero;
		return go;
	}
}

/// <summary>
/// Texts by key from Resources/Localization/English.txt, a "key = value" line each; an unknown key
/// gives the key.
/// </summary>
public class Localization
{
	private static Localization mInstance;
	private readonly System.Collections.Generic.Dictionary<string, string> texts = new System.Collections.Generic.Dictionary<string, string>();

	public static Localization instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = new Localization();
				foreach (string line in Resources.Load<TextAsset>("Localization/English").text.Split('\n'))
				{
					int at = line.IndexOf('=');
					if (at > 0)
					{
						mInstance.texts[line.Substring(0, at).Trim()] = line.Substring(at + 1).Trim();
					}
				}
			}
			return mInstance;
		}
	}

	public string Get(string key)
	{
		return texts.ContainsKey(key) ? texts[key] : key;
	}
}

/// <summary>
/// A button's enabled state; the host's send command does the pressing.
/// </summary>
public class UIButtonMessage : MonoBehaviour
{
	public override string ToString()
	{
		return "UIButtonMessage " + (enabled ? "enabled" : "disabled");
	}
}

[RequireComponent(typeof(UIButtonMessage))]
public class UIImageButton : MonoBehaviour
{
	public string normalSprite;
	public string pressedSprite;

	public void setImageName(string normal, string pressed)
	{
		normalSprite = normal;
		pressedSprite = pressed;
	}

	public override string ToString()
	{
		return "UIImageButton " + normalSprite + "/" + pressedSprite;
	}
}

/// <summary>
/// Moves its object to `to` (forward) or back to `from`; the move is done at once.
/// </summary>
public class TweenPosition : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;

	public void Play(bool forward)
	{
		transform.localPosition = forward ? to : from;
	}
}
