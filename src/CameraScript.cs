/*
 * Moves the camera between the menu and the credits along z. setGoCredits starts a forward move at
 * 6 units per second up to z 54, where the view is levelled, ambient light turns white and the
 * credits roll starts. Escape resets the credits roll, darkens the light, tilts the camera to 20
 * degrees and moves it back until z 27.82035. All state is static, so every instance shares it.
 */
using Boo.Lang.Runtime;
using UnityEngine;
[System.Serializable()]
public class CameraScript : MonoBehaviour {
	[System.NonSerialized()]
	public static Vector3 speed;
	[System.NonSerialized()]
	public static Vector3 speedReversa;
	[System.NonSerialized()]
	public static bool goCredits;
	[System.NonSerialized()]
	public static bool returnMenu;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		// Escape clears goCredits, so the return branch already runs in the same frame. A scene
		// object named CreditsRoll is required.
		if( Input.GetKey( KeyCode.Escape ) )
		{
			returnMenu = true;
			goCredits = false;
			RenderSettings.ambientLight = new Color( 0f, 0f, 0f );
			Quaternion rotacao = transform.rotation;
			rotacao.eulerAngles = new Vector3( 20, 0, 0 );
			transform.rotation = rotacao;
			((CreditsRollScript )GameObject.Find( "CreditsRoll" ).GetComponent( typeof(CreditsRollScript) )).endRolling();
		}
		if( goCredits )
		{
			if( !(transform.position.z >= 54) )
			{
				transform.Translate( speed * Time.deltaTime );
			}
			else
			{
				// While goCredits stays true at z 54, these steps repeat every frame.
				Vector3 posicao = transform.position;
				posicao.z = 54;
				transform.position = posicao;
				Quaternion rotacao = transform.rotation;
				rotacao.eulerAngles = new Vector3( 0, 0, 0 );
				transform.rotation = rotacao;
				RenderSettings.ambientLight = new Color( 1f, 1f, 1f );
				((CreditsRollScript )GameObject.Find( "CreditsRoll" ).GetComponent( typeof(CreditsRollScript) )).startRolling();
			}
		}
		else
		{
			if( returnMenu )
			{
				if( !(transform.position.z <= 27.82035f) )
				{
					transform.Translate( speedReversa * Time.deltaTime );
				}
				else
				{
					Vector3 posicao = transform.position;
					posicao.z = 27.82035f;
					transform.position = posicao;
				}
			}
		}
	}
	
	public virtual void setGoCredits( bool valor  )
	{
		goCredits = valor;
	}
	
	public virtual void Main()
	{
	}
	
	static CameraScript()
	{
		speed = new Vector3( 0, 0, 6f );
		speedReversa = new Vector3( 0, 0, - 6f );
		goCredits = false;
		returnMenu = false;
	}

}
