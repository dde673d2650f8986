using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// End screen: updates the stored best from the last score and shows both.
/// </summary>
public class UpdateScore : MonoBehaviour {

	public Text TimeAlapsed;
	[SerializeField]
	Text bestTime;
	void Start () {
		
		// A missing key reads as 0, so the first score above zero becomes the best time.
		if(PlayerPrefs.GetInt("BestTime") < PlayerPrefs.GetInt("LastScore")){
			TimeAlapsed.color = Color.white;
			PlayerPrefs.SetInt("BestTime", PlayerPrefs.GetInt("LastScore"));
		}


		int tempTime = PlayerPrefs.GetInt("BestTime");
		// Integer division happens before the float conversion, so minutes are already whole.
		float minutes = tempTime / 60;
         float seconds = tempTime % 60f;

         bestTime.text = string.Format("{0:00} : {1:00}",((int)minutes),((int)seconds));
		 bestTime.text = "Best time:\n" + bestTime.text;


		 int tempTime2 = PlayerPrefs.GetInt("LastScore");
		minutes = tempTime2 / 60;
         seconds = tempTime2 % 60f;

         TimeAlapsed.text = string.Format("{0:00} : {1:00}",((int)minutes),((int)seconds));

	}

}
