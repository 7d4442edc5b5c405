/*
 * Runs a boot splash made of a name texture, a progress bar and a status label. Callers show it
 * with Initialize, then set the status with SetGuideImg and feed progress through SetProgress.
 * Only in Loading mode, once the bar is full, Update fades the widget out and deactivates the
 * splash.
 */
using UnityEngine;

public class BootPopup : MonoBehaviour 
{
    public float FadeoutRate=1f;
    public enum GuideType
    {
        Connecting,
        Loading,
        VersionCheck,
    }

    public GameObject ProgressBgObj;
    public UITexture ComNameTex;
    public UITexture ProgressBarTex;
    public UILabel ProgressLbl;

    private UIWidget m_pWidget;

    private GuideType m_eGuideType;

    void Awake()
    {
        m_pWidget=GetComponent<UIWidget>();
        ProgressBgObj.SetActive(false);
        // Sizes the widget to the pixel size of its assigned texture, so mainTexture must be set
        // before Awake runs.
        ComNameTex.width=ComNameTex.mainTexture.width;
        ComNameTex.height=ComNameTex.mainTexture.height;
        ComNameTex.enabled=false;
    }

    public void Initialize()
    {
        ProgressBarTex.fillAmount=0f;
        gameObject.SetActive(true);
        ComNameTex.enabled=true;
        ProgressBgObj.SetActive(true);
        if(m_pWidget!=null)
        {
            m_pWidget.alpha=1f;
        }
    }

    public void SetGuideImg(GuideType type)
    {
        m_eGuideType=type;
        // The label shows the enum member's name, such as "Loading".
        ProgressLbl.text=type.ToString();
    }

    public void SetProgress(float fillAmount)
    {
        ProgressBarTex.fillAmount=fillAmount;
    }

    void Update()
    {
        // Connecting and VersionCheck keep the splash up even with a full bar.
        if(m_eGuideType!=GuideType.Loading)
        {
            return;
        }

        if(ProgressBarTex.fillAmount>=1f)
        {
            if(m_pWidget.alpha>0f)
            {
                // Alpha drops by FadeoutRate per second, so a rate of 1 fades out in about one
                // second. The next frame clamps any negative value to zero.
                m_pWidget.alpha-=Time.deltaTime*FadeoutRate;
            }
            else
            {
                m_pWidget.alpha=0f;
                ComNameTex.enabled=false;
                ProgressBgObj.SetActive(false);
                gameObject.SetActive(false);
            }
        }
    }

    public bool ProgressVisible
    {
        get
        {
            return ProgressBgObj.activeInHierarchy;
        }
        set
        {
            ProgressBgObj.SetActive(value);
        }
    }

    public bool ComNameVisible
    {
        get
        {
            return ComNameTex.enabled;
        }
        set
        {
            ComNameTex.enabled=value;
        }
    }
}
