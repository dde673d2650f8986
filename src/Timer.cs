/*
 * Counts time only while Game allows counting and shows it as minutes and seconds: 75.4 seconds
 * shows as 01 : 15.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

    public Text timerLabel;
    public float time;

     void Update(){
         if(Game.instance.canCount){
             time += Time.deltaTime;
             float minutes = time / 60;
             float seconds = time % 60f;

             timerLabel.text = string.Format("{0:00} : {1:00}",((int)minutes),((int)seconds));
               
         }
     }
}
