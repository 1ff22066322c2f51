using UnityEngine;

public class UIHelper : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void UILoadLevel(int _Sence){
		Application.LoadLevel (_Sence);
	}
	public void UILoadLevel(string _Sence){
		Application.LoadLevel (_Sence);
	}
	public void ExitGame(){

		Application.Quit();
	}

	public void RateUS()

	{
		Application.OpenURL("https://profile.example/rate");

	}
	
public void Pause(float _TimeScale){
		// A scale of 0 also freezes WaitForSeconds, so the countdown pauses too; 1 resumes it.
		Time.timeScale = _TimeScale;
		
}
		

}
