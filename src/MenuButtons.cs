/*
 * Drives the menu scenes' UI: Awake checks the loaded scene, and in scene 1 it sets up the main
 * menu while in any other scene it prepares the level-select screen. Button handlers flip settings
 * kept in the shared Storage class, slide panels with LeanTween and load scenes. A black overlay
 * is reordered among its siblings and faded, so it sits in front of an open panel and goes back
 * behind once that panel closes. ShowGoal must run before LoadLevel, since it records the chosen
 * level that LoadLevel turns into Storage.CurrentLevel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

[System.Serializable]
public class MenuButtons : UnityEngine.MonoBehaviour
{
	private int LvlInt;
	private bool InfoToggle;
    private bool StatsToggle;
	private UnityEngine.GameObject InfoScreen;
	private UnityEngine.GameObject GoalPanel;
	public UnityEngine.GameObject BlackScreen;
	public UnityEngine.GameObject SelectPanel;
    public UnityEngine.GameObject StatsScreen;
    [System.NonSerialized]
    public static UnityEngine.GameObject MainMenu;
    [System.NonSerialized]
    public static UnityEngine.GameObject Options;
    [System.NonSerialized]
    public static UnityEngine.GameObject Credits;
    [System.NonSerialized]
    public static UnityEngine.GameObject CompleteText;
	public UnityEngine.GameObject ConfirmPanel;

    public virtual void Awake()
	{
		if (Application.loadedLevel == 1)
		{
			// The label names the mode currently in effect, which matches what MotionToggle writes
			// after each flip.
			if (!Storage.AccelerometerEnabled)
			{
				GameObject.Find("Motion Button").GetComponent<RectTransform>().GetComponentInChildren<Text>().text = "Buttons";
			}
			else
			{
				GameObject.Find("Motion Button").GetComponent<RectTransform>().GetComponentInChildren<Text>().text = "Accel/er";
			}
			
			GameObject GameLogo = GameObject.Find("GAME TITLE");
			LeanTween.scale(GameLogo, new Vector2(1.1f, 1.1f), 0.8f).setLoopPingPong();

			MainMenu = GameObject.Find("MAIN");
			Options = GameObject.Find("OPTIONS");
			Credits = GameObject.Find("CREDITS");
		}
		else
		{
			InfoScreen = GameObject.Find("Information Screen");
			GoalPanel = GameObject.Find("Goals Panel");
			CompleteText = GameObject.Find("Completed Text");
			GoalPanel.SetActive(false);
			InfoScreen.SetActive(false);
			CompleteEffect();
			// Restores the scroll height that LoadLevel saved, so returning from a level shows the
			// same chapter.
			GameObject.Find("ScrollPanel").transform.localPosition = new Vector3(0, Storage.LockToChapter, 0);
			// A chapter that was just unlocked is celebrated once before the levels menu shows.
			ChapterUnlocked Chapter = GameObject.Find("Chapter Unlocked").GetComponent<ChapterUnlocked>();
			Chapter.LevelsMenuCanvas.SetActive(!Storage.ChapterUnlocked);
			Chapter.SoundManager.SetActive(!Storage.ChapterUnlocked);
			Chapter.ChapterUnlockedCanvas.SetActive(Storage.ChapterUnlocked);
			Storage.ChapterUnlocked = false;
		}	
	}

	public virtual void CompleteEffect()
	{
		LeanTween.scale(CompleteText, new Vector2(1.1f, 1.1f), 1.4f).setLoopPingPong();
	}

	public virtual void StartBtn(UnityEngine.GameObject Obj)
	{
		Obj.GetComponent<Rigidbody>().useGravity = true;
		// The 2 s delay lets the object fall under gravity before scene 2 loads.
		Invoke("StartGame", 2);
	}

    public virtual void StartGame()
	{
		Application.LoadLevel(2);
	}

    /// <summary>
    /// This method takes no arguments, so it does not hide MonoBehaviour's
    /// StartCoroutine(IEnumerator) overload that HideGoal, Info and ShowStats use.
    /// </summary>
    public virtual void StartCoroutine()
	{
		BlackScreen = GameObject.Find("Black Screen");
		BlackScreen.GetComponent<Image>().enabled = true;
		//Fades the image to full alpha
		LeanTween.alpha(BlackScreen.GetComponent<RectTransform>(), 1, 0.6f).setDelay(1.4f);
		// An x scale of 1 shows the panel; DropConfirm and UndropConfirm also hide and show panels
		// by setting x scale to 0 or 1.
		SelectPanel.transform.localScale = new Vector3(1, SelectPanel.transform.localScale.y, SelectPanel.transform.localScale.z);
		//Sets comic panel position to outside of the screen
		SelectPanel.transform.localPosition = new Vector3(SelectPanel.transform.localPosition.x, Screen.height, SelectPanel.transform.localPosition.z);
		//Move comic panel to the middle and foward to see it
		LeanTween.moveLocal(SelectPanel, new Vector2(SelectPanel.transform.localPosition.x, 0), 0.6f).setDelay(1.4f);
		SelectPanel.transform.SetAsLastSibling();
	}

    public virtual void DropConfirm()
	{
        SelectPanel.transform.localScale = new Vector3(0, SelectPanel.transform.localScale.y, SelectPanel.transform.localScale.z);
        // ConfirmPanel is looked up here, so UndropConfirm relies on this having run first or on
        // the field being set in the Inspector.
        ConfirmPanel = GameObject.Find("Confirm Panel");
        ConfirmPanel.transform.localScale = new Vector3(1, ConfirmPanel.transform.localScale.y, ConfirmPanel.transform.localScale.z);
        ConfirmPanel.transform.SetAsLastSibling();
	}

    public virtual void UndropConfirm()
	{
        ConfirmPanel.transform.localScale = new Vector3(0, ConfirmPanel.transform.localScale.y, ConfirmPanel.transform.localScale.z);
        SelectPanel.transform.localScale = new Vector3(1, SelectPanel.transform.localScale.y, SelectPanel.transform.localScale.z);
        SelectPanel.transform.SetAsLastSibling();
	}

    public virtual void DeleteProgres()
    {
        // Wipes every saved preference, then calls Storage.Load so Storage is reloaded after the
        // wipe.
        PlayerPrefs.DeleteAll();
        Storage.Load();
    }

    public virtual void OptionsBtn()
	{
		MenuTransitionB(0.2f, MainMenu, Options);
		Storage.CurrentMenu = "Options";
	}

    public virtual void CreditsBtn()
	{
		MenuTransitionB(0.2f, MainMenu, Credits);
		Storage.CurrentMenu = "Credits";
	}

    public virtual void ExitBtn()
	{
	    Application.Quit();
	}

    public virtual void LockButtons()
	{
		//Sets the black fade screen in front of all non clickbale UI elements
		BlackScreen.transform.SetAsLastSibling();
		BlackScreen.GetComponent<Image>().enabled = true;
	}

    public virtual void BackToMain()
	{
		// Any other CurrentMenu value plays no transition but still resets the state to "Main".
		if (Storage.CurrentMenu == "Options")
		{
			MenuTransitionB(0.2f, Options, MainMenu);
		}

		if (Storage.CurrentMenu == "Credits")
		{
			MenuTransitionB(0.2f, Credits, MainMenu);
		}

		Storage.CurrentMenu = "Main";
	}

    public virtual void MotionToggle(RectTransform CurrentButton)
	{
		// The label shows the mode that holds after the flip below: when the accelerometer is
		// enabled the label becomes "Buttons" as the flag turns false.
		if (Storage.AccelerometerEnabled)
		{
			CurrentButton.GetComponentInChildren<Text>().text = "Buttons";
		}
		else
		{
			CurrentButton.GetComponentInChildren<Text>().text = "Accel/er";
		}

		Storage.AccelerometerEnabled = !Storage.AccelerometerEnabled;

		print (Storage.AccelerometerEnabled);
	}

    public virtual void MusicToggle(Button CurrentButton)
	{
		// Red marks music turned off and green marks it on; the flag flips only after both checks,
		// so exactly one colour is applied. MenuSoundManager.Start uses the same red for a
		// disabled setting.
		if (Storage.MusicEnabled)
		{
			CurrentButton.GetComponent<Image>().color = Color.red;
		}

		if (!Storage.MusicEnabled)
		{
			CurrentButton.GetComponent<Image>().color = Color.green;
		}

		Storage.MusicEnabled = !Storage.MusicEnabled;
	}

    public virtual void SFXToggle(Button CurrentButton)
	{
		// Uses the same red-off, green-on scheme as MusicToggle.
		if (Storage.SFXEnabled)
		{
			CurrentButton.GetComponent<Image>().color = Color.red;
		}

		if (!Storage.SFXEnabled)
		{
			CurrentButton.GetComponent<Image>().color = Color.green;
		}

		Storage.SFXEnabled = !Storage.SFXEnabled;
	}

    /// <summary>
    /// LvlNum is 1-based, so index LvlNum - 1 reads this level's entries.
    /// </summary>
    public virtual void ShowGoal(int LvlNum)
	{
		//Deserialize Strings to Ints
		string[] arr = Storage.GoalsAr[LvlNum - 1].Split('x');
		

		// Each goal string holds four numbers separated by 'x', e.g. "10x3x1x0" gives 10 rings, 3
		// stars, 1 gold ring and 0 medallions. int.Parse throws on a non-number, and fewer than
		// four parts throws an index error.
		Storage.GoalRings = int.Parse(arr[0]);
		Storage.GoalStars = int.Parse(arr[1]);

		Storage.GoalGoldRings = int.Parse(arr[2]);
		Storage.GoalStarMedallions = int.Parse(arr[3]);

		//If level is unlocked
		if (Storage.UnlockedLvlsAr[LvlNum - 1])
		{
			// Kept for LoadLevel, which may run later from the goal panel.
			LvlInt = LvlNum;

			// When the next level is already unlocked this one counts as done, so it loads without
			// showing goals. The last level is excluded because the index after it is out of range.
			if (LvlNum != Storage.NumberOfLevels && Storage.UnlockedLvlsAr[LvlNum])
			{
				LoadLevel();
			}
			else
			{
				GoalPanel.SetActive(true);

				//Offset the goal panel beyond the screen.
				float yScreen = Screen.height + InfoScreen.GetComponent<RectTransform>().sizeDelta.y/2;
				GoalPanel.transform.localPosition = new Vector3(GoalPanel.transform.localPosition.x, yScreen, GoalPanel.transform.localPosition.z);
				//Move goal panel to the middle
				LeanTween.moveLocal(GoalPanel, new Vector2(0,0), 0.4f);
				//Fade in black screen
				BlackFadeIn();

				GameObject.Find("Goal Rings Text").GetComponent<Text>().text = "x " + Storage.GoalRings.ToString();
				GameObject.Find("Goal Stars Text").GetComponent<Text>().text = "x " + Storage.GoalStars.ToString();
			}
		}
		//If level is locked
		else
		{
			// A locked level's lock icon, e.g. "Lock7", pulses to double size and back over 0.2 s.
			GameObject Lock = GameObject.Find("Lock" + LvlNum);
			LeanTween.scale(Lock, new Vector2(2, 2), 0.1f);
			LeanTween.scale(Lock, new Vector2(1, 1), 0.1f).setDelay(0.1f);
		}
	}

    public virtual void HideGoal()
	{
		//Fade out black screen
		StartCoroutine(BlackFadeOut());
		//Move panel outside of the screen
		LeanTween.moveLocal(GoalPanel, new Vector2(0, Screen.height + InfoScreen.GetComponent<RectTransform>().sizeDelta.y/2), 0.4f);
	}

    public virtual void LoadLevel()
	{
        // Saved so that Awake can restore this scroll height when the level-select scene loads
        // again.
        Storage.LockToChapter = GameObject.Find("ScrollPanel").transform.localPosition.y;
		GoalPanel.SetActive(false);
		// Offsets the 1-based level by 3, e.g. level 1 gives 4.
		Storage.CurrentLevel = LvlInt + 3;
	
		ActivateLoading();
	}

    public virtual void Info()
	{
		// InfoToggle tracks whether the panel is open; each call opens or closes the panel and
		// flips the flag.
		if (!InfoToggle)
		{
			InfoScreen.SetActive(true);
			BlackFadeIn();
			//Offset the info panel beyond the screen
			float yPosition = Screen.height + (InfoScreen.GetComponent<RectTransform>().sizeDelta.y/2);
			InfoScreen.transform.localPosition = new Vector3(InfoScreen.transform.localPosition.x, yPosition, InfoScreen.transform.localPosition.z);
			//Move info panel to the top
			LeanTween.moveLocal(InfoScreen, new Vector2(0,-25), 0.4f);

			// Scrolling and the back button are disabled while the panel is open and are
			// re-enabled when it closes.
			GameObject.Find("Panel").GetComponent<ScrollRect>().enabled = false;
			GameObject.Find("BackToMainBtn").GetComponent<Button>().enabled = false;
		}
		else
		{
			StartCoroutine( BlackFadeOut());
			//Move panel outside of the screen
			LeanTween.moveLocal(InfoScreen, new Vector2(0, Screen.height + InfoScreen.GetComponent<RectTransform>().sizeDelta.y/2), 0.4f);
			GameObject.Find("Panel").GetComponent<ScrollRect>().enabled = true;
			GameObject.Find("BackToMainBtn").GetComponent<Button>().enabled = true;
			InfoScreen.SetActive(false);
		}

		InfoToggle = !InfoToggle;
	}

    public virtual void BackToMainMenu()
	{
		Application.LoadLevel(1);
	}

    public virtual void RateApp() => Application.OpenURL("https://play.google.com/store/apps/details?id=com.ExampleStudio.RollingOrangeFREE&hl=en");

    public virtual void LikePage() => Application.OpenURL("https://www.facebook.com/ExampleStudioGames/");

    public virtual void ShowStats()
    {
        // Works as an open/close toggle like Info, tracked by StatsToggle.
        if (!StatsToggle)
        {
            StatsScreen.SetActive(true);
            BlackFadeIn();
            //Offset the stats panel beyond the screen
            float yPosition = Screen.height + (InfoScreen.GetComponent<RectTransform>().sizeDelta.y / 2);
            StatsScreen.transform.localPosition = new Vector3(StatsScreen.transform.localPosition.x, yPosition, StatsScreen.transform.localPosition.z);
            //Move stats panel to the top
            LeanTween.moveLocal(StatsScreen, new Vector2(0, -25), 0.4f);
        }
        else
        {
            LeanTween.moveLocal(StatsScreen, new Vector2(0, Screen.height + InfoScreen.GetComponent<RectTransform>().sizeDelta.y / 2), 0.4f);
            StatsScreen.SetActive(false);
            StartCoroutine(BlackFadeOut());
        }
        StatsToggle = !StatsToggle;
    }

    public virtual void LeaderBoards() => GPServices.GPServicesInstance.ShowLeaderboards();

    public virtual void ChangeMenu(GameObject from, GameObject to)
	{
		// Turns the old menu edge-on about Y, then rotates the new one flat once that 0.2 s turn
		// has finished.
		LeanTween.rotate(from, new Vector2(0,90), 0.2f);
		LeanTween.rotate(to, new Vector2(0,0), 0.5f).setDelay(0.2f);
	}

    public virtual void MenuTransition(float time, GameObject to)
	{
		// Moves the target three places earlier among its siblings, then scales it up to 1.4 and
		// back down to 1.2, each step taking time seconds.
		to.transform.SetSiblingIndex(to.transform.GetSiblingIndex() - 3);
		LeanTween.scale(to, new Vector2(1.4f, 1.4f),time);
		LeanTween.scale(to, new Vector2(1.2f, 1.2f),time).setDelay(time);
	}

    public virtual void MenuTransitionB(float time, GameObject from, GameObject to)
	{
		// Integer Random.Range excludes the upper bound, so this yields 1 or 2, and the new menu
		// starts 1000 units to the left or right with equal odds.
		if (Random.Range(1,3) == 1)
		{
			to.transform.localPosition = new Vector3(to.transform.localPosition.x - 1000, to.transform.localPosition.y, to.transform.localPosition.z);
		}
		else
		{
			to.transform.localPosition = new Vector3(to.transform.localPosition.x + 1000, to.transform.localPosition.y, to.transform.localPosition.z);
		}

		// Placed after the old menu in sibling order so it draws over it while it slides to x = 0.
		to.transform.SetSiblingIndex(from.transform.GetSiblingIndex() + 5);
        LeanTween.moveLocal(to, new Vector2(0, to.transform.localPosition.y ), time);
	}

    public virtual void ActivateLoading()
	{
		BlackScreen.GetComponent<RectTransform>().SetSiblingIndex( 2 );
		// Enabling the Loading component on the loading screen hands the scene change over to it.
		GameObject.Find("Loading Screen").GetComponent<Loading>().enabled = true;
	}

    public virtual void BlackFadeIn()
	{
		//Move to frontier
		BlackScreen.GetComponent<RectTransform>().SetSiblingIndex( 3 );
		//Fade in to a 0.9 alpha
		LeanTween.alpha(BlackScreen.GetComponent<RectTransform>(), 0.9f, 0.6f);
	}

    /// <summary>
    /// Must be run through StartCoroutine. The 0.6 s wait matches the fade, so the overlay leaves
    /// the front only once it is transparent.
    /// </summary>
    public virtual IEnumerator BlackFadeOut()
	{
		//Fade out to zero alpha
		LeanTween.alpha(BlackScreen.GetComponent<RectTransform>(), 0, 0.6f);
		//Delay until animation done
		yield return new WaitForSeconds(0.6f);
		//Move it to last branch
		BlackScreen.GetComponent<RectTransform>().SetSiblingIndex( 0 );
	}

    public virtual void Main(){}
}
