/*
 * Drives the level-fail screen's entrance. SlideInPanel slides the panel in, waits, then slides
 * the home, retry and unlock-all buttons, and schedules PopFbBtn. PopFbBtn fades and scales the
 * fail image, and when that tween ends it sets the global menu state to LevelFail. Awake hides the
 * fail image first so it can be revealed later. Fade animates this object's own Image alpha
 * through FadeValue, and the button handlers forward to GameManager.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelFailTween : MonoBehaviour
{

    /// <summary>
    /// The first instance enabled registers itself here for other scripts to reach; OnDisable
    /// clears it.
    /// </summary>
    public static LevelFailTween staticscript;
    [Header("Fail GameObjects")]
    public GameObject mg_fail;
    [Header("Slide UI")]
    public SlideUI script_Panel;
    public SlideUI script_more;
    public SlideUI script_home;
    public SlideUI script_retry;
    public SlideUI script_UnlockAll;
    [Header("Slide Position")]
    public Vector2 mv_Panel;
    public Vector2 mv_more;
    public Vector2 mv_home;
    public Vector2 mv_retry;
    public Vector2 mv_unlockAll;
    private Image mImg_alpha;

    void OnEnable()
    {
        if (staticscript == null)
        {
            staticscript = this;
        }
    }

    void OnDisable()
    {
        if (staticscript != null)
        {
            staticscript = null;
        }
    }

    void Start()
    {
        // Cached for FadeValue, so Fade must not run before Start has set it.
        mImg_alpha = gameObject.GetComponent<Image>();
        // The stored string holds one '1' per bought vehicle; when it matches, the unlock-all
        // button is hidden straight away.
        if (PlayerPrefs.GetString(StaticVariables.sv_prefVehiclesBought).Equals("11111111"))
        {
            PurchaseSuccess_Cars();
            Debug.Log("CheckButtons vehicle");
        }

    }
    void Awake()
    {
        // A zero duration makes the image fully transparent immediately, before any frame is
        // drawn.
        mg_fail.GetComponent<Image>().CrossFadeAlpha(0f, 0f, false);
    }
    public void PopFbBtn()
    {
        mg_fail.GetComponent<Image>().CrossFadeAlpha(1f, 0.1f, false);
        // iTween sends StateChange to this object by name once the scale tween finishes, so the
        // menu state changes only after the pop.
        iTween.ScaleTo(mg_fail, iTween.Hash("Scale", Vector3.one, "time", 0.1f, "delay", 0.15f, "Easetype", iTween.EaseType.easeOutElastic, "OnComplete", "StateChange", "OnCompleteTarget", this.gameObject));
    }

    void StateChange()
    {
        StaticVariables.enum_MenuState = e_MenuState.LevelFail;
    }

    public IEnumerator SlideInPanel(float _delay)
    {
        script_Panel.SetSlideValue(1f, 0.15f, mv_Panel);
        yield return new WaitForSeconds(_delay);

        script_home.SetSlideValue(1f, 0.25f, mv_home);
        script_retry.SetSlideValue(1f, 0.15f, mv_retry);
        script_UnlockAll.SetSlideValue(1f, 0.35f, mv_unlockAll);

        // This is counted from after _delay has elapsed, so the pop starts _delay + 0.85 seconds
        // after the coroutine begins.
        Invoke("PopFbBtn", 0.85f);
    }
    public void PurchaseSuccess_Cars()
    {
        Debug.Log("unlock all cars suc");
        script_UnlockAll.gameObject.SetActive(false);
    }
    public void Fade(float _fromvalue, float _toValue)
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", _fromvalue, "to", _toValue, "time", 0.35f, "delay", 0.12f, "onupdatetarget", gameObject, "onupdate", "FadeValue", "easeType", iTween.EaseType.linear));
    }

    void FadeValue(float _value)
    {
        // Only alpha changes; red, green and blue are read back from the current colour.
        mImg_alpha.color = new Color(mImg_alpha.color.r, mImg_alpha.color.g, mImg_alpha.color.b, _value);
    }
    public void ContinueButtonClicked()
    {
        Debug.Log("ContinueButtonClicked");

        Debug.Log("continue button clicked");
    }

    public void CloseButtonClicked()
    {
        Debug.Log("close button clicked");
        GameManager.staticscript.LevelFail();
    }

    void ShowLFAd()
    {
    }

    public void WatchVideoFree()
    {
    }

    public void ContinueAfterPurchaseClick()
    {
        GameManager.staticscript.RewardVideoAndGo();
        Debug.Log("Continue ");
    }
}
