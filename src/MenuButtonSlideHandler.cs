/*
 * Slides the main menu's more-games, store and settings buttons in to their inspector positions or
 * out to the left, each with its own delay, through their SlideUI components.
 */
using UnityEngine;

public class MenuButtonSlideHandler : MonoBehaviour
{
    /// <summary>
    /// The first enabled instance is stored here for other scripts; OnDisable clears it.
    /// </summary>
    public static MenuButtonSlideHandler staticscript;
    [Header("Menu Button SLide Effect")]
    public SlideUI script_play;
    public SlideUI script_moreGames;
    public SlideUI script_settings;
    public SlideUI script_store;
    [Header("Menu Button SLide positions")]
    public Vector2 mv_playPosi;
    public Vector2 mv_mgPosi;
    public Vector2 mv_storePosi;
    public Vector2 mv_stsPosi;
    public float mf_animationTime;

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


    }
    public void CallMenuButtonSlide(float playDelay, float mgDelay, float storeDelay, float stsDelay)
    {
        // All three buttons share mf_animationTime as the first value, while the per-button delay
        // arguments stagger them.
        script_moreGames.SetSlideValue(mf_animationTime, mgDelay, mv_mgPosi);
        script_store.SetSlideValue(mf_animationTime, storeDelay, mv_storePosi);
        script_settings.SetSlideValue(mf_animationTime, stsDelay, mv_stsPosi);
    }
    public void OutMenuButton(float playDelay, float mgDelay, float storeDelay, float stsDelay)
    {
        // All three buttons leave to x -2000, y 121, with a fixed first value of 1 instead of
        // mf_animationTime.
        script_moreGames.SetSlideValue(1f, mgDelay, new Vector2(-2000, 121f));
        script_store.SetSlideValue(1f, storeDelay, new Vector2(-2000, 121f));
        script_settings.SetSlideValue(1f, stsDelay, new Vector2(-2000, 121f));
    }

}
