using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

//shows the rewarded video of the continue panel
public static class AdManager
{
	public static void ShowRewardedVideo()
	{
		Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
	}

	// A video watched to the end reloads the level, so play goes on from the checkpoint.
	private static void HandleShowResult(ShowResult result)
	{
		if (result == ShowResult.Finished)
			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}
}
