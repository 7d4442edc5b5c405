/*
 * Test screen: one button reads the resource_list JSON from Resources, sets the local and remote
 * resource paths, and loads the listed common resources; another returns to the Home scene.
 */
using UnityEngine;

public class test_load : MonoBehaviour {

	void OnGUI(){
		if(GUI.Button(new Rect(10,10,200,200),"common resource load")){
			TextAsset textAssets = Resources.Load ("AdventureData/resource_list") as TextAsset;
			// A missing asset skips loading without an error.
			if(textAssets != null){
				JSONObject jsonAsset = new JSONObject(textAssets.text,-2,false,false);
				ResourceLoader.SetResourcePath( Application.persistentDataPath, "http://203.0.113.10:8081" );
				CommonResourceManager.Instance.Load(jsonAsset);
			}
		}
		if(GUI.Button(new Rect(10,430,200,200),"Return Home")){
			Application.LoadLevel("Home");
		}
	}

	void Update(){
		if( Input.GetKeyDown(KeyCode.Space) ){
			Torsato.Lib.SoundManager.Instance.PlaySe( CommonResourceManager.Instance.GetAudioClip("se/decide.mp3") );
		}
	}
}
