/*
 * Plays a monster's animations and attack effect. playAnimation crossfades to a clip and, when
 * asked, returns to stayAniamtion after the clip's length. attack combines that with a skill sound
 * and an attackPrefab instance placed at attackTrans.
 */
using System;
using System.Collections;
using UnityEngine;

public class MonsterBehavior : MonoBehaviour
{
	public CharacterSoundType characterSound;
	public WeaponSoundType weaponSound;
	public string attackAnimation;
	public string stayAniamtion;
	public string beatenAnimation;
	public string dieAnimation;
	public Transform attackTrans;
	public GameObject attackPrefab;
	public GameObject attackHitPrefab;
	public DropBlood dbCom;
	public Animation aniCom;
	public void playAnimation(string pAnimationName, bool pRest = false)
	{
		this.aniCom.CrossFade(pAnimationName);
		float length = this.aniCom[pAnimationName].length;
		if (pRest)
		{
			base.StartCoroutine(this.delayRest(length));
		}
	}
	public void dropBlood(string pDropText)
	{
		this.dbCom.drop(Camera.main, pDropText, base.transform.localPosition + new Vector3(0f, 4f, 4f), 1.5f, Color.red);
	}
	private IEnumerator delayRest(float pDelay)
	{
		yield return new WaitForSeconds(pDelay);
		this.aniCom.CrossFade(this.stayAniamtion);
	}
	public void attack()
	{
		this.playAnimation(this.attackAnimation, true);
		GameData.singleTon().currentSoundMgr.playSkillSound(100005);
		// The effect is parented to attackTrans and reset to its origin and rotation, so it
		// follows that transform.
		GameObject attackEffect = (GameObject)UnityEngine.Object.Instantiate(this.attackPrefab);
		attackEffect.transform.parent = this.attackTrans;
		attackEffect.transform.localPosition = Vector3.zero;
		attackEffect.transform.localRotation = Quaternion.identity;
	}
}
