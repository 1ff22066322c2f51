/*
 * Finds the Text on the object tagged TextDebug at start. Explosion sets hp to zero on every
 * listed DamageManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyExplosive : MonoBehaviour {

    public DamageManager[] _DamageManager;
    public GameObject _EnemyExplosive;
    GameObject _gb;
    Text _DebugText;



    // Use this for initialization
   void Start()
    {
        _gb = GameObject.FindWithTag("TextDebug");
        _DebugText = _gb.GetComponent<Text>();
        
    }

   public void Explosion()
    {
		// Nothing happens unless _EnemyExplosive is active in the hierarchy.
		if ( _EnemyExplosive.activeInHierarchy )
		{
			if ( _DamageManager != null )
			{
				for(int i = 0; i< _DamageManager.Length; i++)
				{
					_DamageManager[i].hp = 0;
				}
			}
		}
    }
}
