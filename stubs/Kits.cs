// Stand-ins for the FPS and sniper kits' classes that the game was built on, which can't be had
// here: only the members the scripts call, written from those calls.
using UnityEngine;
using UnityEngine.UI;

public class FPSController : MonoBehaviour
{
	public float minimumX, maximumX, minimumY, maximumY;
	public GameObject GunView;
}

public class FPSInputController : MonoBehaviour { }

public class Gun { public bool Zooming; }

public class GunHanddle : MonoBehaviour
{
	public Slider _SliderZoom;
	public Gun CurrentGun = new Gun ();
	public void MyZoom () { CurrentGun.Zooming = _SliderZoom.value > 0; }
}

public class AS_Bullet : MonoBehaviour { }

public class AS_BulletHiter : MonoBehaviour
{
	public AudioClip Sound;
	/// <summary>Leaves a bullet-hole marker at the hit point.</summary>
	public virtual void OnHit (RaycastHit hit, AS_Bullet bullet) { new GameObject ("BulletHole").transform.position = hit.point; }
	public void AddAudio (Vector3 point) { AudioSource.PlayClipAtPoint (Sound, point); }
}
