/*
 * Enables the level object that matches the globally selected level and hands it to GameManager.
 * Levels are numbered from 1, so level 1 is array element 0, and sv_ilevelSelected must stay
 * between 1 and the array length.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public static LevelManager staticscript;
    public GameObject[] mg_levelDataArray;
    public int mi_levelSelected;
    public bool mb_istestLevel;

    void OnEnable()
    {
        if (staticscript == null)
        {
            staticscript = this;
        }
        ActivateLevel();
    }

    void OnDisable()
    {
        if (staticscript != null)
        {
            staticscript = null;
        }
    }

    void ActivateLevel()
    {
        Debug.LogError("--------------------ActivateLevel StaticVariables.sv_ilevelSelected=" + StaticVariables.sv_ilevelSelected);
        mg_levelDataArray[StaticVariables.sv_ilevelSelected - 1].SetActive(true);
    }

    void Start()
    {
        // Start runs after OnEnable, so the level sent here is already active.
        SendLevelData();
    }

    void SendLevelData()
    {
        GameManager.staticscript.SetLevelData(mg_levelDataArray[StaticVariables.sv_ilevelSelected - 1]);
    }
}
