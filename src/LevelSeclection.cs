/*
 * Stores the chosen level number in PlayerPrefs under GameConstants.keyForLevel and saves
 * immediately.
 */
using UnityEngine;

public class LevelSeclection : MonoBehaviour
{
// Use this for initialization
    void Start () {
	
    }
	
    // Update is called once per frame
    void Update () {
	
    }

    public void LevelSelected(int _LevelNo)
    {
        // The stored value is one-based, so selecting index 0 writes 1.
        PlayerPrefs.SetInt(GameConstants.keyForLevel, _LevelNo+1);
        PlayerPrefs.Save();
    }

    public void NextLevel()
    {
        int NextLevel = PlayerPrefs.GetInt(GameConstants.keyForLevel, 0)+1;
        PlayerPrefs.SetInt(GameConstants.keyForLevel, NextLevel);
        PlayerPrefs.Save();
    }
}
