/*
 * Shows the cursor and draws two buttons centred horizontally, one reloading the "labirinto" scene
 * and one quitting the application.
 */
using UnityEngine;

[System.Serializable]
public class loose : MonoBehaviour
{
	public virtual void Start()
	{
		Screen.showCursor = true;
	}

	public float alturaBotao;
	public float tamBotao;

	public loose()
	{
		alturaBotao = 100;
		tamBotao = 70;
	}
	public virtual void Update ()
	{
	   
	}

	public virtual void OnGUI ()
	{
		if (GUI.Button (new Rect ((Screen.width - tamBotao) / 2f, Screen.height / 2f, tamBotao, alturaBotao), "Restart Game"))
					Application.LoadLevel ("labirinto");

				// Placed one button height plus 10 pixels below the first, so with height 100 it
				// starts 110 pixels below mid-screen.
				if (GUI.Button (new Rect ((Screen.width - tamBotao) / 2f, Screen.height / 2f + alturaBotao + 10, tamBotao, alturaBotao), "Quit"))
					Application.Quit ();
	}
	public virtual void Main() {}
}
