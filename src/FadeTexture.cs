using UnityEngine;
[System.Serializable]
public class FadeTexture : MonoBehaviour {
	public Texture2D[] IntroTexture;
	public int IntroTextureInt = 1;
	public float fadeDuration = 0.5f;
	public float timeLeft = 0.0f;
	public bool direction = true;
	public float alpha;
	public string levelToLoadonSkip = string.Empty;
	
	public virtual void  Start (){
			
			// Only the scene named "Bible Verse" is shown in landscape; every other scene using
			// this script is shown in portrait.
			if (Application.loadedLevelName == "Bible Verse")
			Screen.orientation = ScreenOrientation.Landscape;
			else
		
			Screen.orientation = ScreenOrientation.Portrait;
			
			// This resets the time scale in case the previous scene left the game paused or sped
			// up.
			Time.timeScale = 1;
		
			// This keeps the screen from dimming or sleeping while the slides play.
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	public virtual  void  Update (){
		Fade();
		// Fade reads timeLeft; CountDown alone counts it down.
		CountDown();
		
			// Reaching slide 7 loads the next scene before the texture below is set, so the slides
			// actually shown are 1 to 6.
			if (IntroTextureInt >= 7)
				Application.LoadLevel(levelToLoadonSkip);
		//IF YOU WANT TO ADD OR REMOVE SOME PICTURE PLEASE DO NOT FORGET
		//TO CHANGE THE NUMBER OF THE LAST PICTURE TO LOAD
		//THIS VARIABLE WILL STOP THE LOADING OF TEXTURE
		if (IntroTextureInt == 1){
			((GUITexture)GetComponent(typeof(GUITexture))).texture = IntroTexture[1];
		}
		if (IntroTextureInt == 2){
			((GUITexture)GetComponent(typeof(GUITexture))).texture = IntroTexture[2];
		}
		if (IntroTextureInt == 3){
			((GUITexture)GetComponent(typeof(GUITexture))).texture = IntroTexture[3];
		}
		if (IntroTextureInt == 4){
			((GUITexture)GetComponent(typeof(GUITexture))).texture = IntroTexture[4];
		}
		if (IntroTextureInt == 5){
			((GUITexture)GetComponent(typeof(GUITexture))).texture = IntroTexture[5];
		}
		if (IntroTextureInt == 6){
			((GUITexture)GetComponent(typeof(GUITexture))).texture = IntroTexture[6];
		}
		if (IntroTextureInt == 7){
			((GUITexture)GetComponent(typeof(GUITexture))).texture = IntroTexture[7];
		}
		//PLEASE FOLLOW THE FORMAT IF YOU WANT TO ADD SOME PICTURE
		if (IntroTextureInt == 8){
			((GUITexture)GetComponent(typeof(GUITexture))).texture = IntroTexture[8];
		}
	}
	
	public virtual  void  Awake (){
		// The timer starts full, so the first alpha is 1.
		timeLeft = fadeDuration;	
	}
	public virtual  void  CountDown (){
			//update timer
		timeLeft -= Time.deltaTime;
		// Alpha falls from 1 to 0 over the timer; with a duration of 0.5 and 0.25 left, alpha is
		// 0.5.
		alpha = timeLeft / fadeDuration;
		if (timeLeft <= 0){
			//loops fade from black to clear
			timeLeft = fadeDuration;
			// Each time the timer runs out, the slide index moves on by one.
			IntroTextureInt++;
		}
	}
	
	
	
	public virtual  void  Fade (){
		//set up direction
		if (direction){
			if(((GUITexture)GetComponent(typeof(GUITexture))).color.a  < 0.5f){
				alpha = timeLeft / fadeDuration;
				// As alpha falls from 1 to 0, the texture alpha rises from 0 to 0.5; with alpha at
				// 0.5 it is 0.25.
				//fade to black
				Color col = ((GUITexture)GetComponent(typeof(GUITexture))).color;
				col.a = 0.5f-alpha/2;
				((GUITexture)GetComponent(typeof(GUITexture))).color = col;
			}else {
				timeLeft = fadeDuration;
			}
		}else{
			//transparent
			if(((GUITexture)GetComponent(typeof(GUITexture))).color.a > 0){
				alpha = timeLeft / fadeDuration;
				// Here the texture alpha goes from 0.5 down to 0 as the timer runs out.
				Color col2 = ((GUITexture)GetComponent(typeof(GUITexture))).color;
				col2.a = alpha/2;
				((GUITexture)GetComponent(typeof(GUITexture))).color = col2;
			}else {
				timeLeft = fadeDuration;
			}
		}
	}
}
