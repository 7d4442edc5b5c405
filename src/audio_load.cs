/*
 * Draws two on-screen buttons, each passing a fixed path to the assigned SoundManager: one starts
 * background music, the other plays a sound effect.
 */
using UnityEngine;
using Torsato.Lib;
using Torsato.Adventure;

public class audio_load : MonoBehaviour {

	public SoundManager SoundManagerCom;

	void OnGUI(){
		if(GUI.Button(new Rect(10,10,200,200),"bgm load")){
			SoundManagerCom.PlayBgm("bgm/main_theme.mp3");
		}

		if(GUI.Button(new Rect(10,220,200,200),"se load")){
			SoundManagerCom.PlaySe(new AudioData("se/gaya.mp3",AudioData.AudioType.se,AudioData.AudioState.play,false,-1));
		}
	}
}
