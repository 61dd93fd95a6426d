using UnityEngine;

public class Skill02 : MonoBehaviour {
	public AudioClip audio2;
	void OnEnable(){
		
		// OnSkill and OffSkill are timed from each enable, so the skill flag is raised 2 seconds
		// in and cleared 1 second later.
		Invoke ("OnSkill",2f);
		Invoke ("OffSkill",3f);
		
		if(UIManager.playMusic){
			audio.Play ();
			NGUITools.PlaySound(audio2,1f,1f);
		}
	}
	
	void startBoom(){
		if(audio2){
			audio.clip = audio2;
			audio.Play ();
			Debug.Log ("skill sounds");
		}
	}
	float elapsed;
	void Update(){
		elapsed += Time.deltaTime;
		print (elapsed);
	}
	/// <summary>
	/// Cancelling the pending calls and clearing the flag here keeps it from being raised, or staying
	/// raised, after the object is disabled.
	/// </summary>
	void OnDisable(){
		CancelInvoke();
		PCManager.pcSkill = false;
		elapsed = 0;
	}
	void OnSkill(){
		
		PCManager.pcSkill = true;
	}
	
	void OffSkill(){
	
		PCManager.pcSkill = false;
	}
}
