/*
 * Runs a composite effect: each EffectData goes to its own CreateEffectAfterDelay component, and
 * this object is destroyed after the longest effect ends. A coroutine then steps through
 * shakeOrders, raising hurtEvent and asking the current game to shake, but only while in game.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CameraShakeOrder
{
	public CameraShakeType type;
	public float delayTime;
}

public class EffectManager : MonoBehaviour 
{
	public EffectData[] effects;
	public CameraShakeOrder[] shakeOrders;
	
	public event EventWithNoArgs hurtEvent;
	
	// Use this for initialization
	void Start () 
	{
		if(effects.Length > 0)
		{
			float destroyTime = 0;
			foreach(EffectData tEF in effects)
			{
				//create child effect
				float totalTime = tEF.creationTime + tEF.stayTime;
				if(totalTime > destroyTime)
				{
					destroyTime = totalTime;
				}
				
				CreateEffectAfterDelay tEffect = gameObject.AddComponent<CreateEffectAfterDelay>();
				tEffect.create(tEF);
			}
			// For example, effects ending at 1.5 and 2 seconds give destruction at 5 seconds; with
			// no effects this object is not destroyed here.
			Destroy(gameObject, destroyTime + 3);
		}
		
		StartCoroutine(shakeCam());
	}
	
	IEnumerator shakeCam()
	{
		if(!GameData.singleTon().isInGame)
			yield break; //No shake out of game
		
		if(GameData.singleTon().currentGame == null)
			yield break; //Somehow cant find the game..
		
		foreach(CameraShakeOrder tOrder in shakeOrders)
		{
			// Delays add up, because each wait starts only after the previous order has fired.
			yield return new WaitForSeconds(tOrder.delayTime);
			
			Debugger.print(gameObject.name + " send hurt!!!!");
			if(hurtEvent != null)
            {
				Debugger.print(gameObject.name + "hunt hurt event!!!!");
				hurtEvent();					
			}
			
			if(tOrder.type == CameraShakeType.ShortShake)
			{
				GameData.singleTon().currentGame.shortShake();
			}
			else if(tOrder.type == CameraShakeType.LongShake)
			{
				GameData.singleTon().currentGame.longShake();
			}
		}
	}
}
