/*
 * Tracks which of three hand modes the player holds and switches between them, and each switch
 * reconfigures the tag, ghost status, light, camera audio and visible hand models. The five static
 * flags are shared by every instance, and Update reads them to gate keypresses. OnTriggerEnter
 * sets the collected flags when a pickup is touched and equips that item at once. Equipa is the
 * one place that changes the mode, so after each call exactly one of the three "On" flags is true.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class PlayerConfigs : MonoBehaviour
{
	/// <summary>
	/// Once set, this stays true for the session because nothing in this class clears it, so the
	/// saber key keeps working after the first pickup.
	/// </summary>
	[NonSerialized()]
	public static bool lightSaberCollected;

	[NonSerialized()]
	public static bool ringCollected;

	[NonSerialized()]
	public static bool lightSaberOn;

	[NonSerialized()]
	public static bool ringOn;

	/// <summary>
	/// Fire is the starting mode, so key 1 is ignored until another mode has been equipped.
	/// </summary>
	[NonSerialized()]
	public static bool fireOn = true;

	public virtual void Start()
	{
		// The saber and ring models start hidden, while hands2 is left as authored, which matches
		// the fire mode that fireOn starts in.
		Component[] renderersSabre = this.transform.Find("handsSaber").GetComponentsInChildren(typeof(Renderer));
		for (int indice = 0; indice < renderersSabre.Length; indice++)
		{
			((Renderer)renderersSabre[indice]).enabled = false;
		}
		Component[] renderersAnel = this.transform.Find("handsRing").GetComponentsInChildren(typeof(Renderer));
		for (int indice = 0; indice < renderersAnel.Length; indice++)
		{
			((Renderer)renderersAnel[indice]).enabled = false;
		}
	}

	public virtual void Update()
	{
		// Each branch also requires that its mode is not already active, so holding a key calls
		// Equipa once instead of every frame. If several keys are held, the first matching branch
		// wins, in the order 1, 2, 3.
		if (!PlayerConfigs.fireOn && Input.GetKey(KeyCode.Alpha1))
		{
			this.Equipa(1);
		}
		else if (PlayerConfigs.lightSaberCollected && !PlayerConfigs.lightSaberOn && Input.GetKey(KeyCode.Alpha2))
		{
			this.Equipa(2);
		}
		else if (PlayerConfigs.ringCollected && !PlayerConfigs.ringOn && Input.GetKey(KeyCode.Alpha3))
		{
			this.Equipa(3);
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// Touching a pickup hides it so it cannot trigger again, marks the item collected and
		// equips it immediately; any other tag is ignored.
		if (other.gameObject.tag == "LightSaberCollect")
		{
			other.gameObject.SetActive(false);
			PlayerConfigs.lightSaberCollected = true;
			this.Equipa(2);
		}
		else
		{
			if (other.gameObject.tag == "RingCollect")
			{
				other.gameObject.SetActive(false);
				PlayerConfigs.ringCollected = true;
				this.Equipa(3);
			}
		}
	}

	/// <summary>
	/// modo is compared by value through the runtime equality helper, so 1, 2 and 3 select fire,
	/// saber and ring, and any other value changes nothing. Each branch sets all three On flags,
	/// switches the hand controllers and toggles renderers so that only one of hands2, handsSaber
	/// and handsRing is visible.
	/// </summary>
	public virtual void Equipa(object modo)
	{
		if (RuntimeServices.EqualityOperator(modo, 1))
		{
			this.transform.tag = "Player";
			((PlayerMoves)this.transform.GetComponent(typeof(PlayerMoves))).setIsGhost(false);
			PlayerConfigs.fireOn = true;
			PlayerConfigs.lightSaberOn = false;
			PlayerConfigs.ringOn = false;
			// Fire and saber modes recolor the light and set its intensity to 2, while the ring
			// branch leaves the light as the previous mode left it.
			this.transform.Find("LuzFogo").light.color = new Color(0.92f, 0.81f, 0.32f);
			this.transform.Find("LuzFogo").light.intensity = 2f;
			// Only fire mode plays the camera's audio source; the other two modes stop it.
			this.transform.Find("Main Camera").audio.Play();
			((HandsMoveSaber)this.transform.Find("handsSaber").GetComponent(typeof(HandsMoveSaber))).SaberOff();
			((HandsMoveRing)this.transform.Find("handsRing").GetComponent(typeof(HandsMoveRing))).SetOff();
			Component[] renderersTocha = this.transform.Find("hands2").GetComponentsInChildren(typeof(Renderer));
			for (int indice = 0; indice < renderersTocha.Length; indice++)
			{
				((Renderer)renderersTocha[indice]).enabled = true;
			}
			Component[] renderersSabre = this.transform.Find("handsSaber").GetComponentsInChildren(typeof(Renderer));
			for (int indice = 0; indice < renderersSabre.Length; indice++)
			{
				((Renderer)renderersSabre[indice]).enabled = false;
			}
			Component[] renderersAnel = this.transform.Find("handsRing").GetComponentsInChildren(typeof(Renderer));
			for (int indice = 0; indice < renderersAnel.Length; indice++)
			{
				((Renderer)renderersAnel[indice]).enabled = false;
			}
		}
		else if (RuntimeServices.EqualityOperator(modo, 2))
		{
			this.transform.tag = "Player";
			((PlayerMoves)this.transform.GetComponent(typeof(PlayerMoves))).setIsGhost(false);
			PlayerConfigs.fireOn = false;
			PlayerConfigs.lightSaberOn = true;
			PlayerConfigs.ringOn = false;
			this.transform.Find("LuzFogo").light.color = new Color(0.37f, 0.6f, 0.95f);
			this.transform.Find("LuzFogo").light.intensity = 2f;
			this.transform.Find("Main Camera").audio.Stop();
			((HandsMoveRing)this.transform.Find("handsRing").GetComponent(typeof(HandsMoveRing))).SetOff();
			((HandsMoveSaber)this.transform.Find("handsSaber").GetComponent(typeof(HandsMoveSaber))).SaberOn();
			Component[] renderersTocha = this.transform.Find("hands2").GetComponentsInChildren(typeof(Renderer));
			for (int indice = 0; indice < renderersTocha.Length; indice++)
			{
				((Renderer)renderersTocha[indice]).enabled = false;
			}
			Component[] renderersSabre = this.transform.Find("handsSaber").GetComponentsInChildren(typeof(Renderer));
			for (int indice = 0; indice < renderersSabre.Length; indice++)
			{
				((Renderer)renderersSabre[indice]).enabled = true;
			}
			Component[] renderersAnel = this.transform.Find("handsRing").GetComponentsInChildren(typeof(Renderer));
			for (int indice = 0; indice < renderersAnel.Length; indice++)
			{
				((Renderer)renderersAnel[indice]).enabled = false;
			}
		}
		else if (RuntimeServices.EqualityOperator(modo, 3))
		{
			// Ring mode is the only one that retags the player as Ghost and turns ghost status on,
			// which PlayerMoves.setIsGhost passes on to the scene manager.
			this.transform.tag = "Ghost";
			((PlayerMoves)this.transform.GetComponent(typeof(PlayerMoves))).setIsGhost(true);
			PlayerConfigs.fireOn = false;
			PlayerConfigs.lightSaberOn = false;
			PlayerConfigs.ringOn = true;
			this.transform.Find("Main Camera").audio.Stop();
			((HandsMoveSaber)this.transform.Find("handsSaber").GetComponent(typeof(HandsMoveSaber))).SaberOff();
			((HandsMoveRing)this.transform.Find("handsRing").GetComponent(typeof(HandsMoveRing))).SetOn();
			Component[] renderersTocha = this.transform.Find("hands2").GetComponentsInChildren(typeof(Renderer));
			for (int indice = 0; indice < renderersTocha.Length; indice++)
			{
				((Renderer)renderersTocha[indice]).enabled = false;
			}
			Component[] renderersSabre = this.transform.Find("handsSaber").GetComponentsInChildren(typeof(Renderer));
			for (int indice = 0; indice < renderersSabre.Length; indice++)
			{
				((Renderer)renderersSabre[indice]).enabled = false;
			}
			Component[] renderersAnel = this.transform.Find("handsRing").GetComponentsInChildren(typeof(Renderer));
			for (int indice = 0; indice < renderersAnel.Length; indice++)
			{
				((Renderer)renderersAnel[indice]).enabled = true;
			}
		}
	}

	public virtual void Main()
	{
	}
}
