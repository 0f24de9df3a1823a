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
