/*
 * Shows Unity Ads and the panel that offers a rewarded video. Start initializes the ad service
 * once, and ViewAdsForReward and ReturnPanelYesNoAds slide the yes/no panel in and out through
 * MoveTo. ShowRewardedAd takes one of two paths depending on the active scene, and
 * HandleShowResult applies the reward afterwards: coins in the "Menu" scene, a revive elsewhere.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ADS : MonoBehaviour
{

	public string gameId;

	public Transform panelYesNoAds;
	public Transform positionInitial;
	public Transform centerPosition;
	public Text textPanel;
	

	/// <summary>
	/// Polls every half second until the service is initialized and the default placement is ready.
	/// It then ends without doing anything else.
	/// </summary>
	IEnumerator Start ()
	{
		if (Advertisement.isSupported) {
			Advertisement.Initialize(gameId, Advertisement.debugMode);
		}
		
		while (!Advertisement.isInitialized || !Advertisement.IsReady())
		{
			yield return new WaitForSeconds(.5f);
		}
	}


	public void ShowAd ()
	{
		if (Advertisement.IsReady())
		{
			Advertisement.Show();
		}
	}

	public void ViewAdsForReward()
	{
		// The "Lingua" pref chooses the prompt: 0 gives English and 1 gives Portuguese. Any other
		// value leaves the current text in place.
		if(PlayerPrefs.GetInt("Lingua") == 0)
		{
			textPanel.text = "WATCH A VIDEO AD TO WIN 100 COINS?";
		}else if(PlayerPrefs.GetInt("Lingua") == 1){
			textPanel.text = "ASSISTIR UM VIDEO AD PARA GANHAR 100 MOEDAS?";
		}
		StartCoroutine(MoveTo(centerPosition.position, 0.3f));	
	}
	public void ReturnPanelYesNoAds()
	{
		StartCoroutine(MoveTo(positionInitial.position, 0.3f));	
	}


	/// <summary>
	/// Eases the panel from wherever it is now toward p_position. With p_time 0.3 and frames of
	/// about 0.016s, the move takes about 19 frames.
	/// </summary>
	IEnumerator MoveTo (Vector2 p_position, float p_time) {

		Debug.Log("asdasd");
		float __time = 0;
		Vector2 __initialPosition = panelYesNoAds.position;

		while(__time < p_time)
		{
			__time += Time.deltaTime;
			panelYesNoAds.position = Mathfx.Hermite (__initialPosition, p_position, __time / p_time);
			yield return null;
		}
		// Snaps the panel to the exact target, because the last step's ratio rarely lands on
		// exactly 1.
		panelYesNoAds.position = p_position;
	}




	public void ShowRewardedAd()
    {
		// The menu offers coins whenever an ad is ready. In-game, a video plays only while
		// podeReviver is set; otherwise the refusal clip plays.
		if(SceneManager.GetActiveScene().name == "Menu")
		{
			if (Advertisement.IsReady("rewardedVideo"))
			{
				var options = new ShowOptions { resultCallback = HandleShowResult };
				Advertisement.Show("rewardedVideo", options);

				ReturnPanelYesNoAds();
			}
		}else{

        if (Advertisement.IsReady("rewardedVideo") && Camera.main.GetComponent<ControleJogoScript>().podeReviver)
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
            
        }else{
            AudioMananger.instancieAudioMananger.PlaySingle(Camera.main.GetComponent<ControleJogoScript>().naoPodeClicar);
        }
		}
    }

  private void HandleShowResult(ShowResult result)
    	{
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("O anúncio foi exibido com êxito!");
				if(SceneManager.GetActiveScene().name == "Menu")
				{
					// mostrouAnuncio stops repeated completions from adding 100 coins again.
					if(Camera.main.GetComponent<MenuScript>().mostrouAnuncio == false)
					{
						PlayerPrefs.SetInt("coins" ,(PlayerPrefs.GetInt("coins") + 100));
					}

					Camera.main.GetComponent<MenuScript>().mostrouAnuncio = true;
				}else{
                	// Clearing podeReviver makes a second revive ad impossible in this run.
                	ControleJogoScript.Instance.apareceuADS = false;
                	Camera.main.GetComponent<ControleJogoScript>().podeReviver = false;
                	Camera.main.GetComponent<ControleJogoScript>().IniciaCouritaimeTempo();
				}
                break;
            case ShowResult.Skipped:
                Debug.Log("O anúncio foi ignorado antes do fim.");
                break;
            case ShowResult.Failed:
                Debug.LogError("O anúncio não foi mostrado.");
                break;
        }
		}
}
