/*
 * Sets up and animates a hero model on display. init must run first: it finds the Animation, plays
 * idleName, re-materials and collects the body renderers, and starts randomAction. randomAction
 * overlays a random clip from stateNames every 8 to 15 seconds and then schedules itself again.
 * actSomething plays actionName once, and delayRecover crossfades back to idle after the clip's
 * length.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeroStandBy : MonoBehaviour
{
	public string idleName;
	public string actionName;
	public string[] stateNames;
	private AnimationState curAniState;
	private List<Renderer> toonRenderers;
	private Animation aniCom;
	private bool isPlayingAction;
	public void init()
	{
		this.aniCom = base.GetComponentInChildren<Animation>();
		this.aniCom.Play(this.idleName);
		this.toonRenderers = new List<Renderer>();
		// The GameObject name must contain "_Model", because IndexOf returns -1 otherwise and
		// Substring throws; for "Abc_Model(Clone)" the model name is "Abc".
		string modelName = base.gameObject.name.Substring(0, base.gameObject.name.IndexOf("_Model"));
		Renderer[] renderers = base.GetComponentsInChildren<Renderer>();
		for (int i = 0; i < renderers.Length; i++)
		{
			Renderer renderer = renderers[i];
			if (!renderer.tag.Equals("WeaponEffect"))
			{
				if (!renderer.name.Equals("shadowObject"))
				{
					if (renderer.GetComponent<WeaponTrail>() == null)
					{
						// Weapon parts, found by "wuqi" in the name, share the "Weapons" material
						// and the rest get the material named after the model; a LvBu model keeps
						// its existing materials either way but is still collected.
						if (renderer.name.Contains("wuqi"))
						{
							if (!modelName.Equals("LvBu"))
							{
								renderer.material = ResourceLoader.loadCharacterMaterial("Weapons");
							}
						}
						else if (!modelName.Equals("LvBu"))
						{
							renderer.material = ResourceLoader.loadCharacterMaterial(modelName);
						}
						if (renderer.material.HasProperty("_Outline"))
						{
							renderer.material.SetFloat("_Outline", 0.003f);
						}
						this.toonRenderers.Add(renderer);
					}
				}
			}
		}
		// The int overload of Random.Range excludes its upper bound, so the first overlay comes
		// after 8 to 15 whole seconds.
		base.StartCoroutine(this.randomAction(UnityEngine.Random.Range(8, 16)));
	}
	private void Update()
	{
	}
	private void OnEnable()
	{
	}
	public void actSomething()
	{
		Debugger.print("play animation !!!!");
		if (this.isPlayingAction)
		{
			return;
		}
		this.isPlayingAction = true;
		if (this.aniCom != null)
		{
			this.aniCom.CrossFade(this.actionName);
			float length = this.aniCom[this.actionName].length;
			base.StartCoroutine(this.delayRecover(length));
		}
	}
	private IEnumerator delayRecover(float pDelayTime)
	{
		yield return new WaitForSeconds(pDelayTime);
		this.aniCom.CrossFade(this.idleName);
		this.isPlayingAction = false;
	}
	public List<Renderer> getBodies()
	{
		if (this.toonRenderers == null)
		{
			this.toonRenderers = new List<Renderer>();
			Renderer[] renderers = base.GetComponentsInChildren<Renderer>();
			for (int i = 0; i < renderers.Length; i++)
			{
				Renderer renderer = renderers[i];
				if (renderer.name.Equals("shadowObject"))
				{
					continue;
				}
				this.toonRenderers.Add(renderer);
			}
		}
		return this.toonRenderers;
	}
	private IEnumerator randomAction(float pDelayTime)
	{
		yield return new WaitForSeconds(pDelayTime);
		if (this.curAniState != null)
		{
			this.curAniState.enabled = false;
		}
		// This yields an index in 0..Length-1: with three names, a roll of 97 gives 97 % 3 = 1. An
		// empty stateNames throws here on the modulo by zero.
		int stateIndex = UnityEngine.Random.Range(0, this.stateNames.Length * 50) % this.stateNames.Length;
		string stateName = this.stateNames[stateIndex];
		this.curAniState = this.aniCom[stateName];
		// Layer 2 with additive blending plays the clip once, at 0.8 speed, on top of the idle
		// clip instead of replacing it.
		this.curAniState.layer = 2;
		this.curAniState.blendMode = AnimationBlendMode.Additive;
		this.curAniState.wrapMode = WrapMode.Once;
		this.curAniState.speed = 0.8f;
		this.curAniState.enabled = true;
		this.curAniState.weight = 1f;
		base.StartCoroutine(this.randomAction(UnityEngine.Random.Range(8, 16)));
	}
	public void changeLayerTo(int layerIndex)
	{
		base.gameObject.layer = layerIndex;
		// Without includeInactive, this list holds only the root and its active descendants, so
		// inactive children keep their old layer.
		Transform[] children = base.transform.GetComponentsInChildren<Transform>();
		for (int i = 0; i < children.Length; i++)
		{
			children[i].gameObject.layer = layerIndex;
		}
	}
}
