/*
 * Runs the ending scene. This character runs forward toward jane and switches to a hug once close
 * enough. After a 4.5 s delay a full-width picture fades in and scrolls downward until it reaches
 * moveLimit. The credits band then fades in, and once it is opaque the start screen loads after
 * one more second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable] 
public class wilsonanimation : MonoBehaviour {
	public GameObject jane;
	public bool running = true;
	public float speed = 4;
	public float hugDistance = 3;
	public bool pictureOn;
	/// <summary>
	/// Current alpha of the final image, rising from 0 toward 1 while pictureOn is set.
	/// </summary>
	public float lerpedColor;
	
	public GameObject finalImage;
	public float fadeTime = 10;
	public float moveLimit;
	public float speedScroll = 5;
	public float resolutionHeight;
	public float resolutionWidth;
	
	public GameObject credits;
	public float creditsColor;
	public bool creditsOn;

	public void Start () {
		animation["runhug"].speed = 0.5f;
		resolutionWidth = Screen.width;
		resolutionHeight = Screen.height;
		
		Rect imageInset = finalImage.guiTexture.pixelInset;
		imageInset.width = resolutionWidth;
		imageInset.height = resolutionWidth * 2;
		
		imageInset.x = 0;
		imageInset.y = 0;
		finalImage.guiTexture.pixelInset = imageInset;
			
		// The limit is minus two thirds of the image width; at 900 px wide it is -600, which takes
		// 120 s to reach at the default speedScroll of 5.
		moveLimit = (finalImage.guiTexture.pixelInset.width - finalImage.guiTexture.pixelInset.width/3)*-1;


		Rect creditsInset = credits.guiTexture.pixelInset;
		creditsInset.width = resolutionWidth;
		// The credits band is 15% of the screen width tall and sits at 65% of the screen height.
		creditsInset.height = resolutionWidth * 0.15f;
		
		creditsInset.x = 0;
		creditsInset.y = resolutionHeight*0.65f;
		credits.guiTexture.pixelInset = creditsInset;
	}

	public void Update () {
		
		
		float distFromJane;

			distFromJane = Vector3.Distance(transform.position, jane.transform.position);
			transform.Translate(new Vector3(0, 0, speed) * Time.deltaTime);
		if(distFromJane < hugDistance){
			   
			running = false;

			StartCoroutine(waitBeforeFade());
		}
		
		if (running) {animation.CrossFade("runhug",0.2f);}
		
			else {
			speed = 0;
			animation.CrossFade("hug",0.5f);
		}
		
		
		if (lerpedColor < 1 && pictureOn) {
			// The alpha climbs by deltaTime divided by fadeTime, so with fadeTime 10 the fade
			// takes about 10 seconds.
			lerpedColor += 1/fadeTime*Time.deltaTime;
			Color imageColor = finalImage.guiTexture.color;
			imageColor.a = lerpedColor;
			finalImage.guiTexture.color = imageColor;
		}
		
		// Scrolling lowers the inset's y until it passes moveLimit; only then does the credits
		// fade begin.
		if (finalImage.guiTexture.pixelInset.y > moveLimit && pictureOn){
			Rect imageInset = finalImage.guiTexture.pixelInset;
			imageInset.y -= Time.deltaTime*speedScroll;
			finalImage.guiTexture.pixelInset = imageInset;
		}
		else if (pictureOn){
		creditsOn = true;
		}
		
		if (creditsColor < 1 && creditsOn) {
			creditsColor += 1/fadeTime*Time.deltaTime;
			Color creditsTint = credits.guiTexture.color;
			creditsTint.a = creditsColor;
			credits.guiTexture.color = creditsTint;
		}
		else if (creditsOn)
		{
		StartCoroutine(waitBeforeEnd());
		}
	} 
	
	public IEnumerator waitBeforeFade () {
		yield return new WaitForSeconds (4.5f);
		pictureOn = true;
	}
	
	/// <summary>
	/// Clears creditsOn before waiting, so the credits alpha stops changing during the final
	/// one-second pause.
	/// </summary>
	public IEnumerator waitBeforeEnd () {
		creditsOn = false;
		yield return new WaitForSeconds (1);
		Application.LoadLevel("startScreen");
		
	}

	/// <summary>
	/// Putting the clips on layer 1 with ClampForever keeps the hug and final poses held after they
	/// finish instead of returning to the default pose.
	/// </summary>
	public void Awake () {
		animation["runhug"].layer = 1;
		animation["hug"].layer = 1;
		animation["runhug"].wrapMode = WrapMode.Loop;
		animation["hug"].wrapMode = WrapMode.ClampForever;
		animation["final"].wrapMode = WrapMode.ClampForever;
		animation["final"].layer = 1;
	}}
