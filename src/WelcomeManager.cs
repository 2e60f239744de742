/*
 * Plays the intro on the welcome screen. A click on the start button swaps the button sprites,
 * waits 0.25 seconds, plays the fly sound and shows the fly sprite, then waits 1 second and loads
 * the "Main" level. Each step starts the next coroutine by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WelcomeManager : MonoBehaviour {	
	
	public GameObject StartButton;
	public UISprite StartButtonBG;
	public UISprite StartButtonUp;
	public UISprite WukongFly;
	public AudioClip FlyAudio;

	// Use this for initialization
	void Start ()
	{
		// Adds the handler with +=, so other onClick handlers on the button are kept.
		UIEventListener.Get(StartButton).onClick += OnClickStartButton;
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}
	
	private void OnClickStartButton(GameObject go)
	{
		StartButtonBG.gameObject.SetActive(false);
		StartButtonUp.gameObject.SetActive(true);
		// Starts the coroutine by name, so the string must match the method name EggBrokenDown
		// exactly.
		StartCoroutine("EggBrokenDown");
	}
	
	private IEnumerator EggBrokenDown()
	{
		float time = 0;
		while(time < 0.25f)
		{
			time += Time.deltaTime; 
			yield return null;
		}
		
		OnEggBrokenDownEnd();
	}
	
	private void OnEggBrokenDownEnd()
	{
		NGUITools.PlaySound(FlyAudio);
		StartButtonUp.gameObject.SetActive(false);
		WukongFly.gameObject.SetActive(true);
		StartCoroutine("StartFly");
	}
	
	private IEnumerator StartFly()
	{
		float time = 0;
		while(time < 1.0f)
		{
			time += Time.deltaTime; 
			yield return null;
		}	
		
		OnFlyEnd();
	}
	
	private void OnFlyEnd()
	{
		Application.LoadLevel("Main");	
	}
}
