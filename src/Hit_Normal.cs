/*
 * Bullet hit handler that plays impact audio, sets hp to zero on every listed DamageManager, then
 * destroys itself.
 */
using UnityEngine;

public class Hit_Normal : AS_BulletHiter {

    public DamageManager[] _Enemy;

    public override void OnHit(RaycastHit hit, AS_Bullet bullet)
    {
        AddAudio(hit.point);

        for (int i = 0; i < _Enemy.Length; i++)
        {
            _Enemy[i].hp = 0;
        }

        base.OnHit(hit, bullet);
        // Unity defers Destroy to the end of the frame, so the base call above still runs on this
        // object.
        Destroy(this.gameObject);
    }

}
