using UnityEngine;
using Torsato.Lib;

// Base of the game's popups: the scene's SoundManager, and Close, which hides the popup.
public class TorsatoBasePopup : MonoBehaviour
{
	protected SoundManager m_pSoundMng;

	protected void Awake()
	{
		m_pSoundMng=SoundManager.Instance;
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}
}
