using UnityEngine;

/// <summary>
/// An enemy's or a civilian's health. Once hp reaches 0 it dies, once: a kill adds one to
/// "EnemyDown", a civilian's death sets "CivilianDead" to 1 (Level reads both), and its object
/// is hidden.
/// </summary>
public class DamageManager : MonoBehaviour
{
    public int hp = 100;
    bool _Dead;

    // Update is called once per frame
    void Update()
    {
        if (hp <= 0 && !_Dead)
        {
            _Dead = true;
            if (gameObject.tag == "Civilian")
            {
                PlayerPrefs.SetInt("CivilianDead", 1);
            }
            else
            {
                PlayerPrefs.SetInt("EnemyDown", PlayerPrefs.GetInt("EnemyDown") + 1);
            }
            gameObject.SetActive(false);
        }
    }
}
