/*
 * Caches its own Rigidbody at start. When DropPerson is called, it activates the assigned _Killer
 * object five seconds later through a coroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class CarAi : MonoBehaviour
{
	[HideInInspector]
	public Rigidbody _SelfRef;

    public GameObject _Killer;
    GameObject _gb;
    Text _DebugText;




    // Use this for initialization
    void Start ()
	{
		_SelfRef = GetComponent< Rigidbody >();
        
    }

    public void DropPerson()
    {
        if (_Killer)
        {
           
            StartCoroutine(WaitForsec());
        }
      
            else
        {
            // If _Killer is not set, this only prints a message and schedules nothing.
            print("Level 1 Killer person references is not set in Inspector");
        }
    }
   

    IEnumerator WaitForsec()
    {
        print("wait begin for 5 sec");
        print("print ");
        yield return new WaitForSeconds(5);
        _Killer.SetActive(true);
        
    }
}
