/*
 * Menu button that grows to 1.39 times its size and shifts while hovered, returns to its resting
 * position and scale on exit, and quits the application when clicked.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class QuitGameScript : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnMouseOver()
	{
		this.transform.position = new Vector3(-8.238089f, -29.09407f, 33.66559f);
		this.transform.localScale = new Vector3(1.39f, 1.39f, 1.39f);
	}

	public virtual void OnMouseExit()
	{
		this.transform.position = new Vector3(-7.940749f, -29.11656f, 33.64942f);
		this.transform.localScale = new Vector3(1f, 1f, 1f);
	}

	public virtual void OnMouseDown()
	{
		Application.Quit();
	}

	public virtual void Main()
	{
	}
}
