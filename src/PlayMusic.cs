/*
 * On start, plays the assigned clip once at volume 0.6 when music is on, a clip is set and no
 * player skill is active.
 */
using UnityEngine;

public class PlayMusic : MonoBehaviour {

	public AudioClip Audio;
	void Start () {
		if(UIManager.playMusic && Audio && !PCManager.pcSkill){
			UIManager.PlaySound(Audio,0.6f);
		}
	}
	
}
