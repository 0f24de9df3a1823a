using System.Collections;
using UnityEngine;

/// <summary>
/// Creates one effect under this object after its creationTime and destroys it after its stayTime.
/// </summary>
public class CreateEffectAfterDelay : MonoBehaviour
{
	public void create(EffectData pData)
	{
		StartCoroutine(delayCreate(pData));
	}

	private IEnumerator delayCreate(EffectData pData)
	{
		yield return new WaitForSeconds(pData.creationTime);

		GameObject tGO = (GameObject)Instantiate(pData.effectPrefab);
		tGO.transform.parent = transform;
		tGO.transform.localPosition = Vector3.zero;
		tGO.transform.localRotation = Quaternion.identity;

		Destroy(tGO, pData.stayTime);
	}
}
