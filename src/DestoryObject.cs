using UnityEngine;

public class DestoryObject : AS_BulletHiter {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Behaves exactly like AS_BulletHiter.OnHit; this override adds no extra effect.
	/// </summary>
	public override void OnHit (RaycastHit hit, AS_Bullet bullet)
	{
		// call default OnHit so the hit shows in hole marker
		base.OnHit (hit, bullet);
    }
}
