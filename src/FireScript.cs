/*
 * AcendeFogo starts the particle system and sets the child Light to intensity 4.7. ApagaFogo stops
 * it and zeroes that light.
 */
using UnityEngine;

[System.Serializable()]
public class FireScript : MonoBehaviour
{
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void AcendeFogo()
	{
		particleSystem.Play();
		transform.Find("Light").light.intensity = 4.7f;
	}
	
	public virtual void ApagaFogo()
	{
		particleSystem.Stop();
		transform.Find("Light").light.intensity = 0f;
	}
	
	public virtual void Main()
	{
	}

}
