/*
 * Handles the in-game UI buttons: pausing, motion-control, music and sound toggles, a yes/no
 * confirmation window for restarting or exiting, and end-of-level transitions. All state lives in
 * static Storage and GameFunctions members, and each toggle updates its button before inverting
 * the stored flag. RestartLevel and ExitLevel open the confirmation window and set RestartTog,
 * which YesBtn reads to pick the scene to load, while NoBtn returns to the pause menu.
 * EndLevelTransition animates the end menu away and then calls whichever method of this class its
 * argument names.
 */
using UnityEngine;
using UnityEngine.UI;

//contains buttons and gameobject functions
[System.Serializable]
public class GamePlayButtons : MonoBehaviour
{
	/// <summary>
	/// Set when a restart is requested and cleared by ExitLevel and YesBtn.
	/// </summary>
	private bool RestartTog = false;
	public virtual void Start () 
	{
		// The screen is kept awake only under accelerometer control, where the on-screen left and
		// right buttons are hidden; button mode restores the system sleep timeout.
		if(Storage.AccelerometerEnabled == false)
		{
			GameObject.Find("Motion").GetComponent<RectTransform>().GetComponentInChildren<Text>().text = "Buttons";
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
		}
		else
		{
			GameObject.Find("Motion").GetComponent<RectTransform>().GetComponentInChildren<Text>().text = "Accel/er";
			
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			
			GameFunctions.LeftButton.SetActive(false);
			GameFunctions.RightButton.SetActive(false);
		}
    }
	
	public virtual void RestartLevel()
	{	
		GameFunctions.PauseMenu.SetActive(false);
		GameFunctions.ConfirmationWindow.SetActive(true);
		RestartTog = true;
	}
	
	public virtual void ChangeMotionType(RectTransform CurrentButton)
	{
		// Branches on the flag's old value and flips it at the end, so switching from buttons
		// shows "Accel/er" and hides the arrow buttons.
		if(Storage.AccelerometerEnabled == true)
		{
			CurrentButton.GetComponentInChildren<Text>().text = "Buttons";
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			GameFunctions.LeftButton.SetActive(true);
			GameFunctions.RightButton.SetActive(true);
		}
		else
		{	
			CurrentButton.GetComponentInChildren<Text>().text = "Accel/er";
			
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			
			GameFunctions.LeftButton.SetActive(false);
			GameFunctions.RightButton.SetActive(false);
		}
		
		Storage.AccelerometerEnabled = !Storage.AccelerometerEnabled;
	}
	
	public virtual void MusicToggle()
	{
		if(Storage.MusicEnabled == true)
		{
			GameFunctions.GamePlayMusicBtn.GetComponent<Image>().color = Color.red;
			SoundManager.ToggleMusic(false);
		}
		
		// The flag is flipped only after both checks, so exactly one of these two blocks runs per
		// call.
		if(Storage.MusicEnabled == false)
		{
			GameFunctions.GamePlayMusicBtn.GetComponent<Image>().color = Color.green;
			SoundManager.ToggleMusic(true);
		}
		
		Storage.MusicEnabled = !Storage.MusicEnabled;
	}
	
	//toogles SFX for sound effects and waterfalls
	public virtual void SFXToggle() 
	{
		// Waterfalls play through their own AudioSource, so they are muted apart from
		// SoundManager; every object tagged Waterfall needs one.
		var waterfalls = GameObject.FindGameObjectsWithTag("Waterfall");
		int i = 0;
		if(Storage.SFXEnabled == true)
		{
			GameFunctions.GamePlaySFXBtn.GetComponent<Image>().color = Color.red;
			SoundManager.ToggleSFX(false);
			for (i = 0; i < (waterfalls.Length); i++)
			{
				waterfalls[i].GetComponent<AudioSource>().enabled = false;
			}
		}
		
		if(Storage.SFXEnabled == false)
		{
			GameFunctions.GamePlaySFXBtn.GetComponent<Image>().color = Color.green;
			SoundManager.ToggleSFX(true);
			for (i = 0; i < (waterfalls.Length); i++)
			{
				waterfalls[i].GetComponent<AudioSource>().enabled = true;
			}
		}
		
		Storage.SFXEnabled = !Storage.SFXEnabled;
	}
	
	//exits level or if called up, opens the following method, YesBtn()
	public virtual void ExitLevel()
	{
		GameFunctions.PauseMenu.SetActive(false);
		GameFunctions.ConfirmationWindow.SetActive(true);
		RestartTog = false;
		// Disabling Play blocks resuming while the window is open; NoBtn enables it again.
		GameFunctions.PlayButton.GetComponent<Button>().enabled = false;
	}
	
	//active when btn Exit is called
	public virtual void YesBtn()
	{
		// With RestartTog set by RestartLevel the current scene reloads; after ExitLevel it is
		// false and scene 2 loads.
		int Level = RestartTog ? Application.loadedLevel : 2;
		RestartTog = false;
		BallBehaviour.start = false;
		SetPickablesToZero();
		
		GameFunctions.Paused = false;
		GameFunctions.CheckPoint = false;
		GameFunctions.ConfirmationWindow.SetActive(false);
		
		// Pause left timeScale at 0, and it is global, so the next scene would start frozen
		// without this.
		Time.timeScale = 1;
		
		Application.LoadLevel(Level);
	}
	
	//when the player selects NO with the buttons poping out when game is exited or paused
	public virtual void NoBtn() 
	{
		GameFunctions.PauseMenu.SetActive(true);
		Vector3 scale = GameFunctions.PauseMenu.transform.localScale;
		scale.x = 1;
		// Puts the pause menu back at full horizontal scale before it is shown again.
		GameFunctions.PauseMenu.transform.localScale = scale;
		GameFunctions.ConfirmationWindow.SetActive(false);
		GameFunctions.PlayButton.GetComponent<Button>().enabled = true;
	}
	
	//pauses the game 
	public virtual void Pause()
	{
		if(GameFunctions.Paused == false)
		{
			GameFunctions.BlackScreen.SetActive(true);
			GameFunctions.Paused = true;
			GameFunctions.PauseButton.SetActive(false);
			GameFunctions.PlayButton.SetActive(true);
			// A timeScale of 0 freezes physics and scaled-time tweens until resume, so the overlay
			// dims in unscaled time.
			Time.timeScale = 0;
			LeanTween.alpha(GameFunctions.BlackScreen.GetComponent<RectTransform>(), 0.9f, 0.5F).setIgnoreTimeScale(true);
			GameFunctions.PauseMenu.SetActive(true);
			GameFunctions.PauseMenu.GetComponent<DropPauseMenu>().enabled = true;
		}
		
		else 
		{
			GameFunctions.Paused = false;
			GameFunctions.PauseButton.SetActive(true);
			GameFunctions.PlayButton.SetActive(false);
		
			Time.timeScale = 1;
			
			// This fade runs in scaled time, which works because timeScale was set back to 1 just
			// above.
			LeanTween.alpha(GameFunctions.BlackScreen.GetComponent<RectTransform>(), 0 , 0.5F);
		}
	}
	
	//ends game and resets all pickups to 0
	public virtual void GameOver()
	{
		Application.LoadLevel(3);
		
		Storage.lives = 2;
		Storage.coins = 0;
		Storage.Rings = 0;
		Storage.Stars = 0;
		GameFunctions.CheckPoint = false;
	}
	
	public virtual void LinkToFullVersion()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.fullversion");
	}

	public virtual void RestartLevelReward()
	{	
		Storage.Rings = 0;
		Storage.Stars = 0;
		Storage.lives = 2;
		Storage.Points = 0;
		GameFunctions.CheckPoint = false;

		// Unlike RetryCoroutine, this also resets lives, points and the checkpoint before
		// reloading.
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public virtual void WatchRewardedVideo()
	{
		AdManager.ShowRewardedVideo();
		// Lives and points are set as soon as the call returns.
		Storage.lives = 3;
		Storage.Points = 0;
	}

	//duh....start coroutine from here
	public virtual void EndLevelTransition(string CoroutineName)
	{
		var EndLvl = GameObject.Find("Ending Line").GetComponent<EndOfLevel>();
		
		EndLvl.Stop();
		GameFunctions.ScreenMsg.SetActive(false);
		
		LeanTween.moveLocal(GameFunctions.EndLvlMenu, new Vector2(0,1000), 0.5F);
		LeanTween.alpha(GameFunctions.BlackScreen.GetComponent<RectTransform>(), 1, 0.4F);
		
		// Invoke looks the method up by name on this component and runs it after one second of
		// scaled time.
		Invoke(CoroutineName, 1F);
	}
	
	public virtual void NextLevel()
	{
		// CurrentLevel is raised first, so the level after this one loads, with its own goals.
		Storage.CurrentLevel++;
		// Goal entries hold rings and stars split by 'x': "12x3" gives 12 rings and 3 stars, and
		// the list starts at level 4, so level 5 reads entry 1.
		string[] arr = Storage.GoalsAr[Storage.CurrentLevel - 4].Split('x');
		Storage.GoalRings = int.Parse(arr[0]);
		Storage.GoalStars = int.Parse(arr[1]);
		SetPickablesToZero();
		Application.LoadLevel(Storage.CurrentLevel);
	}
	
	public virtual void RetryCoroutine()
	{
		SetPickablesToZero();
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public virtual void BackToMenuCoroutine()
	{
		GameFunctions.SaveData();
		SetPickablesToZero();
		Application.LoadLevel(2);
	}
	
	//resets level packables
	public virtual void SetPickablesToZero()
	{
		// Only rings and stars are cleared; coins, lives and points stay as they are.
		Storage.Rings = 0;
		Storage.Stars = 0;
	}
}
