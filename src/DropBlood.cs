using System.Collections;
using UnityEngine;

/// <summary>
/// Floating damage text: a label that rises from a point and goes after a time.
/// </summary>
public class DropBlood : MonoBehaviour
{
	public void drop(Camera pCamera, string pText, Vector3 pPosition, float pTime, Color pColor)
	{
		UILabel tLabel = new GameObject("dropBlood").AddComponent<UILabel>();
		tLabel.transform.parent = transform;
		tLabel.transform.position = pPosition;
		tLabel.text = pText;
		tLabel.color = pColor;
		StartCoroutine(rise(tLabel.transform, pTime));
		Destroy(tLabel.gameObject, pTime);
	}

	private IEnumerator rise(Transform pLabel, float pTime)
	{
		while (pLabel != null)
		{
			pLabel.localPosition = pLabel.localPosition + Vector3.up * (Time.deltaTime / pTime);
			yield return null;
		}
	}
}
