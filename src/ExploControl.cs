/*
 * Plays an optional explosion sound, then spawns each configured part prefab after its own delay
 * at the explosion's position. It destroys its own object only once the slowest part has had time
 * to spawn and burn out.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// One piece of an explosion: a prefab spawned delay seconds after Start, yOffset units above the
/// explosion's position.
/// </summary>
[System.Serializable]
public class ExplosionPart
{
    public GameObject gameObject;
    public float delay;
    public bool hqOnly = false;
    public float yOffset = 0;
}

public class ExploControl : MonoBehaviour{

		public ExplosionPart[] ambientEmitters;
		public AudioClip exploClip;
		public float volume=1;
		
    	void Start ()
    	{
				float maxEnergy = 0;
				
        		// The sound needs a clip, no active player skill, and music turned on.
        		if (exploClip && !PCManager.pcSkill) {
						if(UIManager.playMusic){
							UIManager.PlaySound (exploClip, volume);
						}
				}

        for (int i = 0; i < ambientEmitters.Length; i++) {
						StartCoroutine (InstantiateDelayed (ambientEmitters [i]));
                                                // Lifetime covers the latest part delay plus its
                                                // particle energy, or the delay alone for parts
                                                // without a particle emitter.
                                                maxEnergy = Mathf.Max(maxEnergy, ambientEmitters [i].delay);
                                                if(ambientEmitters[i].gameObject.particleEmitter)
                            maxEnergy = Mathf.Max(maxEnergy, ambientEmitters [i].delay+ambientEmitters[i].gameObject.particleEmitter.maxEnergy);

                }
        // The extra half second keeps the object alive past the last delay, so every
        // InstantiateDelayed coroutine still runs. For example, a part with delay 0 and emitter
        // maxEnergy 2, plus a part with delay 1.5 and no emitter, gives maxEnergy 2 and
        // destruction at 2.5 s.
        Destroy (gameObject, maxEnergy+0.5f);
    }

    	/// <summary>
    	/// Waits out the part's delay, then spawns an independent, unparented copy with no
    	/// rotation.
    	/// </summary>
    	System.Collections.IEnumerator InstantiateDelayed (ExplosionPart part)
    	{
        	yield return new WaitForSeconds (part.delay);
        	Instantiate (part.gameObject, transform.position + Vector3.up * part.yOffset, Quaternion.identity);
    	}
	
	
}
