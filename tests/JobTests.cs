using Renterix;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test plays a fresh scene on the engine stand-in's frame loop, as Unity would.
public class JobTests
{
    GameObject _TextDebug, _Canvas, _GunView, _Player, _Spawn, _Fail, _Success;
    GunHanddle _Gun;
    Level _Level;
    TimeManager _Time;

    public JobTests()
    {
        Application.LoadLevel(0);
        Time.timeScale = 1;
        PlayerPrefs.DeleteKey("EnemyDown");
        PlayerPrefs.DeleteKey("LevelNo");
        _TextDebug = new GameObject { tag = "TextDebug" };
        _TextDebug.AddComponent<Text>();
    }

    void BuildLevel(int kills, float seconds)
    {
        _Canvas = new GameObject();
        _GunView = new GameObject();
        _Player = new GameObject();
        _Player.AddComponent<FPSController>().GunView = _GunView;
        _Player.AddComponent<FPSInputController>();
        _Gun = _Player.AddComponent<GunHanddle>();
        _Gun._SliderZoom = new GameObject().AddComponent<Slider>();
        _Gun.CurrentGun.Zooming = true;
        _Spawn = new GameObject();
        _Spawn.transform.position = new Vector3(1, 2, 3);
        _Spawn.transform.rotation = new Quaternion(0, 1, 0, 0);
        _Fail = new GameObject();
        _Fail.SetActive(false);
        _Success = new GameObject();
        _Success.SetActive(false);
        var manager = new GameObject();
        _Time = manager.AddComponent<TimeManager>();
        _Time.TimerText = new GameObject().AddComponent<Text>();
        _Time.Seconds = seconds;
        _Level = manager.AddComponent<Level>();
        _Level._NoKillrequried = kills;
        _Level._ControlCanvas = _Canvas;
        _Level._Player = _Player;
        _Level._postion = _Spawn;
        _Level._FailDailogBox = _Fail;
        _Level._SuccessDailogBox = _Success;
    }

    static DamageManager Enemy(string tag = "Untagged")
    {
        var enemy = new GameObject { tag = tag };
        return enemy.AddComponent<DamageManager>();
    }

    static void Play(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.5f) Engine.Frame(0.5f);
    }

    void AssertEnded(GameObject dialog)
    {
        Assert.False(_Canvas.activeSelf);
        Assert.False(_GunView.activeSelf);
        Assert.False(_Player.GetComponent<FPSInputController>().enabled);
        Assert.False(_Gun.CurrentGun.Zooming);
        Assert.True(dialog.activeSelf);
        Assert.False((dialog == _Fail ? _Success : _Fail).activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void LevelWonByKills()
    {
        BuildLevel(2, 30);
        var barrel = new GameObject().AddComponent<BarrelExplosion>();
        barrel._Explosion = new GameObject();
        barrel._Explosion.SetActive(false);
        barrel._Enemy = new[] { Enemy(), Enemy() };
        Play(1);
        barrel.OnCollisionEnter(new Collision());
        Assert.True(barrel._Explosion.activeSelf);
        Assert.False(barrel.gameObject.activeSelf);
        Play(4);
        Assert.False(_Success.activeSelf);
        Play(2);
        AssertEnded(_Success);
    }
}
