/*
 * Turns the attached object into a start button: hovering moves and enlarges it, leaving moves and
 * shrinks it back, and clicking loads the "load" scene.
 */
using UnityEngine;

[System.Serializable]
public class StartGameScript : MonoBehaviour
{
	public StartGameScript() {}
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
	
	}

	public virtual void OnMouseOver()
	{
		// These are absolute world values, so they override wherever the object was placed.
		transform.position = new Vector3(-8.671873f, -26.30577f, 32.5599f);
		transform.localScale = new Vector3(0.8706301f, 0.8706301f, 0.8706301f);
	}
	public virtual void OnMouseExit()
	{
		transform.position = new Vector3(-8.166042f, -26.30577f, 32.5599f);
		transform.localScale = new Vector3(0.6194171f, 0.6194171f, 0.6194171f);
	}
   public virtual void OnMouseDown ()
	{
		Application.LoadLevel("load");
   }
   public virtual void Main() {}
}
