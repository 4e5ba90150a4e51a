/*
 * Switches a ring effect on an arm. SetOn plays "ColocaAnel" and schedules FicaInvisivel one
 * second later, which sets the LuzFogo light's intensity to 0, tints the ambient light blue, fades
 * both ring pieces to translucent grey and starts particles and sound. SetOff cancels that timer
 * and runs FicaVisivel. Start must run first, since it captures the colour that FicaVisivel
 * restores.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class HandsMoveRing : MonoBehaviour
{
    [NonSerialized]
    public static bool ativado;
    [NonSerialized]
    public static Color corOriginal;

    public virtual void Start()
    {
        // Only ArmRing1's colour is captured, and FicaVisivel later applies it to both pieces.
        // Being static, it is overwritten by each instance's Start.
        corOriginal = transform.Find("ArmRing1").renderer.material.color;
        ativado = false;
    }

    public virtual void Update()
    {
        // Running is held back while the ring clip plays, so walking cannot cut it short.
        if ((Input.GetAxis("Vertical") != 0 || Input.GetAxis("Horizontal") != 0) && !animation.IsPlaying("ColocaAnel"))
        {
            animation.Play("Run");
        }
    }

    public virtual void SetOn()
    {
        ativado = true;
        animation.Play("ColocaAnel");
        // The invisible look starts one second after the animation begins. SetOff within that
        // second cancels it.
        Invoke("FicaInvisivel", 1.0f);
    }

    public virtual void SetOff()
    {
        ativado = false;
        CancelInvoke("FicaInvisivel");
        FicaVisivel();
    }

    public virtual void FicaVisivel()
    {
        RenderSettings.ambientLight = new Color(0, 0, 0);
        transform.Find("ArmRing1").renderer.material.color = corOriginal;
        transform.Find("ArmRing2").renderer.material.color = corOriginal;
        transform.Find("RingAurea").particleSystem.Stop();
        audio.Stop();
    }

    public virtual void FicaInvisivel()
    {
        GameObject.Find("LuzFogo").light.intensity = 0;
        RenderSettings.ambientLight = new Color(0.3f, 0.3f, 0.99f);
        transform.Find("ArmRing1").renderer.material.color = new Color(0.8f, 0.8f, 0.8f, 0.4f);
        transform.Find("ArmRing2").renderer.material.color = new Color(0.8f, 0.8f, 0.8f, 0.4f);
        transform.Find("RingAurea").particleSystem.Play();
        audio.Play();
    }

    public virtual void Main()
    {
    }
}
