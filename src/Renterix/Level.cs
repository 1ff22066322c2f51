/*
 * Runs one level: it places and limits the player at start, then polls each frame for an end
 * condition and plays an end sequence that ends on a fail or success dialog. The time-over flag
 * comes from TimeManager, and kills and civilian deaths are read from the PlayerPrefs keys
 * "EnemyDown" and "CivilianDead". When a condition fires, WaitForSec hides the controls, and then
 * LevelEnd shows the dialog and sets Time.timeScale to 0. _LevelEnd carries the outcome between
 * them.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

namespace Renterix
{
    public class Level : MonoBehaviour
    {
        private TimeManager _TimeManager;
        public GameObject _postion,_FailDailogBox,_SuccessDailogBox,_ObjectiveDailogBox,_Player;
        private FPSController _FPSController;
        private GunHanddle _Gun;
        public float _Rotation;
        /// <summary>
        /// With the defaults of ±360 the look range is effectively unlimited. Start copies
        /// Left/Right into the X limits and Up/Down into the Y limits.
        /// </summary>
        public float _LeftXAngle = -360, _RightXAngle = 360, _UpYAngle = -360, _DownYAngle = 360;
        GameObject _Scope;
        private FPSInputController _FPSInputController;
        private GameObject _gb;
        private Text _DebugText;
        /// <summary>
        /// True means the pending end is a failure, and false means success.
        /// </summary>
        public bool _LevelEnd = true;
        /// <summary>
        /// Success needs the "EnemyDown" value to equal this number exactly.
        /// </summary>
        public int _NoKillrequried;
        public GameObject _ControlCanvas;

        void Awake()
        {
            // Clearing this first keeps a stale value of 1 from failing the level on the first
            // frame.
            PlayerPrefs.SetInt("CivilianDead", 0);
        }

        void Start ()
        {
            _gb = GameObject.FindWithTag("TextDebug");
            _Scope = GameObject.FindWithTag("Scope");

            _DebugText= _gb.GetComponent<Text>();
            _TimeManager = GetComponent<TimeManager>();

            if (_Player)
            {
                _FPSInputController = _Player.GetComponent<FPSInputController>();
                _FPSController = _Player.GetComponent<FPSController>();
                _Gun = _Player.GetComponent<GunHanddle>();
                _FPSController.minimumX = _LeftXAngle;
                _FPSController.maximumX = _RightXAngle;
                _FPSController.minimumY =  _UpYAngle;
                _FPSController.maximumY =  _DownYAngle;

                if (_postion)
                {
                    _Player.transform.position = _postion.transform.position;
                    _Player.transform.rotation = _postion.transform.rotation;
                }
            }
        }

        void Update ()
        {

            // Time-over is checked first, so it wins over a kill-count success in the same frame.
            if (_TimeManager._IsTimeOver)
            {
                if (_FailDailogBox)
                {
                    _LevelEnd = true;
                }
                StartCoroutine(WaitForSec());
                // The flag stays set until LevelEnd; stopping Update now keeps later frames from
                // restarting the end sequence.
                enabled = false;
            }
            else if (PlayerPrefs.GetInt("EnemyDown") == _NoKillrequried)
            {
                _LevelEnd = false;
                // Resetting the counter stops the success branch from firing again on the next
                // frame.
                PlayerPrefs.SetInt("EnemyDown", 0);
                StartCoroutine(WaitForSec());
            }
            else if (PlayerPrefs.GetInt("CivilianDead") == 1)
            {
                if (_FailDailogBox)
                {
                    _LevelEnd = true;
                }
                StartCoroutine(WaitForSec());
                PlayerPrefs.SetInt("CivilianDead", 0);
            }
        }

        void OnDisable()
        {
            // Disabling this component at the end of the level also clears both counters here.
            PlayerPrefs.DeleteKey("EnemyDown");
            PlayerPrefs.DeleteKey("CivilianDead");
        }
        public void LevelEnd()
        {
            // Setting the zoom slider to -1 and applying it takes the player out of scope view
            // before the dialog appears.
            _Gun._SliderZoom.value = -1;
            _Gun.MyZoom();
            if (_LevelEnd)
            {
                if (_FailDailogBox)
                {
                    _FailDailogBox.SetActive(true);
                }
                _TimeManager._IsTimeOver = false;
                Time.timeScale =0;
            }
            else if(!_LevelEnd)
            {
                _SuccessDailogBox.SetActive(true);
                _NoKillrequried = 0;
                _TimeManager._IsTimeOver = false;
                // After a success the flag goes back to true, so any later call is treated as a
                // failure.
                _LevelEnd = true;
                Time.timeScale = 0;
            }
        }

        public IEnumerator WaitForSec()
        {
            _ControlCanvas.SetActive(false);
            _Gun.CurrentGun.Zooming = false;
            _FPSInputController.enabled = false;
            _FPSController.GunView.gameObject.SetActive(false);
            // The wait uses scaled time, so the dialog appears about 2 + 3 = 5 seconds after the
            // trigger.
            yield return new WaitForSeconds(2);
            Invoke("LevelEnd", 3);
            enabled = false;

        }
    }
}
