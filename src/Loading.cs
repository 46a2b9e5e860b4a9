/*
 * Loading screen. Start fades in the background and the orange panel, shows a random hint, waits
 * one second, then loads Storage.CurrentLevel in the background with activation held back. A 0.05
 * s poll waits for progress to reach 0.9, changes the text to a tap prompt and starts polling for
 * input. A tap fades the UI out, and 1.2 s later Load lets the new scene activate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class Loading : MonoBehaviour
{
	//Public
	public RectTransform LoadingText;
	public RectTransform OrangeUI;
	public RectTransform HintText;
	//Hidden
	public AsyncOperation async ;
	//Functions
 public IEnumerator Start()
	{
		//Initialize what needs initialization
		InitializeLoading();
		FadeIn(gameObject.GetComponent<RectTransform>(),1,0);
		FadeIn(OrangeUI,1,0);
		HintText.gameObject.SetActive(true);
		ShowHint();
		Color loadingColor = LoadingText.GetComponent<Text>().color;
		loadingColor.a = 1;
		LoadingText.GetComponent<Text>().color = loadingColor;
		// WaitForSeconds uses scaled time, so this wait needs Time.timeScale above zero.
		yield return new WaitForSeconds(1);
		LoadingFunc(Storage.CurrentLevel);
		
	}
	/// <summary>
	/// Every element starts active at alpha 0, so the fades and the later alpha set bring it up
	/// from nothing.
	/// </summary>
	public virtual void InitializeLoading()
	{
		GetComponent<Image>().enabled = true;
		Color backgroundColor = GetComponent<Image>().color;
		backgroundColor.a = 0;
		GetComponent<Image>().color = backgroundColor;
		LoadingText.gameObject.SetActive(true);
		Color loadingColor = LoadingText.GetComponent<Text>().color;
		loadingColor.a = 0;
		LoadingText.GetComponent<Text>().color = loadingColor;
		OrangeUI.gameObject.SetActive(true);
		Color orangeColor = OrangeUI.GetComponent<Image>().color;
		orangeColor.a = 0;
		OrangeUI.GetComponent<Image>().color = orangeColor;
		
	}
	public virtual void LoadingFunc(int NumOfLevel)
	{
		async = Application.LoadLevelAsync(NumOfLevel);
		// While activation is disallowed, Unity stops progress at 0.9. LoadingProgress waits for
		// that value, and the scene only switches once Load sets this back to true.
		async.allowSceneActivation = false;
		InvokeRepeating("LoadingProgress",0,0.05f);

	}
	
	public virtual void LoadingProgress()
	{
		if(async.progress == 0.9f)
		{
			LoadingText.GetComponent<Text>().text = "Tap to Continue";
			CancelInvoke("LoadingProgress");
			StartCoroutine(FadePingPong());
			InvokeRepeating("TouchToStart",0,0.05f);
			
		}
	}
	
	public virtual void Load()
	{
		CancelInvoke("LoadingProgress");
		async.allowSceneActivation = true;
	}
	
	public virtual void TransitionEffect()
	{
		InvokeRepeating("FadeOutText",0,0.05f);
		LeanTween.alpha(OrangeUI,0,0.7f);
	}
	public virtual void FadeOutText()
	{
		Color loadingColor = LoadingText.GetComponent<Text>().color;
		// Each 0.05 s tick lowers alpha by 0.05, so text starting at alpha 1 is clear after 20
		// ticks, about one second, before Load runs at 1.2 s.
		loadingColor.a -= 0.05f;
		LoadingText.GetComponent<Text>().color = loadingColor;
		Color hintColor = HintText.GetComponent<Text>().color;
		hintColor.a -= 0.05f;
		HintText.GetComponent<Text>().color = hintColor;
	}
	
	public virtual void  FadeIn ( RectTransform Reference ,   float time ,   float Delay  ) 
	{
		LeanTween.alpha(Reference,1,time).setDelay(Delay);
	}
	public virtual void ShowHint()
	{
		// Random.Range with ints excludes the upper bound, so 0 to 6 selects any of the seven
		// hints.
		string hint = new string[]{			 
			"For each 100 coins collected you get an extra life",
			"Collect all 10 Rings in a roll to get the Gold Ring",
			"Collect all 2 Stars in a roll to get the Star Coin",
			"Stars are either hidden or hard to take",
			"A gift box may contain an extra life , extra points , coins or... a surprise!!!",
			"You can use environment elements to stop or slow down the orange",
			"Only better progress in a level will be saved"			
		}[Random.Range(0,7)];
		HintText.GetComponent<Text>().text = hint;
	}
	
	public virtual void  TouchToStart ()
	{
		if(Input.anyKey || Input.touchCount>0)
		{
			TransitionEffect();
			CancelInvoke("TouchToStart");
			// The delay lets the text fade and the 0.7 s orange fade finish before the scene
			// appears.
			Invoke("Load",1.2f);
		}
	}
	
	public virtual IEnumerator FadePingPong ()
	{
		yield return new WaitForSeconds(1.4f);
		// After the 1.4 s wait, the first child of the loading text pulses its alpha back and
		// forth without end.
		LeanTween.alpha((RectTransform)LoadingText.GetChild(0),1,1.4f).setLoopPingPong();
	}
}
