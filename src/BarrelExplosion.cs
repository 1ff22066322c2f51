/*
 * Shows the explosion object, sets hp to zero on each listed DamageManager, then deactivates the
 * barrel.
 */
using UnityEngine;

public class BarrelExplosion : MonoBehaviour {


    public DamageManager[] _Enemy; 
    public GameObject _Explosion;	
	
	// Update is called once per frame
	void Update () {
		
	}
    public void OnCollisionEnter(Collision col)
    {
        _Explosion.SetActive(true);
        for (int i = 0; i < _Enemy.Length; i++)
        {
            _Enemy[i].hp = 0;
        }
            
        // Deactivating the barrel last stops it from handling further collisions.
        this.gameObject.SetActive(false);
        
    }
}
