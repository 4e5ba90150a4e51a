/*
 * Removes its own game object 1.5 seconds after Start, through a delayed Invoke of DestroyBlood.
 */
using UnityEngine;
[System.Serializable()]
public class BloodScript : MonoBehaviour {
	public virtual void Start(){
		Invoke( "DestroyBlood", 1.5f );
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void DestroyBlood()
	{
		Destroy( this.gameObject );
	}
	
	public virtual void Main()
	{
	}

}
