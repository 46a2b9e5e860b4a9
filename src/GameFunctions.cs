/*
 * Runs one level's shared gameplay flow from a single scene object: Awake caches the HUD, menu and
 * player objects by name into static fields, and Start restores checkpoint progress, fills the
 * counters and plays a timed intro that fades in, spawns the ball and flashes a message. The
 * static methods then serve other scripts without an instance, using those cached objects, pooled
 * effects from ObjectPool and the progress values in Storage. Death effects hide or destroy the
 * Orange, LooseLife chooses between reloading the scene and the game-over panel, and SaveData
 * keeps per-level bests in PlayerPrefs and unlocks further levels. Because the fields are static,
 * a call made before Awake runs in the current scene still sees the previous scene's objects,
 * while the CheckPoint flag and its ring and star counts carry over when the scene reloads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

[System.Serializable]
public class GameFunctions : MonoBehaviour {
  /// <summary>
  /// The player ball; every effect method reads its position, so it must still exist when they run.
  /// </summary>
  [System.NonSerialized]
  public static GameObject Orange;
  [System.NonSerialized]
  public static bool Paused;
  [System.NonSerialized]
  public static GameFunctions GameFunctionsInstance;
  public bool ShowUnlockedChapterScreen= false;
  [System.NonSerialized]
  public static GameObject OrangeIcon;
  [System.NonSerialized]
  public static GameObject OrangesNum;
  [System.NonSerialized]
  public static GameObject CoinsNum;
  [System.NonSerialized]
  public static GameObject RingsNum;
  [System.NonSerialized]
  public static GameObject StarsNum;
  [System.NonSerialized]
  public static GameObject PointsNum;
  [System.NonSerialized]
  public static GameObject PauseButton;
  [System.NonSerialized]
  public static GameObject PlayButton;
  [System.NonSerialized]
  public static GameObject ScreenMsg;
  [System.NonSerialized]
  public static GameObject BotPanel;
  [System.NonSerialized]
  public static GameObject PauseMenu;
  [System.NonSerialized]
  public static GameObject BlackScreen;
  [System.NonSerialized]
  public static GameObject LeftButton;
  [System.NonSerialized]
  public static GameObject RightButton;
  [System.NonSerialized]
  public static GameObject ConfirmationWindow;
  [System.NonSerialized]
  public static GameObject ContinuePanel;
  [System.NonSerialized]
  public static GameObject EndLvlMenu;
  [System.NonSerialized]
  public static GameObject NextLvlBtn;
  [System.NonSerialized]
  public static GameObject CongratulationsText;
  [System.NonSerialized]
  public static GameObject RedRingUI;
  [System.NonSerialized]
  public static GameObject FinalRingsNum;
  [System.NonSerialized]
  public static GameObject FinalStarsNum;
  [System.NonSerialized]
  public static GameObject GoldRing;
  [System.NonSerialized]
  public static GameObject StarMedallion;
  [System.NonSerialized]
  public static GameObject FinalPoints;
  [System.NonSerialized]
  public static GameObject BonusPoints;
  [System.NonSerialized]
  public static GameObject ParticleUI;
  [System.NonSerialized]
  public static GameObject ParticleUIA;
  [System.NonSerialized]
  public static GameObject GamePlayMusicBtn;
  [System.NonSerialized]
  public static GameObject GamePlaySFXBtn;
  
  /// <summary>
  /// Static checkpoint state: the flag and counts are written by SetCheckPoint and survive the
  /// scene reload that LooseLife triggers, so Start can restore them.
  /// </summary>
  [System.NonSerialized]
  public static bool CheckPoint= false;
  [System.NonSerialized]
  public static Vector3 CheckPointPosition= Vector3.zero;
  [System.NonSerialized]
  public static int CheckPointRings= 0;
  [System.NonSerialized]
  public static int CheckPointStars= 0;
  
  /// <summary>
  /// Held as an object so that it can also be null: LooseLife treats null and a boxed false alike
  /// as "level still running".
  /// </summary>
  [System.NonSerialized]
  public static object IsLevelFinished;
  
  
  /// <summary>
  /// GameObject.Find only returns active objects, so every object looked up here must start the
  /// scene active; the last three are hidden only after they have been found.
  /// </summary>
  public void Awake () {
    Orange = GameObject.Find("Orange");
    // The checkpoint position is taken from the object named "Rainbow" on every load, so a
    // restored checkpoint always places the ball there.
    CheckPointPosition = GameObject.Find("Rainbow").transform.position;
    
    OrangeIcon = GameObject.Find("Orange Icon");
    OrangesNum = GameObject.Find("Orange Num");
    CoinsNum = GameObject.Find("Coin Num");
    RingsNum = GameObject.Find("Ring Num");
    StarsNum = GameObject.Find("Star Num");
    PointsNum = GameObject.Find("Points Num");
    PauseButton = GameObject.Find("Pause Icon");
    PlayButton = GameObject.Find("Play Icon");
    LeftButton = GameObject.Find("Left Btn");
    RightButton = GameObject.Find("Right Btn");
    ConfirmationWindow = GameObject.Find("Confirmation Window");
    ContinuePanel = GameObject.Find("Reward Panel");
    ScreenMsg = GameObject.Find("Screen Message");
    PauseMenu = GameObject.Find("Pause Menu");
    BotPanel = GameObject.Find("Bottom Panel");
    NextLvlBtn = GameObject.Find("Next Level");	
    BlackScreen = GameObject.Find("Black Screen");
    LeftButton = GameObject.Find("Left Btn");
    RightButton = GameObject.Find("Right Btn");
    GamePlayMusicBtn = GameObject.Find("Music Btn");
    GamePlaySFXBtn = GameObject.Find("Sounds Btn");
    
    EndLvlMenu = GameObject.Find("End Level Menu");
    CongratulationsText = GameObject.Find("Congratulations Text");
    RedRingUI = GameObject.Find("Rings");
    FinalRingsNum = GameObject.Find("Rings Num");
    FinalStarsNum = GameObject.Find("Stars Num");
    GoldRing = GameObject.Find("Gold Ring");
    StarMedallion = GameObject.Find("Star Medallion");
    FinalPoints = GameObject.Find("Final Points");
    BonusPoints = GameObject.Find("Bonus Points");
    
    ParticleUI = GameObject.Find("SU Pickup Large");
    ParticleUIA = GameObject.Find("SU Pickup Large A");
    
    // Locks the screen to landscape for the whole level.
    Screen.orientation = ScreenOrientation.LandscapeLeft;
    
    // Hidden here rather than in the scene, since an inactive object could not have been found
    // above.
    ConfirmationWindow.SetActive(false);
    EndLvlMenu.SetActive(false);
    BonusPoints.SetActive(false);
  }
  
  
  /// <summary>
  /// Intro timeline: the black screen fades over 2 s, the ball appears at about 2 s (spawn starts
  /// at 1 s and takes 1 s), and "ROLL" shows at 3 s.
  /// </summary>
  public IEnumerator Start () {
    GameFunctionsInstance = this;
    // On a checkpoint restart the ball is put at the checkpoint and the rings and stars it had
    // then are restored, instead of the zeros LooseLife left.
    if(CheckPoint==true) {
      Orange.transform.position = CheckPointPosition;
      Vector3 TempPos = Orange.transform.position;
      // Places the ball 3 units further along z than the checkpoint object, so it does not spawn
      // inside it.
      TempPos.z = CheckPointPosition.z + 3;
      Orange.transform.position = TempPos;
      Storage.Rings = CheckPointRings;
      Storage.Stars = CheckPointStars;
      // Green marks a counter whose level goal is already met, for example 10 rings against a goal
      // of 7.
      if (Storage.Rings >= Storage.GoalRings){RingsNum.GetComponent<Text>().color = Color.green;}
      if (Storage.Stars >= Storage.GoalStars){StarsNum.GetComponent<Text>().color = Color.green;}
    }
    OrangesNum.GetComponent<Text>().text = Storage.lives.ToString();
    CoinsNum.GetComponent<Text>().text = Storage.coins.ToString();
    PointsNum.GetComponent<Text>().text = Storage.Points.ToString();
    StarsNum.GetComponent<Text>().text = Storage.Stars.ToString() + "/" + Storage.GoalStars.ToString();
    RingsNum.GetComponent<Text>().text = Storage.Rings.ToString() + "/" + Storage.GoalRings.ToString();
    // Kept hidden until SpawnPlayer re-enables the renderer at the end of its effect.
    Orange.GetComponent<Renderer>().enabled = false;
    // Started without waiting so the fade runs alongside the spawn that follows.
    StartCoroutine (LvlStartEffect ());
    yield return new WaitForSeconds (1.0f);
    StartCoroutine (SpawnPlayer ());
    yield return new WaitForSeconds (1.0f);
    yield return new WaitForSeconds (1.0f);
    ShowMsg ("ROLL");
    StartCoroutine (TextEffect ());
  }
  
  
  /// <summary>
  /// Two-stage spawn lasting 1 s: a particle effect 5 units above the ball, then after 0.5 s a
  /// blast just in front of it, and after another 0.5 s the ball is shown and released.
  /// </summary>
  public static IEnumerator SpawnPlayer () {
    // Freezing the position keeps physics from moving the ball while it is invisible.
    Orange.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
    SoundManager.PlaySound (SoundManager.SoundManagerInstance.SpawnEffect);
    // Stopping before repositioning makes Play start the pooled effect fresh at the new spot
    // rather than continuing an earlier run.
    ObjectPool.SpawnEffect.transform.GetComponent<ParticleSystem>().Stop ();
    ObjectPool.SpawnEffect.transform.position = new Vector3 (Orange.transform.position.x, Orange.transform.position.y + 5, Orange.transform.position.z);
    ObjectPool.SpawnEffect.transform.GetComponent<ParticleSystem>().Play ();
    
    yield return new WaitForSeconds (0.5f);
    ObjectPool.SpawnEffectBlast.transform.GetComponent<ParticleSystem>().Stop ();
    ObjectPool.SpawnEffectBlast.transform.position = new Vector3 (Orange.transform.position.x, Orange.transform.position.y + 0.5f, Orange.transform.position.z - 1);
    ObjectPool.SpawnEffectBlast.transform.GetComponent<ParticleSystem>().Play ();
    
    yield return new WaitForSeconds (0.5f);
    // Only after both effects have started does the ball become visible and free to move.
    Orange.GetComponent<Renderer>().enabled = true;
    Orange.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
  }
  
  
  /// <summary>
  /// Reverse of SpawnPlayer: it zeroes the ball's maximum speed, waits 2 s, then freezes and hides
  /// the ball while the spawn effects play over it.
  /// </summary>
  public static IEnumerator UnSpawnPlayer () {
    BallBehaviour.MaxSpeed = 0;
    yield return new WaitForSeconds (2.0f);
    Orange.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
    ObjectPool.SpawnEffect.transform.position = Orange.transform.position;
    Vector3 TempPos = ObjectPool.SpawnEffect.transform.position;
    TempPos.y = Orange.transform.position.y + 3;
    ObjectPool.SpawnEffect.transform.position = TempPos;
    // Flips the pooled effect 180 degrees about x; the rotation adds to whatever rotation the
    // object already has.
    ObjectPool.SpawnEffect.transform.Rotate (180.0f, 0.0f, 0.0f);
    ObjectPool.SpawnEffectBlast.transform.position = Orange.transform.position;
    ObjectPool.SpawnEffectBlast.transform.GetComponent<ParticleSystem>().Play ();
    Orange.GetComponent<Renderer>().enabled = false;
    SoundManager.PlaySound (SoundManager.SoundManagerInstance.SpawnEffect);
    ObjectPool.SpawnEffect.transform.GetComponent<ParticleSystem>().Play ();
  }
  
  
  /// <summary>
  /// Runs the death sequence: after the sound and a fade to black it spends a life and clears rings
  /// and stars, then either reloads the scene or, once lives fall below zero, shows the continue
  /// panel.
  /// </summary>
  public static IEnumerator LooseLife () {
    // Does nothing once the level has been marked finished, so a death after the goal has been
    // reached costs no life.
    if(IsLevelFinished == null || object.Equals(IsLevelFinished, false)){
      SoundManager.PlaySound (SoundManager.SoundManagerInstance.LooseLife);
      yield return new WaitForSeconds (2.2f);
      BlackScreen.SetActive (true);
      LeanTween.alpha (BlackScreen.GetComponent<RectTransform>(), 1.0f, 1.0f);
      yield return new WaitForSeconds (1.0f);
      BallBehaviour.start = false;
      // The life is taken after the 3.2 s of sound and fade, so the HUD does not change while the
      // screen is still visible.
      Storage.lives--;
      Storage.Rings = 0;
      Storage.Stars = 0;
      // Lives may reach zero and play goes on; only -1 ends the run, for example 0 lives left then
      // a death gives -1.
      if(Storage.lives <= -1){
        // GetInt returns 0 when the key is missing, so the first game always writes a high score;
        // later games write only when the new score is higher.
        if(PlayerPrefs.GetInt("HighScore") == 0 || Storage.Points > PlayerPrefs.GetInt("HighScore")){
          PlayerPrefs.SetInt("HighScore", Storage.Points);}
        ContinuePanel.SetActive (true);
        LeanTween.moveLocal (ContinuePanel, new Vector3 (0.0f, -40.0f, 0.0f), 0.5f);
        // Slides the bottom panel off-screen, but SetActive(false) on the next line hides it
        // straight away.
        LeanTween.move (BotPanel, new Vector3 (BotPanel.transform.position.x, -Screen.height * 2, 0.0f), 1.0f);
        BotPanel.SetActive (false);
        LeanTween.alpha (LeftButton.GetComponent<RectTransform>(), 0.0f, 0.4f);
        LeanTween.alpha (RightButton.GetComponent<RectTransform>(), 0.0f, 0.4f);
        // Without a checkpoint the "Watch Video" button is disabled and drawn at 30% opacity.
        if(CheckPoint==false) {
          GameObject VidRewButton = GameObject.Find("Watch Video");
          Button ButtonComponent = VidRewButton.GetComponent<Button>();
          ButtonComponent.enabled = false;
          Color tmp = VidRewButton.GetComponent<Image>().color;
          tmp.a = 0.3f;
          VidRewButton.GetComponent<Image>().color = tmp;
        }
        CheckPointsAchievements ();
      }
      else{
        // Reloading the scene restarts the level; Start then applies the checkpoint if one was
        // set.
        yield return new WaitForSeconds (1.0f);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
      }
    }
  }
  
  
  /// <summary>
  /// Adds one life and pulses the life icon: it grows to 1.5 in 0.1 s, then shrinks back to 1 over
  /// 0.3 s.
  /// </summary>
  public static void GetLife () {
    SoundManager.PlaySound (SoundManager.SoundManagerInstance.ExtraLife);
    Storage.lives++;
    OrangesNum.GetComponent<Text>().text = Storage.lives.ToString();
    LeanTween.scale (OrangeIcon, new Vector3 (1.5f, 1.5f, 0.0f), 0.1f);
    LeanTween.scale (OrangeIcon, new Vector3 (1.0f, 1.0f, 0.0f), 0.3f).setDelay (0.1f);
  }


  /// <summary>
  /// Stores the level's best rings and stars, keyed by scene build index minus 4, so scene 4 uses
  /// slot 0 and scene 18 uses slot 14.
  /// </summary>
  public static void SaveData () {
    // Only an improvement counts: if the best was 6 and this run got 8, the total grows by 2 and
    // the best becomes 8.
    if (Storage.Rings > Storage.RingsAr[SceneManager.GetActiveScene().buildIndex - 4]) {
      Storage.TotalRings += Storage.Rings - Storage.RingsAr[SceneManager.GetActiveScene().buildIndex - 4];
      Storage.RingsAr[SceneManager.GetActiveScene().buildIndex - 4] = Storage.Rings;
      PlayerPrefsArray.SetIntArray("Rings", Storage.RingsAr);
      // The gold ring is awarded only on an improvement to exactly 10 rings, so replaying a
      // 10-ring level cannot award it twice.
      if (Storage.Rings == 10) {
        Storage.GoldRingsNum++;
        Storage.GoldRingsAr[SceneManager.GetActiveScene().buildIndex - 4] = true;
        PlayerPrefs.SetInt("GoldRingsNum", Storage.GoldRingsNum);
        PlayerPrefsArray.SetBoolArray("GoldRingsAr", Storage.GoldRingsAr);
      }
    }
    if (Storage.Stars > Storage.StarsAr[SceneManager.GetActiveScene().buildIndex - 4]) {
      Storage.TotalStars += Storage.Stars - Storage.StarsAr[SceneManager.GetActiveScene().buildIndex - 4];
      Storage.StarsAr[SceneManager.GetActiveScene().buildIndex - 4] = Storage.Stars;
      PlayerPrefsArray.SetIntArray("Stars", Storage.StarsAr);
      // Likewise the star medallion needs an improvement to exactly 2 stars.
      if (Storage.Stars == 2) {
        Storage.StarMedallionsNum++;
        Storage.StarMedallionsAr[SceneManager.GetActiveScene().buildIndex - 4] = true;
        PlayerPrefs.SetInt("StarMedallionsNum", Storage.StarMedallionsNum);
        PlayerPrefsArray.SetBoolArray("StarMedallionsAr", Storage.StarMedallionsAr);
      }
    }
    // Called after the new bests are saved, because the unlock checks read those saved arrays.
    CheckForUnlock ();
  }
  
  
  /// <summary>
  /// Marks the goal as completed in the UI and unlocks at most one new level, then saves the unlock
  /// flags.
  /// </summary>
  public static void CheckForUnlock () {
    // UnlockedLvlsAr is offset by one from RingsAr (build index minus 3), so this reads the flag
    // of the level after the current one.
    if(SceneManager.GetActiveScene().buildIndex != 18) {
      if(Storage.UnlockedLvlsAr[SceneManager.GetActiveScene().buildIndex - 3]==true){
        UnlockLevelUI ();
      }
    }
    else if(SceneManager.GetActiveScene().buildIndex == 18 && Storage.RingsAr[14] >= 7 && Storage.StarsAr[14] >= 1){
      UnlockLevelUI ();
      GPServices.GPServicesInstance.UnlockAchievement ("<achievement-id-bonus-level>");
    }
    // Finds the first locked level; its goal string is read from the previous level's slot.
    for(int i = 0; i < Storage.NumberOfLevels; i++) {
      if(Storage.UnlockedLvlsAr[i]==false){
        // Goals are "x"-separated numbers: the first two are the ring and star minimums, and the
        // third and fourth are stored as gold ring and medallion goals, for example "7x1x3x2".
        string[] Parts = Storage.GoalsAr[i-1].Split ('x');
        Storage.GoalGoldRings = int.Parse (Parts[2]);
        Storage.GoalStarMedallions = int.Parse (Parts[3]);
        // The locked level opens when the previous level's saved bests meet both minimums.
        if(Storage.RingsAr[i-1] >= int.Parse (Parts[0]) && Storage.StarsAr[i-1] >= int.Parse (Parts[1])){
          Storage.UnlockedLvlsAr[i] = true;
          UnlockLevelUI ();
        }
        // Stops at the first locked level whether or not it was unlocked, so one call opens at
        // most one level.
        break;
      }
    }
    PlayerPrefsArray.SetBoolArray("UnlockedLevels", Storage.UnlockedLvlsAr);
  }
  
  
  /// <summary>
  /// Looks up "Goal Result" at call time, so that object must be active in the scene when this
  /// runs.
  /// </summary>
  public static void UnlockLevelUI () {
    Text Goal = GameObject.Find ("Goal Result").GetComponent<Text>();
    Goal.text = "Completed";
    Goal.color = Color.green;
  }
  
  
  /// <summary>
  /// Snapshots the current rings and stars; the position always comes from the object found in
  /// Awake.
  /// </summary>
  public static void SetCheckPoint () {
    CheckPoint = true;
    CheckPointRings = Storage.Rings;
    CheckPointStars = Storage.Stars;
  }
  
  
  /// <summary>
  /// Disables only the button component, so the icon stays visible.
  /// </summary>
  public static void LockPause (){
    PauseButton.GetComponent<Button>().enabled = false;
  }
  
  
  /// <summary>
  /// Places the explosion, scorch mark and blood effects at the ball, then swaps the ball for the
  /// pooled pieces at a random rotation and adds a separately loaded explosion prefab.
  /// </summary>
  public static void Explode () {
    ObjectPool.Explosion.transform.position = Orange.transform.position;
    ObjectPool.Explosion.transform.GetComponent<ParticleSystem>().Play ();
    ObjectPool.BurnedGround.transform.position = Orange.transform.position;
    Vector3 TempPos = ObjectPool.BurnedGround.transform.position;
    // Ground effects sit 0.05 above the bottom of the ball's collider, so they rest just over the
    // surface under it.
    TempPos.y = Orange.GetComponent<Collider>().bounds.min.y + 0.05f;
    ObjectPool.BurnedGround.transform.position = TempPos;
    ObjectPool.BurnedGround.Play ();
    SoundManager.PlaySound (SoundManager.SoundManagerInstance.Explosion);
    ObjectPool.CutBlood.transform.position = Orange.transform.position;
    ObjectPool.CutBlood.Play ();
    ObjectPool.OrangePieces.transform.position = Orange.transform.position;
    // The Orange is hidden, not destroyed, so the static reference stays usable.
    Orange.SetActive (false);
    ObjectPool.OrangePieces.SetActive (true);
    ObjectPool.OrangePieces.transform.eulerAngles = new Vector3 (Random.Range (0, 360), Random.Range (0, 360), Random.Range (0, 360));
    // Loaded from Resources, so the prefab must sit at this path under a Resources folder.
    GameObject ExpFX=(GameObject)MonoBehaviour.Instantiate (Resources.Load ("Prefabs/Pickables-Effects-Powups/Exploder", typeof(GameObject)));
    ExpFX.transform.position = ObjectPool.OrangePieces.transform.position;
  }
  
  
  /// <summary>
  /// Unlike the other deaths this one destroys the Orange, after the cut prefab and blood effects
  /// have been placed.
  /// </summary>
  public static void CutHorizontal () {
    GameObject CutFX=(GameObject)MonoBehaviour.Instantiate (Resources.Load ("Prefabs/Pickables-Effects-Powups/Orange-Cut (Horizontal)", typeof(GameObject)));
    ObjectPool.CutBlood.transform.position = Orange.transform.position;
    ObjectPool.BloodPuddle.transform.position = Orange.transform.position;
    Vector3 TempPos = ObjectPool.BloodPuddle.transform.position;
    TempPos.y = Orange.GetComponent<Collider>().bounds.min.y + 0.05f;
    ObjectPool.BloodPuddle.transform.position = TempPos;
    ObjectPool.BloodPuddle.Play ();
    ObjectPool.CutBlood.Play ();
    CutFX.transform.position = Orange.transform.position;
    UnityEngine.Object.Destroy (Orange);
  }
  
  
  /// <summary>
  /// Plays the cut sound and chooses the cut prefab by axis: "X" gives the X version, and any other
  /// string, including null, gives the Y version.
  /// </summary>
  public static void CutVertical (string Axis) {
    GameObject CutFX= null;
    SoundManager.PlaySound (SoundManager.SoundManagerInstance.Cut);
    if(Axis== "X"){
      CutFX=(GameObject)MonoBehaviour.Instantiate (Resources.Load ("Prefabs/Pickables-Effects-Powups/Orange-Cut (VerticalX)", typeof(GameObject)));
    }
    else{
      CutFX=(GameObject)MonoBehaviour.Instantiate (Resources.Load ("Prefabs/Pickables-Effects-Powups/Orange-Cut (VerticalY)", typeof(GameObject)));
    }
    ObjectPool.CutBlood.transform.position = Orange.transform.position;
    ObjectPool.BloodPuddle.transform.position = Orange.transform.position;
    Vector3 TempPos = ObjectPool.BloodPuddle.transform.position;
    TempPos.y = Orange.GetComponent<Collider>().bounds.min.y + 0.05f;
    ObjectPool.BloodPuddle.transform.position = TempPos;
    ObjectPool.BloodPuddle.Play ();
    ObjectPool.CutBlood.Play ();
    CutFX.transform.position = Orange.transform.position;
    Orange.SetActive (false);
  }
  
  
  /// <summary>
  /// After 0.1 s, sprays blood up and back from the ball, puddles it 1 unit nearer on z, and swaps
  /// in the pieces.
  /// </summary>
  public static IEnumerator Shatter () {
    yield return new WaitForSeconds (0.1f);
    SoundManager.PlaySound (SoundManager.SoundManagerInstance.Squeeze);
    ObjectPool.BloodSpurt.transform.position = new Vector3 (Orange.transform.position.x, Orange.transform.position.y + 1, Orange.transform.position.z - 2);
    // Integer Random.Range excludes its upper bound, so the pitch is 280 to 299 degrees.
    ObjectPool.BloodSpurt.transform.eulerAngles = new Vector3 (Random.Range (280, 300), 180, 0);
    ObjectPool.BloodPuddle.transform.position = new Vector3 (Orange.transform.position.x, Orange.GetComponent<Collider>().bounds.min.y + 0.05f, Orange.transform.position.z - 1);
    ObjectPool.BloodPuddle.Play ();
    ObjectPool.BloodSpurt.Play ();
    Orange.SetActive (false);
    ObjectPool.OrangePieces.SetActive (true);
  }
  
  
  /// <summary>
  /// Same as Explode's blood and pieces step, without the explosion, scorch mark or extra prefab.
  /// </summary>
  public static void Squeeze () {
    ObjectPool.BloodPuddle.transform.position = Orange.transform.position;
    Vector3 TempPos = ObjectPool.BloodPuddle.transform.position;
    TempPos.y = Orange.GetComponent<Collider>().bounds.min.y + 0.05f;
    ObjectPool.BloodPuddle.transform.position = TempPos;
    ObjectPool.CutBlood.transform.position = Orange.transform.position;
    ObjectPool.BloodPuddle.Play ();
    ObjectPool.CutBlood.Play ();
    ObjectPool.OrangePieces.transform.position = Orange.transform.position;
    Orange.SetActive (false);
    ObjectPool.OrangePieces.SetActive (true);
    ObjectPool.OrangePieces.transform.eulerAngles = new Vector3 (Random.Range (0, 360), Random.Range (0, 360), Random.Range (0, 360));
  }
  
  
  /// <summary>
  /// Adds 10 coins and 100 points; reaching 100 coins trades them for a life, for example 95 + 10 =
  /// 105 leaves 5 coins and one extra life.
  /// </summary>
  public static IEnumerator GetMultiCoins () {
    SoundManager.PlaySound (SoundManager.SoundManagerInstance.MultiCoins);
    ObjectPool.MultiCoins.transform.position = Orange.transform.position;
    ObjectPool.MultiCoins.transform.GetComponent<ParticleSystem>().Play ();
    Storage.coins += 10;
    CoinsNum.GetComponent<Text>().text = Storage.coins.ToString();
    Storage.Points += 100;
    PointsNum.GetComponent<Text>().text = Storage.Points.ToString();
    // Only one life is granted per call; since each call adds 10, the count cannot pass 199 here.
    if(Storage.coins >= 100 ){
      Storage.coins=Storage.coins-100;
      CoinsNum.GetComponent<Text>().text = Storage.coins.ToString();
      GetLife ();
      yield return new WaitForSeconds (0.6f);
      ShowMsg ("EXTRA LIFE");
      // Grows the message from nothing, but it is hidden after 0.5 s, before the 0.6 s grow
      // finishes.
      ScreenMsg.transform.localScale = new Vector3 (0.0f, 0.0f, 0.0f);
      LeanTween.scale (ScreenMsg, new Vector2 (2.0f, 2.0f), 0.6f);
      yield return new WaitForSeconds (0.5f);
      ScreenMsg.transform.localScale = new Vector3 (0.0f, 0.0f, 0.0f);
      ScreenMsg.SetActive (false);
    }
  }
  
  
  public static void BoxPick () {
    ObjectPool.BoxPick.transform.position = Orange.transform.position;
    ObjectPool.BoxPick.transform.GetComponent<ParticleSystem>().Play ();
  }
  
  
  /// <summary>
  /// Writes the text to the message and to its first child, which needs its own Text component,
  /// then resets the scale so an earlier effect's zero scale does not hide it.
  /// </summary>
  public static void ShowMsg (string Message) {
    ScreenMsg.SetActive (true);
    ScreenMsg.GetComponent<Text>().text = Message;
    ScreenMsg.transform.GetChild(0).gameObject.GetComponent<Text>().text = Message;
    ScreenMsg.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
  }
  
  
  /// <summary>
  /// Grows the message towards double size and hides it after 0.5 s, before the 0.6 s tween ends.
  /// </summary>
  public static IEnumerator TextEffect () {
    LeanTween.scale (ScreenMsg, new Vector2 (2.0f, 2.0f), 0.6f);
    yield return new WaitForSeconds (0.5f);
    // Scale is set to zero as well as deactivated, so ShowMsg must reset it next time.
    ScreenMsg.transform.localScale = new Vector3 (0.0f, 0.0f, 0.0f);
    ScreenMsg.SetActive (false);
  }
  
  
  /// <summary>
  /// Spins the message two full turns while it grows and rises 40 units, then leaves it pulsing and
  /// showing.
  /// </summary>
  public static IEnumerator TextEffectB () {
    LeanTween.rotate (ScreenMsg, new Vector3 (0.0f, 0.0f, 720.0f), 0.6f);
    LeanTween.scale (ScreenMsg, new Vector2 (2.0f, 2.0f), 0.6f);
    LeanTween.moveY (ScreenMsg, ScreenMsg.transform.position.y + 40, 0.6f);
    yield return new WaitForSeconds (0.5f);
    // Ping-pong looping keeps pulsing until the tween is cancelled elsewhere; this coroutine never
    // hides the message.
    LeanTween.scale (ScreenMsg, new Vector2 (1.6f, 1.6f), 0.4f).setLoopPingPong ();
    // Moving one sibling later makes the message draw above the next object under the same parent.
    ScreenMsg.transform.SetSiblingIndex (ScreenMsg.transform.GetSiblingIndex() + 1);
  }
  
  
  /// <summary>
  /// As TextEffectB but without the spin, rise or reordering.
  /// </summary>
  public static IEnumerator TextEffectC () {
    LeanTween.scale (ScreenMsg, new Vector2 (2.0f, 2.0f), 0.6f);
    yield return new WaitForSeconds (0.5f);
    LeanTween.scale (ScreenMsg, new Vector2 (1.6f, 1.6f), 0.4f).setLoopPingPong();
  }
  
  
  /// <summary>
  /// Adds the bonus to the points, updates the final score, and floats a "+N" label up 60 units
  /// from Pos over 0.8 s.
  /// </summary>
  public static IEnumerator GetBonusPoints (int Bonus, Vector2 Pos) {
    BonusPoints.GetComponent<Text>().text = "+" + Bonus.ToString();
    BonusPoints.SetActive (true);
    Storage.Points += Bonus;
    FinalPoints.GetComponent<Text>().text = "Pts     " + Storage.Points.ToString();
    BonusPoints.transform.localPosition = Pos;
    LeanTween.moveLocal (BonusPoints, new Vector2 (BonusPoints.transform.localPosition.x, BonusPoints.transform.localPosition.y + 60), 0.8f);
    yield return new WaitForSeconds (0.8f);
    BonusPoints.SetActive (false);
    // After hiding, only y is reset to 0; x keeps the last Pos, and the next call sets the
    // position again.
    Vector3 TempPos = BonusPoints.transform.localPosition;
    TempPos.y = 0;
    BonusPoints.transform.localPosition = TempPos;
  }
  
  
  /// <summary>
  /// Fades the black screen out over 2 s, then deactivates it so it no longer covers the UI.
  /// </summary>
  public static IEnumerator LvlStartEffect () {
    LeanTween.alpha (BlackScreen.GetComponent<RectTransform>(), 0.0f, 2.0f);
    yield return new WaitForSeconds (2.0f);
    BlackScreen.SetActive (false);
  }
  
  /// <summary>
  /// The thresholds are checked separately, so 60000 points unlocks both the 25k and 50k
  /// achievements.
  /// </summary>
  public static void CheckPointsAchievements () {
    if (Storage.Points >= 25000) GPServices.GPServicesInstance.UnlockAchievement ("<achievement-id-25k-points>");
    if (Storage.Points >= 50000) GPServices.GPServicesInstance.UnlockAchievement ("<achievement-id-50k-points>");
    if (Storage.Points >= 100000) GPServices.GPServicesInstance.UnlockAchievement ("<achievement-id-100k-points>");
  }
}
