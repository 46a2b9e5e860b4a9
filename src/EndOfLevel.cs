/*
 * Ends a level when the orange reaches the finish trigger. A coroutine locks pause, removes the
 * player, slides the end-level menu down, fills in rings, stars and points, and adds bonus points
 * for a full set of rings or stars. It then saves progress, shows Next Level only if the next
 * level is unlocked, and raises the chapter flag when this save unlocked a new chapter.
 * IsLevelFinished is cleared at Start and set when the finish is reached.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

//the level's finish line: shows the end level menu and saves the progress
[System.Serializable]
public class EndOfLevel : MonoBehaviour {
  
  public void Start () {
    GameFunctions.IsLevelFinished = false;
  }
  
  
  public void OnTriggerEnter (Collider other) {
    // Only an object named "Orange" ends the level.
    if (other.gameObject.name == "Orange") {
      StartCoroutine (ShowEndLevelMenu ());
    }
  }
  
  
  public IEnumerator ShowEndLevelMenu () {
    GameFunctions.IsLevelFinished = true;
    GameFunctions.LockPause ();
    StartCoroutine (GameFunctions.UnSpawnPlayer ());
    // The waits pace the sequence: 2.5 s before the menu appears, then 1 s before each bonus.
    yield return new WaitForSeconds (2.5f);
    GameFunctions.EndLvlMenu.SetActive (true);
    GameFunctions.EndLvlMenu.transform.localPosition = new Vector3 (0.0f, Screen.height, 0.0f);
    LeanTween.moveLocal (GameFunctions.EndLvlMenu, new Vector3 (0.0f, 0.0f, 0.0f), 0.5f);
    GameFunctions.NextLvlBtn.SetActive (false);
    GameFunctions.GoldRing.SetActive (false);
    GameFunctions.StarMedallion.SetActive (false);
    // The congratulations text appears only when both the ring goal and the star goal are met.
    GameFunctions.CongratulationsText.SetActive (Storage.Rings >= Storage.GoalRings && Storage.Stars >= Storage.GoalStars);
    GameFunctions.FinalRingsNum.GetComponent<Text>().text = Storage.Rings.ToString() + "/" + Storage.GoalRings.ToString();
    GameFunctions.FinalStarsNum.GetComponent<Text>().text = Storage.Stars.ToString() + "/" + Storage.GoalStars.ToString();
    GameFunctions.FinalPoints.GetComponent<Text>().text = "Pts     " + Storage.Points.ToString();
    yield return new WaitForSeconds (1.0f);
    // 10 and 2 are every ring and every star the track places, worth 1000 and 2000 bonus points.
    if (Storage.Rings == 10) {
      GameFunctions.GoldRing.SetActive (true);
      GameFunctions.ParticleUI.GetComponent<ParticleSystem>().Play ();
      StartCoroutine (GameFunctions.GetBonusPoints (1000, GameFunctions.GoldRing.transform.localPosition));
      yield return new WaitForSeconds (1.0f);
    }
    if (Storage.Stars == 2) {
      GameFunctions.StarMedallion.SetActive (true);
      GameFunctions.ParticleUIA.GetComponent<ParticleSystem>().Play ();
      StartCoroutine (GameFunctions.GetBonusPoints (2000, GameFunctions.StarMedallion.transform.localPosition));
      yield return new WaitForSeconds (1.0f);
    }
    // Scene 4 is level 1, so buildIndex - 3 is the 0-based index of the next level. Scene 4 gives
    // 1 (level 2), and scene 18 gives 15, which fails the range check.
    int NextLevel = SceneManager.GetActiveScene().buildIndex - 3;
    // Reading the flag on both sides of SaveData lets the chapter flag rise only when the flag
    // turned true during this save.
    bool WasUnlocked = NextLevel < Storage.NumberOfLevels && Storage.UnlockedLvlsAr[NextLevel];
    GameFunctions.SaveData ();
    bool IsUnlocked = NextLevel < Storage.NumberOfLevels && Storage.UnlockedLvlsAr[NextLevel];
    GameFunctions.NextLvlBtn.SetActive (IsUnlocked);
    if (GameFunctions.GameFunctionsInstance.ShowUnlockedChapterScreen && IsUnlocked && !WasUnlocked) {
      Storage.ChapterUnlocked = true;
    }
    GameFunctions.CheckPoint = false;
  }
  
  
  public void Stop () {
    StopAllCoroutines ();
  }
}
