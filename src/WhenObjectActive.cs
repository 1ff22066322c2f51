using UnityEngine;

public class WhenObjectActive : MonoBehaviour {
    public GameObject ObjectToDeactivate;
    // Use this for initialization
    void Start ()
    {
        ObjectToDeactivate.SetActive(false);
    }
	
    // Update is called once per frame
    void Update ()
    {
        if (gameObject.activeInHierarchy)
        {
            // Hidden again every frame, so anything that shows it is undone on the next Update.
            ObjectToDeactivate.SetActive(false);
        }
    }
}
