/*
 * Plays the legacy Animation clip named in _animtion at start, and lets callers switch to another
 * clip by name.
 */
using UnityEngine;

public class EnemyAnimatio : MonoBehaviour
{
    private Animation _Animl;

    public string _animtion = "WalkForward";
  


    // Use this for initialization
    void Start()
    {
        _Animl = GetComponent<Animation>();
        _Animl.Play(_animtion);
    }

    public void ChangeAnimtion(string AnimationName)
    {
        _Animl.Play(AnimationName);
    }


}
