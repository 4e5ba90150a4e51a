/*
 * Shows the cursor and offers two stacked buttons, one loading the "labirinto" scene again and one
 * quitting the application.
 */
using UnityEngine;

[System.Serializable]
public class win : MonoBehaviour
{
	public virtual void Start()
	{
		Screen.showCursor = true;
	}
	
	public float alturaBotao;
	public float tamBotao;
	public win()
	{
		alturaBotao = 100;
		tamBotao = 70;
	}
	public virtual void Update ()
	{
	}
	
	public virtual void OnGUI ()
	{
		// The left edge (Screen.width - tamBotao) / 2 centres the button; on an 800-pixel-wide
		// screen with width 70 that is 365.
		if (GUI.Button (new Rect ((Screen.width - tamBotao) / 2f, Screen.height / 2f, tamBotao, alturaBotao), "Restart Game"))
			Application.LoadLevel ("labirinto");
		
		if (GUI.Button (new Rect ((Screen.width - tamBotao) / 2f, Screen.height / 2f + alturaBotao + 10, tamBotao, alturaBotao), "Quit"))
			Application.Quit ();
	}
	public virtual void Main() {}
}
