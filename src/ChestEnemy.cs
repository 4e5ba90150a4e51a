/*
 * Runs a chest enemy as a state machine in the static estado field. At 0 it waits closed. A Player
 * touch sets -1, starts battle music and plays Abre. When Abre ends, the state becomes 1 and
 * Update replays Move whenever nothing plays. A Player touch in state 1 plays Ataque as state 2. A
 * LightSaber hit, while the object three parents above the saber plays Ataque, sets -2, plays
 * Morre and swaps to victory music for five seconds. Because the state and sounds are static, all
 * instances share them.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[System.Serializable()]
public class ChestEnemy : MonoBehaviour {
	[System.NonSerialized()]
	public static Array sons;
	[System.NonSerialized()]
	public static AudioSource bloodySound;
	[System.NonSerialized()]
	public static AudioSource battleMusic;
	[System.NonSerialized()]
	public static AudioSource victoryMusic;
	[System.NonSerialized()]
	public static int estado;
	
	public virtual void Start()
	{
		animation.Play( "Fechado" );
		// Needs at least three AudioSource components, whose order picks blood sound, battle music
		// and victory music.
		sons = GetComponents( typeof(AudioSource) );
		ChestEnemy.bloodySound = (AudioSource)sons[0];
		ChestEnemy.battleMusic = (AudioSource)sons[1];
		ChestEnemy.victoryMusic = (AudioSource)sons[2];
		ChestEnemy.estado = 0;
	}
	
	public virtual void Update()
	{
		if( ChestEnemy.estado == 1 || ChestEnemy.estado == 2 )
		{
			if( !(animation.IsPlaying( "Abre" ) || (animation.IsPlaying( "Ataque" ) || animation.IsPlaying( "Move" ))) )
			{
				ChestEnemy.estado = 1;
				animation.Play( "Move" );
				return;
			}
		}
		if( ChestEnemy.estado == -1 )
		{
			if( !animation.IsPlaying( "Abre" ) )
			{
				ChestEnemy.estado = 1;
			}
		}
	}
	
	public virtual void OnTriggerEnter( Collider other  )
	{
		if( other.gameObject.tag == "Player" && ChestEnemy.estado == 0 )
		{
			ChestEnemy.estado = -1;
			ChestEnemy.battleMusic.Play();
			animation.Play( "Abre" );
		}
		else
		{
			if( other.gameObject.tag == "Player" && ChestEnemy.estado == 1 )
			{
				if( !(animation.IsPlaying( "Ataque" ) || animation.IsPlaying( "Abre" )) )
				{
					ChestEnemy.estado = 2;
					animation.Play( "Ataque" );
				}
			}
			else
			{
				if( other.gameObject.tag == "LightSaber" )
				{
					if( ChestEnemy.estado == 1 || ChestEnemy.estado == 2 )
					{
						if( other.transform.parent.parent.parent.animation.IsPlaying( "Ataque" ) )
						{
							print( other.gameObject.tag );
							ChestEnemy.estado = - 2;
							animation.Play( "Morre" );
							ChestEnemy.battleMusic.Stop();
							ChestEnemy.victoryMusic.Play();
							Invoke( "CancelaMusica", 5 );
						}
					}
				}
			}
		}
	}
	
	public virtual void CancelaMusica()
	{
		ChestEnemy.victoryMusic.Stop();
	}
	
	public virtual int getEstado()
	{
		return estado;
	}
	
	public virtual AudioSource getBloodySound()
	{
		return bloodySound;
	}
	
	public virtual void Main()
	{
	}
	
	static ChestEnemy()
	{
		sons = new Array();
		estado = 0;
	}

}
