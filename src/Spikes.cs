/*
 * After _delay seconds a retractable spike cycles without end: Reveal slides it _distance along
 * _direction and waits _waitTime, then Disappear slides it back the same amount and waits, and
 * each one starts the other. The slides happen only when _anim is assigned; otherwise the
 * coroutines just alternate waits. Touching the spike respawns the player.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class Spikes : MonoBehaviour 
{

	public		bool		_retractable;
	public		float		_delay;
	public		float		_revealSpeed;
	public		float		_disappearSpeed;
	public		float		_waitTime;
	public		float		_distance;
	/// <summary>
	/// A value of 1 moves up, -1 moves down and 0 gives no movement; for example, _distance 2 and
	/// _direction -1 put the reveal target 2 units below.
	/// </summary>
	[Range(-1,1)]
	public		int			_direction;

	public		Animator		_anim;

	private void Start()
	{
		Invoke("LaunchScript",_delay);
	}

	private void LaunchScript()
	{
		if(_retractable)
		{
			StartCoroutine(Reveal());
		}
	}

	void Update () 
	{
	}

	IEnumerator Reveal()
	{
		// Posición de la púa extendida
		Vector3 _targetPosition = transform.position + Vector3.up * _distance * _direction;
		//Si hay Componente Animator, se ejecuta la animación
		if(_anim)
		{
			while(transform.position != _targetPosition)
			{
				transform.position = Vector3.MoveTowards(transform.position, _targetPosition, _revealSpeed * Time.deltaTime);
				
				yield return null;
			}
		}
		
		
		yield return new WaitForSeconds (_waitTime);
		StartCoroutine(Disappear());
	}
	
	IEnumerator Disappear()
	{
		// Posición de la púa retraida
		Vector3 _targetPosition = transform.position + Vector3.up * _distance*_direction*-1;
		//Si hay Componente Animator, se ejecuta la animación
		if(_anim)
		{
			while(transform.position != _targetPosition)
			{
				transform.position = Vector3.MoveTowards(transform.position, _targetPosition, _disappearSpeed * Time.deltaTime);
				yield return null;
			}
		}

		yield return new WaitForSeconds (_waitTime);
		StartCoroutine(Reveal());
	}

	private void OnTriggerEnter2D(Collider2D _col)
	{
		if(_col.tag == "Player")
		{
			_col.GetComponent<PlayerController>().Respawn();
		}
	}
}
