/*
 * Registers itself as GameData's sound manager in Awake and plays each clip as a one-shot on its
 * AudioSource, loading the clip from Resources by skill id or by the system sound's name.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sounds through its AudioSource.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour
{
	void Awake()
	{
		GameData.singleTon().currentSoundMgr = this;
	}

	public void playSkillSound(int pSkillID)
	{
		// For example, skill 3001 loads "Sound/Skill/3001".
		GetComponent<AudioSource>().PlayOneShot(Resources.Load<AudioClip>("Sound/Skill/" + pSkillID));
	}

	public void playSystemSound(SystemSoundType pType)
	{
		GetComponent<AudioSource>().PlayOneShot(Resources.Load<AudioClip>("Sound/System/" + pType));
	}
}
