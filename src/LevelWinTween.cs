/*
 * Plays the level-win screen. SlideInPanel moves the panel in, waits, then slides the home, next
 * and unlock-all buttons. Badge pops one, two or three medals after a delay. PopFbBtn scales in
 * the like and share buttons and, when the share tween ends, sets the global menu state to
 * LevelWin. Start caches this object's Image for Fade and hides the unlock-all button once the
 * prefs show all 15 levels unlocked. Both coroutines run only when started with StartCoroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelWinTween : MonoBehaviour
{

    /// <summary>
    /// The first instance enabled is stored here for other scripts; OnDisable clears it.
    /// </summary>
    public static LevelWinTween staticscript;


    [Header("Badge GameObject")]
    public GameObject mg_bronze;
    public GameObject mg_silver;
    public GameObject mg_gold;
    [Header("Fb buttons")]
    public GameObject mg_fbLike;
    public GameObject mg_fbShare;
    [Header("Slide UI")]
    public SlideUI script_Panel;
    public SlideUI script_next;
    public SlideUI script_home;
    public SlideUI script_retry;
    public SlideUI script_unlockAll;
    [Header("Slide Position")]
    public Vector2 mv_Panel;
    public Vector2 mv_next;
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
        mImg_alpha = gameObject.GetComponent<Image>();
        // Needs the stored highest level to be 15 and all 15 characters of the unlock string to be
        // '1'.
        if (PlayerPrefs.GetInt(StaticVariables.sv_iprefLevels) == 15 && PlayerPrefs.GetString(StaticVariables.sv_LevelSelectionArray).Equals("111111111111111"))
        {
            PurchaseSuccess_Levels();

        }

    }

    //Badge Pop on LevelComplete
    public IEnumerator Badge(int _badgeGive, float _delay)
    {
        // Waits _delay first. Then 1 gives bronze, 2 adds silver and 3 adds gold, each starting
        // 0.15 seconds after the one before (0.15, 0.30, 0.45). Any other value pops nothing.
        yield return new WaitForSeconds(_delay);
        switch (_badgeGive)
        {
            case 1:
                iTween.ScaleTo(mg_bronze, iTween.Hash("Scale", Vector3.one, "time", 1, "delay", .15f, "Easetype", iTween.EaseType.easeOutElastic));
                break;
            case 2:
                iTween.ScaleTo(mg_bronze, iTween.Hash("Scale", Vector3.one, "time", 1, "delay", .15f, "Easetype", iTween.EaseType.easeOutElastic));
                iTween.ScaleTo(mg_silver, iTween.Hash("Scale", Vector3.one, "time", 1, "delay", .30f, "Easetype", iTween.EaseType.easeOutElastic));
                break;
            case 3:
                iTween.ScaleTo(mg_bronze, iTween.Hash("Scale", Vector3.one, "time", 1, "delay", .15f, "Easetype", iTween.EaseType.easeOutElastic));
                iTween.ScaleTo(mg_silver, iTween.Hash("Scale", Vector3.one, "time", 1, "delay", .30f, "Easetype", iTween.EaseType.easeOutElastic));
                iTween.ScaleTo(mg_gold, iTween.Hash("Scale", Vector3.one, "time", 1, "delay", .45f, "Easetype", iTween.EaseType.easeOutElastic));
                break;
        }


    }

    //FB Buttons Pop effect
    public void PopFbBtn()
    {
        iTween.ScaleTo(mg_fbLike, iTween.Hash("Scale", Vector3.one, "time", 1, "delay", .15f, "Easetype", iTween.EaseType.easeOutQuint));
        // Only the share tween carries the completion callback. Both tweens share the same time
        // and delay, so the state changes once both have finished.
        iTween.ScaleTo(mg_fbShare, iTween.Hash("Scale", Vector3.one, "time", 1, "delay", .15f, "Easetype", iTween.EaseType.easeOutQuint, "OnComplete", "StateChange", "OnCompleteTarget", this.gameObject));
    }

    void StateChange()
    {
        StaticVariables.enum_MenuState = e_MenuState.LevelWin;
    }

    public IEnumerator SlideInPanel(float _delay)
    {
        // The panel gets a near-zero second value, while the buttons follow only after _delay.
        script_Panel.SetSlideValue(1f, 0.01f, mv_Panel);
        yield return new WaitForSeconds(_delay);

        script_home.SetSlideValue(1f, 1f, mv_home);
        script_next.SetSlideValue(1f, 1.3f, mv_next);
        script_unlockAll.SetSlideValue(1f, 0.45f, mv_unlockAll);
    }

    public void PurchaseSuccess_Levels()
    {
        Debug.Log("unlock all levels  suc");
        script_unlockAll.gameObject.SetActive(false);
    }

    public void Fade(float _fromvalue, float _toValue)
    {
        // Tweens alpha between the two values over 0.35 seconds after 0.12 seconds, calling
        // FadeValue on each update. Start must already have cached mImg_alpha.
        iTween.ValueTo(gameObject, iTween.Hash("from", _fromvalue, "to", _toValue, "time", 0.35f, "delay", 0.12f, "onupdatetarget", gameObject, "onupdate", "FadeValue", "easeType", iTween.EaseType.linear));
    }

    void FadeValue(float _value)
    {
        // Keeps the image's colour and replaces only its alpha.
        mImg_alpha.color = new Color(mImg_alpha.color.r, mImg_alpha.color.g, mImg_alpha.color.b, _value);
    }
}
