/*
 * Plays the closed animation on Start. The first OpenChest call marks the chest open and plays the
 * opening animation and sound. Later calls do nothing until SetAberto(false).
 */
using Boo.Lang.Runtime;
using UnityEngine;
[System.Serializable()]
public class Chest : MonoBehaviour {
	public bool aberto;
	public virtual void Start()
	{
		animation.Play( "Fechado" );
		aberto = false;
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void SetAberto( bool valor  )
	{
		aberto = valor;
	}
	
	public virtual bool GetAberto()
	{
		return aberto;
	}
	
	public virtual void OpenChest()
	{
		if( !GetAberto() )
		{
			SetAberto( true );
			transform.animation.Play( "Abre" );
			transform.audio.Play();
		}
	}
	
	public virtual void Main()
	{
	}

}
