/*
 * Shows the last and best survival times on the score scene. When LastScore beats BestTime, it
 * replaces BestTime and turns the last-time text white.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateScore : MonoBehaviour {

	public Text TimeAlapsed;
	[SerializeField]
	Text bestTime;
	void Start () {
		
		if(PlayerPrefs.GetInt("BestTime") < PlayerPrefs.GetInt("LastScore")){
			TimeAlapsed.color = Color.white;
			PlayerPrefs.SetInt("BestTime", PlayerPrefs.GetInt("LastScore"));
		}


		int bestScore = PlayerPrefs.GetInt("BestTime");
		// Integer division already drops the fraction: 125 seconds gives 2 minutes and 5 seconds,
		// shown as 02 : 05.
		float minutes = bestScore / 60;
         float seconds = bestScore % 60f;

         bestTime.text = string.Format("{0:00} : {1:00}",((int)minutes),((int)seconds));
		 bestTime.text = "Best time:\n" + bestTime.text;


		 int lastScore = PlayerPrefs.GetInt("LastScore");
		minutes = lastScore / 60;
         seconds = lastScore % 60f;

         TimeAlapsed.text = string.Format("{0:00} : {1:00}",((int)minutes),((int)seconds));

	}

}
