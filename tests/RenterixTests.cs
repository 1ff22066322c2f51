/*
 * Xunit tests that build each scene in code and play it with Engine.Frame, usually in half-second
 * frames. Results are read from state the stub exposes: activeSelf, Time.timeScale, PlayerPrefs
 * and the Application fields. The stub's scene, queued calls, timeScale and PlayerPrefs are
 * static, so the constructor resets them before each test. BuildLevel wires a level as its Unity
 * scene would, and AssertEnded checks the end state that winning and losing share.
 */
using Renterix;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test plays a fresh scene on the engine stand-in's frame loop, as Unity would.
public class RenterixTests
{
    GameObject _Canvas, _GunView, _Player, _Spawn, _Fail, _Success;
    GunHanddle _Gun;
    Level _Level;

    public RenterixTests()
    {
        // LoadLevel runs Engine.Unload, which clears objects and queued Invokes and coroutines
        // left by an earlier test in this process.
        Application.LoadLevel(0);
        Time.timeScale = 1;
        PlayerPrefs.DeleteKey("EnemyDown");
        PlayerPrefs.DeleteKey("LevelNo");
        // Gives every scene the TextDebug-tagged Text that the level scene in Program.cs also has.
        new GameObject { tag = "TextDebug" }.AddComponent<Text>();
    }

    /// <summary>
    /// TimeManager is added before Level on the same object. The frame loop walks components in
    /// order, so the timer's Start and Update run before Level's in each frame.
    /// </summary>
    void BuildLevel(int kills, float seconds)
    {
        _Canvas = new GameObject();
        _GunView = new GameObject();
        _Player = new GameObject();
        _Player.AddComponent<FPSController>().GunView = _GunView;
        _Player.AddComponent<FPSInputController>();
        _Gun = _Player.AddComponent<GunHanddle>();
        _Gun._SliderZoom = new GameObject().AddComponent<Slider>();
        // Starts zoomed, so AssertEnded's check for false shows that the level end turned zoom
        // off.
        _Gun.CurrentGun.Zooming = true;
        _Spawn = new GameObject();
        // Spawn has a non-default position and rotation, so LevelSetUpPlacesPlayer can tell a
        // copied transform from default values.
        _Spawn.transform.position = new Vector3(1, 2, 3);
        _Spawn.transform.rotation = new Quaternion(0, 1, 0, 0);
        _Fail = new GameObject();
        _Fail.SetActive(false);
        _Success = new GameObject();
        _Success.SetActive(false);
        var manager = new GameObject();
        var timer = manager.AddComponent<TimeManager>();
        timer.TimerText = new GameObject().AddComponent<Text>();
        timer.Seconds = seconds;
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
        return new GameObject { tag = tag }.AddComponent<DamageManager>();
    }

    static void Play(float seconds)
    {
        // Runs ceil(seconds / 0.5) frames, so Play(1) is two frames. Because 0.5 is exact in
        // binary, t never drifts. At timeScale 0 frames still run, but game time stays put.
        for (float t = 0; t < seconds; t += 0.5f) Engine.Frame(0.5f);
    }

    /// <summary>
    /// The end state expected for either outcome: canvas and gun view hidden, input off, zoom off,
    /// only the given dialog shown, and the game paused.
    /// </summary>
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
        // Two frames, so the barrel is hit at one game second.
        Play(1);
        barrel.OnCollisionEnter(new Collision());
        Assert.True(barrel._Explosion.activeSelf);
        Assert.False(barrel.gameObject.activeSelf);
        // The success dialog must not appear within 4 s of the hit, but must appear by 6 s.
        Play(4);
        Assert.False(_Success.activeSelf);
        Play(2);
        AssertEnded(_Success);
    }

    [Fact]
    public void LevelLostOnTime()
    {
        // The 1-second limit with no kills must end in failure within 7 s.
        BuildLevel(2, 1);
        Play(7);
        AssertEnded(_Fail);
        // One end sequence only: resumed, the game is not paused again by queued level ends.
        Time.timeScale = 1;
        Play(2);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void LevelLostOnCivilian()
    {
        BuildLevel(2, 30);
        // DamageManager's Update sees hp 0 in the next frame and sets CivilianDead to 1. The
        // failure must follow within 6 s.
        Enemy("Civilian").hp = 0;
        Engine.Frame(0.5f);
        Assert.Equal(1, PlayerPrefs.GetInt("CivilianDead"));
        Play(6);
        AssertEnded(_Fail);
    }

    [Fact]
    public void LevelSetUpPlacesPlayer()
    {
        BuildLevel(2, 30);
        _Level._LeftXAngle = -40;
        _Level._RightXAngle = 40;
        _Level._UpYAngle = -20;
        _Level._DownYAngle = 30;
        // A zero-length frame sends Start and Update once without advancing game time.
        Engine.Frame(0);
        var fps = _Player.GetComponent<FPSController>();
        // Left and right angles map to minimumX and maximumX, and up and down map to minimumY and
        // maximumY.
        Assert.Equal(new[] { -40f, 40, -20, 30 }, new[] { fps.minimumX, fps.maximumX, fps.minimumY, fps.maximumY });
        Assert.Equal(_Spawn.transform.position, _Player.transform.position);
        Assert.Equal(_Spawn.transform.rotation, _Player.transform.rotation);
    }

    [Fact]
    public void CountdownTicksOnceAGameSecond()
    {
        var timer = new GameObject().AddComponent<TimeManager>();
        var text = timer.TimerText = new GameObject().AddComponent<Text>();
        timer.Minutes = 1;
        timer.Seconds = 1;
        // The timer starts at 1:01. After one game second it shows 1:00, and after two it shows
        // 0:59.
        Engine.Frame(1);
        Assert.Equal("1:00", text.text);
        Engine.Frame(1);
        Assert.Equal("0:59", text.text);
        Time.timeScale = 0;
        // With timeScale 0, game time does not advance, so a 5-second frame leaves the display
        // unchanged.
        Engine.Frame(5);
        Assert.Equal("0:59", text.text);
        Time.timeScale = 1;
        // 58 more seconds reach 0:01 without the time being over. One more second gives 0:00 and
        // sets _IsTimeOver.
        Play(58);
        Assert.False(timer._IsTimeOver);
        Play(1);
        Assert.Equal("0:00", text.text);
        Assert.True(timer._IsTimeOver);
    }

    [Fact]
    public void ObjectiveDialogShowsSavedLevelAndPauses()
    {
        // LevelNo 2 is expected to select the second entry of each array, index 1.
        PlayerPrefs.SetInt("LevelNo", 2);
        var dialog = new GameObject();
        dialog.SetActive(false);
        var handler = dialog.AddComponent<ObjectiveHandler>();
        handler._ObjectiveText = new GameObject().AddComponent<Text>();
        handler._ObjectiveImage = new GameObject().AddComponent<Image>();
        handler._ObjectiveStrings = new[] { "first", "second" };
        handler._ObjectiveSprites = new[] { new Sprite(), new Sprite() };
        // Because the handler was added while the object was inactive, activation sends it only
        // OnEnable in this stub.
        dialog.SetActive(true);
        Assert.Equal("second", handler._ObjectiveText.text);
        Assert.Same(handler._ObjectiveSprites[1], handler._ObjectiveImage.overrideSprite);
        Assert.Equal(0, Time.timeScale);
        // Hiding the dialog is expected to resume the game.
        dialog.SetActive(false);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void LevelSelectAndNextLevel()
    {
        var select = new GameObject().AddComponent<LevelSeclection>();
        select.LevelSelected(2);
        // The button index plus one is stored, so index 2 gives level 3, and NextLevel adds one.
        Assert.Equal(3, PlayerPrefs.GetInt("LevelNo"));
        select.NextLevel();
        Assert.Equal(4, PlayerPrefs.GetInt("LevelNo"));
    }

    [Fact]
    public void MenuButtons()
    {
        var ui = new GameObject().AddComponent<UIHelper>();
        ui.UILoadLevel(3);
        // The stub loads nothing, so the Application fields record what each button asked for.
        Assert.Equal(3, Application.loadedLevel);
        ui.UILoadLevel("Menu");
        Assert.Equal("Menu", Application.loadedLevelName);
        ui.ExitGame();
        Assert.True(Application.quitAsked);
        ui.RateUS();
        Assert.Equal("https://profile.example/rate", Application.openedURL);
        ui.Pause(0);
        Assert.Equal(0, Time.timeScale);
        ui.Pause(1);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BulletHits()
    {
        var enemy = Enemy();
        var target = new GameObject().AddComponent<Hit_Normal>();
        target._Enemy = new[] { enemy };
        var point = new Vector3(4, 5, 6);
        target.OnHit(new RaycastHit { point = point }, null);
        // A zero-length frame lets DamageManager's Update act on the hp the hit set.
        Engine.Frame(0);
        Assert.False(enemy.gameObject.activeSelf);
        Assert.Equal(point, GameObject.Find("One shot audio").transform.position);
        Assert.Equal(point, GameObject.Find("BulletHole").transform.position);
        // The stub's bool operator is false once the object is destroyed, so this checks that the
        // hit target destroyed itself.
        Assert.True(!target.gameObject);

        // The first hole is removed from the scene, so Find returns the hole made by the next hit.
        Object.Destroy(GameObject.Find("BulletHole"));
        point = new Vector3(7, 8, 9);
        new GameObject().AddComponent<DestoryObject>().OnHit(new RaycastHit { point = point }, null);
        Assert.Equal(point, GameObject.Find("BulletHole").transform.position);
    }

    [Fact]
    public void ExplosiveTriggerOnlyWhileActive()
    {
        var explosive = new GameObject().AddComponent<EnemyExplosive>();
        var enemy = Enemy();
        explosive._DamageManager = new[] { enemy };
        explosive._EnemyExplosive = new GameObject();
        explosive._EnemyExplosive.SetActive(false);
        Engine.Frame(0);
        // While _EnemyExplosive is inactive, the call must leave the enemy's hp unchanged.
        explosive.Explosion();
        Assert.NotEqual(0, enemy.hp);
        explosive._EnemyExplosive.SetActive(true);
        explosive.Explosion();
        Assert.Equal(0, enemy.hp);
    }

    [Fact]
    public void CarDropShowsKillerFiveSecondsLater()
    {
        var car = new GameObject().AddComponent<CarAi>();
        // Called before _Killer is set, this must not throw.
        car.DropPerson();
        car._Killer = new GameObject();
        car._Killer.SetActive(false);
        car.DropPerson();
        // The killer is queued for five game seconds: still hidden after 4 s, shown after 5 s.
        Play(4);
        Assert.False(car._Killer.activeSelf);
        Play(1);
        Assert.True(car._Killer.activeSelf);
    }

    [Fact]
    public void EnemyAnimationPlaysWalkThenNamedClip()
    {
        var animation = new GameObject().AddComponent<Animation>();
        var enemy = animation.gameObject.AddComponent<EnemyAnimatio>();
        // Start is expected to play WalkForward, and ChangeAnimtion switches to the named clip.
        Engine.Frame(0);
        Assert.True(animation.IsPlaying("WalkForward"));
        enemy.ChangeAnimtion("Die");
        Assert.True(animation.IsPlaying("Die"));
    }

    [Fact]
    public void WhenObjectActiveKeepsTargetHidden()
    {
        var keeper = new GameObject().AddComponent<WhenObjectActive>();
        var target = keeper.ObjectToDeactivate = new GameObject();
        Engine.Frame(0);
        Assert.False(target.activeSelf);
        // Reactivated by hand, the target must be hidden again by the next frame's Update.
        target.SetActive(true);
        Engine.Frame(0);
        Assert.False(target.activeSelf);
    }
}
