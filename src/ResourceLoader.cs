using System;
using System.IO;
using UnityEngine;

// Loads a resource by its path: the local copy, else a download from the resource server, saved first.
public static class ResourceLoader {

	private static string s_localPath;
	private static string s_serverUrl;

	public static void SetResourcePath(string localPath, string serverUrl){
		s_localPath = localPath;
		s_serverUrl = serverUrl;
	}

	public static AudioClip LoadAudioClip(string path){
		string local = Path.Combine(s_localPath ?? Application.persistentDataPath, path);
		if(!File.Exists(local)){
			// SERVER_URL, where set, points at this machine's server in place of the one handed in.
			WWW download = new WWW((Environment.GetEnvironmentVariable("SERVER_URL") ?? s_serverUrl)+"/"+path);
			if(download.error != null){
				Debug.Log(string.Format("resource {0} error: {1}",path,download.error));
				return null;
			}
			Directory.CreateDirectory(Path.GetDirectoryName(local));
			File.WriteAllBytes(local,download.bytes);
		}
		AudioClip clip = new WWW("file://"+local).audioClip;
		clip.name = path;
		return clip;
	}
}
