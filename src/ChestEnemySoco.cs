using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[System.Serializable()]
public class ChestEnemySoco : MonoBehaviour {
	public Transform chestEnemy;
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnTriggerEnter( Collider other  )
	{
		// Hurts only while the chest is in state 2, its attack.
		if( other.gameObject.tag == "Player" && (((ChestEnemy )chestEnemy.GetComponent( typeof(ChestEnemy) ))).getEstado() == 2 )
		{
			Vector3 direcao;
			direcao = new Vector3();
			float forca = 2f;
			// The yaw read back from the rotation may lie a little off its right angle, so it is
			// rounded. Any yaw that is not 0, 90, 180 or 270 leaves the push direction as zero.
			float angulo = Mathf.Round( chestEnemy.rotation.eulerAngles.y );
			if( angulo == 90 )
			{
				// Push strength is forca * 5 = 10 units, away from the side the chest faces.
				direcao = new Vector3( - forca * 5, 0, 0 );
			}
			else
			{
				if( angulo == 0 )
				{
					direcao = new Vector3( 0, 0, - forca * 5 );
				}
				else
				{
					if( angulo == 270 )
					{
						direcao = new Vector3( forca * 5, 0, 0 );
					}
					else
					{
						if( angulo == 180 )
						{
							direcao = new Vector3( 0, 0, forca * 5 );
						}
					}
				}
			}
			(((PlayerMoves )other.GetComponent( typeof(PlayerMoves) ))).SetDirecaoVoa( direcao );
			(((ChestEnemy )chestEnemy.GetComponent( typeof(ChestEnemy) ))).getBloodySound().Play();
			UnityScript.Lang.UnityRuntimeServices.Invoke( other.GetComponent( "PlayerMoves" ), "Morre", new object[] {
			}, typeof(MonoBehaviour) );
		}
	}
	
	public virtual void Main()
	{
	}

}
