/*
 * Drives saber animations and sounds. SaberOn and SaberOff set the static ligado flag and start or
 * stop the ignition and saberOn sources, and Update reads input only while that flag is set. The
 * left button attacks, the right button defends (reported through GetDefendendo), and movement
 * otherwise plays "Run". Start must run before SaberOn or SaberOff, since it fills the static
 * AudioSource fields.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class HandsMoveSaber : MonoBehaviour
{
    [NonSerialized]
    public static bool defendendo;
    [NonSerialized]
    public static AudioSource saberOn;
    [NonSerialized]
    public static AudioSource saberSwing;
    [NonSerialized]
    public static AudioSource saberIgnition;
    [NonSerialized]
    public static UnityScript.Lang.Array sons = new UnityScript.Lang.Array();
    [NonSerialized]
    public static bool ligado;

    public virtual void Start()
    {
        // Needs at least three AudioSource components on this object, and their order sets the
        // roles: index 0 is ignition, 1 is saberOn and 2 is swing.
        sons = GetComponents(typeof(AudioSource));
        saberOn = (AudioSource)sons[1];
        saberSwing = (AudioSource)sons[2];
        saberIgnition = (AudioSource)sons[0];
        defendendo = false;
        ligado = false;
    }

    public virtual void Update()
    {
        if (ligado)
        {
            // While the left button is held, "Ataque" and the swing sound start again each time
            // the swing ends. Attack takes priority over defend.
            if (Input.GetMouseButton(0))
            {
                print("ligado");
                if (!animation.IsPlaying("Ataque"))
                {
                    animation.Play("Ataque");
                    saberSwing.Play();
                }
                // Attacking ends any defence, so GetDefendendo reports false during a swing.
                defendendo = false;
            }
            else
            {
                if (Input.GetMouseButton(1))
                {
                    // This check starts "AtaqueEspecial" once per right-button press rather than
                    // every frame, since the flag stays true while the button is held.
                    if (!defendendo)
                    {
                        defendendo = true;
                        animation.Play("AtaqueEspecial");
                    }
                }
                else
                {
                    // Releasing the right button ends the defence. Running waits for both attack
                    // animations to finish, so walking cannot interrupt a swing.
                    defendendo = false;
                    if ((Input.GetAxis("Vertical") != 0 || Input.GetAxis("Horizontal") != 0) && !animation.IsPlaying("Ataque") && !animation.IsPlaying("AtaqueEspecial"))
                    {
                        animation.Play("Run");
                    }
                }
            }
        }
    }

    public virtual void SaberOn()
    {
        ligado = true;
        saberIgnition.Play();
        saberOn.Play();
    }

    public virtual void SaberOff()
    {
        ligado = false;
        saberIgnition.Stop();
        saberOn.Stop();
    }

    public virtual bool GetDefendendo()
    {
        return defendendo;
    }

    public virtual void Main()
    {
    }
}
