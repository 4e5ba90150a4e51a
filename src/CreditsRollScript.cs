/*
 * Moves the credits upward at one unit per second while the static roll flag is set, stopping at y
 * 2. endRolling clears the flag and puts the credits back at their fixed start position.
 */
using UnityEngine;
[System.Serializable()]
public class CreditsRollScript : MonoBehaviour {
	[System.NonSerialized()]
	public static Vector3 speed;
	[System.NonSerialized()]
	public static bool roll;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		if( roll )
		{
			if( !(transform.position.y >= 2) )
			{
				transform.Translate( speed * Time.deltaTime );
			}
			else
			{
				Vector3 posicao = transform.position;
				posicao.y = 2;
				transform.position = posicao;
			}
		}
	}
	
	public virtual void startRolling()
	{
		roll = true;
	}
	
	public virtual void endRolling()
	{
		roll = false;
		transform.position = new Vector3( - 5.820547f, - 32.67897f, 61.33261f );
	}
	
	public virtual void Main()
	{
	}
	
	static CreditsRollScript()
	{
		speed = new Vector3( 0, 1f, 0 );
		roll = false;
	}

}
