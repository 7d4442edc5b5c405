/*
 * Routes play and stop requests to two AudioSources added in Awake, one for music and one for
 * effects, and Instance points at the last SoundManager to awake. Clips come from
 * CommonResourceManager by path. An eSe plays with PlayOneShot, so it plays over the effect
 * source's current clip without replacing it.
 */
using UnityEngine;
using Torsato.Adventure;

namespace Torsato.Lib
{
	// Plays background music and sound effects; each path's clip comes from CommonResourceManager.
	public class SoundManager : MonoBehaviour
	{
		public enum eSe
		{
			Decide,
			Cancel,
		}

		public static SoundManager Instance;

		private AudioSource m_pBgmSource;
		private AudioSource m_pSeSource;

		void Awake()
		{
			Instance=this;
			m_pBgmSource=gameObject.AddComponent<AudioSource>();
			m_pSeSource=gameObject.AddComponent<AudioSource>();
		}

		public void PlayBgm(string path)
		{
			PlaySe(new AudioData(path,AudioData.AudioType.bgm,AudioData.AudioState.play,true,-1));
		}

		public void PlaySe(AudioData data)
		{
			AudioSource source=data.type==AudioData.AudioType.bgm ? m_pBgmSource : m_pSeSource;
			if(data.state==AudioData.AudioState.stop)
			{
				source.Stop();
				return;
			}
			source.clip=CommonResourceManager.Instance.GetAudioClip(data.path);
			source.loop=data.loop;
			source.Play();
		}

		public void PlaySe(eSe se)
		{
			// Any value other than Decide plays the cancel sound.
			PlaySe(CommonResourceManager.Instance.GetAudioClip(se==eSe.Decide ? "se/decide.mp3" : "se/cancel.mp3"));
		}

		public void PlaySe(AudioClip clip)
		{
			m_pSeSource.PlayOneShot(clip);
		}
	}
}
