// Does Unity's part for one play of level 1: the menu, then the level scene built in code as
// its Unity scene would hold it, played frame by frame on the engine stand-in.
using System;
using Renterix;
using UnityEngine;
using UnityEngine.UI;

// The menu: the level-1 button, then the play button.
var menu = new GameObject("Menu");
menu.AddComponent<LevelSeclection>().LevelSelected(0);
menu.AddComponent<UIHelper>().UILoadLevel(1);

// The level scene.
new GameObject("TextDebug") { tag = "TextDebug" }.AddComponent<Text>();

var objective = new GameObject("ObjectiveDialog");
objective.SetActive(false);
var handler = objective.AddComponent<ObjectiveHandler>();
handler._ObjectiveText = new GameObject("ObjectiveText").AddComponent<Text>();
handler._ObjectiveImage = new GameObject("ObjectiveImage").AddComponent<Image>();
handler._ObjectiveStrings = new[] { "Kill both guards before the time runs out.", "Take out the driver." };
handler._ObjectiveSprites = new[] { new Sprite(), new Sprite() };
objective.SetActive(true);
Console.WriteLine("Objective: " + handler._ObjectiveText.text);
objective.SetActive(false);

var player = new GameObject("Player");
player.AddComponent<FPSController>().GunView = new GameObject("GunView");
player.AddComponent<FPSInputController>();
var gun = player.AddComponent<GunHanddle>();
gun._SliderZoom = new GameObject("ZoomSlider").AddComponent<Slider>();

var fail = new GameObject("FailDialog");
fail.SetActive(false);
var success = new GameObject("SuccessDialog");
success.SetActive(false);

var levelObject = new GameObject("Level");
var timer = levelObject.AddComponent<TimeManager>();
timer.TimerText = new GameObject("TimerText").AddComponent<Text>();
timer.Seconds = 30;
var level = levelObject.AddComponent<Level>();
level._NoKillrequried = 2;
level._FailDailogBox = fail;
level._SuccessDailogBox = success;
level._ControlCanvas = new GameObject("ControlCanvas");
level._Player = player;
level._postion = new GameObject("SpawnPoint");

var enemies = new DamageManager[2];
for (int i = 0; i < enemies.Length; i++)
{
    var enemy = new GameObject("Enemy" + (i + 1));
    enemy.AddComponent<Animation>();
    enemy.AddComponent<EnemyAnimatio>();
    enemies[i] = enemy.AddComponent<DamageManager>();
}

var barrel = new GameObject("Barrel").AddComponent<BarrelExplosion>();
barrel._Enemy = enemies;
barrel._Explosion = new GameObject("Explosion");
barrel._Explosion.SetActive(false);

// Play: frames of 0.5 s; the barrel is hit after 3 s.
for (int frame = 1; Time.timeScale > 0; frame++)
{
    Engine.Frame(0.5f);
    if (frame % 2 == 1) Console.WriteLine("Timer " + timer.TimerText.text);
    if (frame == 6)
    {
        Console.WriteLine("The barrel is hit.");
        barrel.OnCollisionEnter(new Collision());
    }
}
Console.WriteLine((success.activeSelf ? "Success" : fail.activeSelf ? "Fail" : "No") + " dialog shown, game paused, timer " + timer.TimerText.text);

// The success dialog's next-level button.
new GameObject("NextLevelButton").AddComponent<LevelSeclection>().NextLevel();
Console.WriteLine("Saved level: " + PlayerPrefs.GetInt(GameConstants.keyForLevel));
