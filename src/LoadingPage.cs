/*
 * Shows loading progress for the scene named in StaticVariables.sv_sLoadScene. Start empties the
 * progress bar and, after a two-second wait, begins loading that scene asynchronously. Update maps
 * the load progress onto the bar and the percentage text.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class LoadingPage : MonoBehaviour
{
    public Image _progressBar;
    public Text _LoadingText;
    private AsyncOperation _AsyncProcess;
    public GameObject car;
    public Image[] _FootArray;
    public Sprite _enabledSpr;
    public float loadingTime;

    void Awake()
    {
    }

    void Start()
    {
        GameObject _dumyobj = new GameObject();
        iTween.MoveTo(_dumyobj, iTween.Hash(
           "x", 10,

            "time", 1.0f

        ));

        if (_progressBar)
        {
            _progressBar.fillAmount = 0.0f;
        }
        StartCoroutine(ChangeSceneWithDelay(2.0f));

    }
    
    IEnumerator ChangeSceneWithDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        _AsyncProcess = SceneManager.LoadSceneAsync(StaticVariables.sv_sLoadScene);
        // True lets the scene switch in as soon as loading completes.
        _AsyncProcess.allowSceneActivation = true;
    }
    void Update()
    {

        if (_AsyncProcess != null)
        {

            if (_progressBar.fillAmount <= 1f)
            {
                // Unity reports progress only up to 0.9 before activation, so dividing by 0.9
                // scales it to 0..1. A progress of 0.45 gives a half-filled bar and "Loading...
                // 50%".
                _progressBar.fillAmount = _AsyncProcess.progress / 0.9f;
                _LoadingText.text = "Loading... " + Mathf.FloorToInt(_AsyncProcess.progress / 0.9f * 100) + "%";
        
            }
        }


    }
}
