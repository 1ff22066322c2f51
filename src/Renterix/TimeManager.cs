/*
 * Counts a minutes-and-seconds timer down once per second and shows it in a UI text. Start
 * launches a one-second wait that calls CountDown, which calls Start again until time runs out, so
 * each tick schedules the next; Update redraws the text every frame.
 */
namespace Renterix
{
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine.UI;
	using UnityEngine;

	public class TimeManager : MonoBehaviour 
	{
		public Text TimerText;
		public float Minutes;
		public float Seconds;
		public bool _IsTimeOver = false;

		bool flag = true;

		void Start ()
		{
			StartCoroutine (WaitForSec ());
		}

		void Update ()
		{
			// Pads single-digit seconds, so 5 seconds shows as "2:05".
			if (Seconds < 10) 
			{
				TimerText.text = Minutes + ":0" + Seconds;
			}
			if (Seconds > 9) 
			{
				TimerText.text = Minutes + ":" + Seconds;
			}
		}

		public void CountDown ()
		{
			// Borrows a minute: at 2:00 Minutes becomes 1 and Seconds 60, then MinusSeconds brings
			// it to 1:59.
			if (Seconds <= 0) {
				MinusMinute ();
				Seconds = 60;
			}
			if(Minutes >= 0) 
			{
				MinusSeconds ();
			}
			if (Minutes <= 0 && Seconds <= 0) {
                _IsTimeOver = true;                 
                StopTimer ();
			} else {	
				// Restarting the coroutine is what keeps the timer ticking.
				Start ();
			}
			if (Minutes == 3 && Seconds <= 30 && flag) {
				flag = false;
		  }
		}

		public void MinusMinute()
		{
			Minutes--;
			TimerText.text = Minutes + ":0" + Seconds;
		}

		public void MinusSeconds()
		{
			Seconds--;
			TimerText.text = Minutes + (Seconds < 10 ? ":0" : ":") + Seconds;
		}

	    public IEnumerator WaitForSec()
		{
			yield return new WaitForSeconds (1);
			CountDown ();
		}

		/// <summary>
		/// Zeroes both fields so the display reads "0:00".
		/// </summary>
		public void StopTimer()
		{
			Seconds = 0;
			Minutes = 0;
			_IsTimeOver = true;
		}
		public void SetIsTimeOver(bool flag)
		{
			_IsTimeOver = flag;
		}
	}
}
