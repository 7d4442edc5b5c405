/*
 * Handles the chapter popup's buttons: close and chapter selection, each with its own sound.
 */
using UnityEngine;

public class ChapterPopup : TorsatoBasePopup
{
    public void OnClickCloseBtn()
    {
        m_pSoundMng.PlaySe(Torsato.Lib.SoundManager.eSe.Cancel);
        Close();
    }

    public void OnClickChapterBtn(GameObject btnObj)
    {
        string name=btnObj.name;
        if(name.IndexOf("ChapterBtn")==-1)
        {
            return;
        }

        // Removing ten characters strips "ChapterBtn", so "ChapterBtn3" yields 3.
        int chapter=System.Int32.Parse(name.Remove(0,10));
        Debug.Log("selected chapter = "+chapter);
        m_pSoundMng.PlaySe(Torsato.Lib.SoundManager.eSe.Decide);
    }
}
