using System.Collections.Generic;
using UnityEngine;

// Keeps the clips of the common resources, loaded through ResourceLoader by their paths.
public class CommonResourceManager {

	public static readonly CommonResourceManager Instance = new CommonResourceManager();

	private Dictionary<string,AudioClip> m_pClips = new Dictionary<string,AudioClip>();

	public void Load(JSONObject list){
		foreach(JSONObject path in list.list){
			m_pClips[path.str] = ResourceLoader.LoadAudioClip(path.str);
		}
	}

	public AudioClip GetAudioClip(string path){
		AudioClip clip;
		return m_pClips.TryGetValue(path,out clip) ? clip : m_pClips[path] = ResourceLoader.LoadAudioClip(path);
	}
}
