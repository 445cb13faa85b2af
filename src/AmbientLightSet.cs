/*
 * When a collider tagged Player enters this trigger, a coroutine eases the scene's ambient light
 * toward _newColor frame by frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AmbientLightSet : MonoBehaviour {
	
	public	Color	_newColor;
	public	float	_changeSpeed;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	private void OnTriggerEnter2D(Collider2D _col)
	{
		if(_col.tag == "Player")
		{
			StartCoroutine(ChangeColor());
		}
	}

	IEnumerator ChangeColor()
	{
		while(RenderSettings.ambientLight != _newColor)
		{
			// Each frame covers the fraction _changeSpeed*deltaTime of the remaining gap; for
			// example, 2*0.02 closes 4% of it, so the colour approaches the target ever more
			// slowly.
			RenderSettings.ambientLight = Color.Lerp(RenderSettings.ambientLight, _newColor, _changeSpeed*Time.deltaTime);

			yield return null;
		}
	}
}
