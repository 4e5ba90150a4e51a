/*
 * Acts as a mouse-driven item. Hovering shifts it along x and scales it to 0.8706301. Leaving sets
 * x -7.73903 and scale 0.6194171. A click calls setGoCredits(true) on the CameraScript of the
 * object named MainCamera.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[System.Serializable()]
public class CreditsScript : MonoBehaviour {
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnMouseOver()
	{
		transform.position = new Vector3( - 8.166438f, - 27.08643f, 32.51117f );
		transform.localScale = new Vector3( 0.8706301f, 0.8706301f, 0.8706301f );
	}
	
	public virtual void OnMouseExit()
	{
		transform.position = new Vector3( - 7.73903f, - 27.08643f, 32.51117f );
		transform.localScale = new Vector3( 0.6194171f, 0.6194171f, 0.6194171f );
	}
	
	public virtual void OnMouseDown()
	{
		(((CameraScript )GameObject.Find( "MainCamera" ).GetComponent( typeof(CameraScript) ))).setGoCredits( true );
	}
	
	public virtual void Main()
	{
	}

}
