using UnityEngine;

/// <summary>
/// Walks the player by the Horizontal and Vertical axes (A, D and S, W) through its CharacterController;
/// setMorto(true) stops the input once the player is dead.
/// </summary>
[System.Serializable]
public class FPSInputController : MonoBehaviour
{
	public float velocidade;
	[System.NonSerialized]
	public bool morto;

	public FPSInputController()
	{
		velocidade = 5f;
	}

	public virtual void Start()
	{
		morto = false;
	}

	public virtual void Update()
	{
		if (!morto)
		{
			// The axes are in the player's own space, so they follow where the player faces.
			Vector3 direcao = transform.rotation * new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
			((CharacterController)GetComponent(typeof(CharacterController))).SimpleMove(direcao * velocidade);
		}
	}

	public virtual void setMorto(bool valor)
	{
		morto = valor;
	}

	public virtual void Main()
	{
	}
}
