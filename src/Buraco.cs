/*
 * Lowers any Player-tagged object entering the trigger by one unit and, while the flag is unset,
 * has the scene manager create a house beside it.
 */
using UnityEngine;
[System.Serializable()]
public class Buraco : MonoBehaviour {
	public Transform sceneManager;
	[System.NonSerialized()]
	public static bool casaCriada;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnTriggerEnter( Collider other  )
	{
		if( other.gameObject.tag == "Player" )
		{
			Vector3 posicao = other.transform.position;
			posicao.y = other.transform.position.y - 1;
			other.transform.position = posicao;
			// The flag is static and shared by all instances, so a player at x 10, z 3 gets a
			// house at x 6, z 10 only once.
			if( !casaCriada )
			{
				(((SceneManagerScript )sceneManager.GetComponent( typeof(SceneManagerScript) ))).createHouse( other.transform.position.x - 4, other.transform.position.z + 7 );
				casaCriada = true;
			}
		}
	}
	
	public virtual void setCasaCriada()
	{
		casaCriada = false;
	}
	
	public virtual void Main()
	{
	}
	
	static Buraco()
	{
		casaCriada = false;
	}

}
