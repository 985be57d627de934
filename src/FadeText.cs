using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FadeText : MonoBehaviour {
	public enum FadeMode {
		None,
		FadeIn,
		FadeOut,
		FadeInFadeOut,
		FadeOutFadeIn,
	}
	
	public FadeMode fadeMode;
	[SerializeField]
	private float fadingSpeed = 16f;
	private bool isFading = false;
	private float currentAlpha;

	public Color color;

	void Awake() {
		color.a = 1;
		transform.GetComponent<MeshRenderer>().material.SetColor("_Color", color);
	}
	// Use this for initialization
	void Start () {	
		initializeFade();
	}
	
	// Update is called once per frame
	void Update () {
		if(!fadeMode.Equals(FadeMode.None) && !isFading) {
			StartCoroutine("printMemberAndTitle");
		}
	}
	
	IEnumerator printMemberAndTitle() {
		isFading = true;
		fade();
		
		yield return new WaitForSeconds(.5f);
		
		
		isFading = false;
	}
	
	/// <summary>
	/// None matches no case, so currentAlpha keeps its default of 0.
	/// </summary>
	void initializeFade() {
		switch(fadeMode) {
		case FadeMode.FadeIn:
			currentAlpha = 0;
			break;
		case FadeMode.FadeOut:
			currentAlpha = 255;
			break;
		case FadeMode.FadeInFadeOut:
			currentAlpha = 0;
			break;
		case FadeMode.FadeOutFadeIn:
			currentAlpha = 255;
			break;
		}
	}
	
	/// <summary>
	/// Steps alpha down by fadingSpeed each call and wraps back to 255 below zero. With 16, 255
	/// goes 239, 223 ... 15, then -1 wraps to 255. The colour takes it on Unity's 0..1 scale.
	/// </summary>
	private void fade() {
		currentAlpha -= fadingSpeed;

		if(currentAlpha < 0) {
			currentAlpha = 255;
		}
		color.a = currentAlpha / 255;
		transform.GetComponent<MeshRenderer>().material.SetColor("_Color", color);
	}
	
	
}
