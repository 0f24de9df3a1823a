using UnityEngine;

/// <summary>
/// One effect of an EffectManager: created creationTime after start, kept for stayTime.
/// </summary>
[System.Serializable]
public class EffectData
{
	public GameObject effectPrefab;
	public float creationTime;
	public float stayTime;
}
