/*
 * Runs a looping house routine as a state machine kept in the static estado. Update advances a
 * state only once the current animation has ended, playing the next transition clip. States 9 and
 * 10 wait a random 10 to 19 seconds for changeAction to pick the next move. States 3, 4 and 11
 * start music, repeat "Dance" a random number of times and stop the music again. ligaMusica and
 * desligaMusica share the chosen track through musica.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class HouseActions : MonoBehaviour
{
    [NonSerialized]
    public static int estado;
    [NonSerialized]
    public static int action;
    [NonSerialized]
    public static int tempoParado;
    [NonSerialized]
    public static int dancing;
    [NonSerialized]
    public static int vezesDance;
    [NonSerialized]
    public static int musica;
    [NonSerialized]
    public static UnityScript.Lang.Array sons = new UnityScript.Lang.Array();
    /// <summary>
    /// Random.Range with ints excludes the maximum, so each wait lasts 10 to 19 whole seconds.
    /// </summary>
    [NonSerialized]
    public static int tempoMax = 20;
    [NonSerialized]
    public static int tempoMin = 10;

    public virtual void Start()
    {
        // The routine starts in state 2, which first plays "CamaSofa" and then waits in state 10.
        HouseActions.estado = 2;
        HouseActions.sons = transform.Find("Musica").GetComponents(typeof(AudioSource));
    }

    public virtual void Update()
    {
        // Every branch waits until no animation is playing, so the routine advances one clip at a
        // time.
        if (HouseActions.estado == 1 && !animation.isPlaying)
        {
            animation.Play("CamaSom");
            HouseActions.estado = 3;
        }
        else
        {
            if (HouseActions.estado == 2 && !animation.isPlaying)
            {
                animation.Play("CamaSofa");
                HouseActions.estado = 10;
                // The timer starts when the transition clip starts, not when it ends. If the clip
                // is still running when the timer fires, changeAction retries.
                HouseActions.tempoParado = UnityEngine.Random.Range(HouseActions.tempoMin, HouseActions.tempoMax);
                Invoke("changeAction", HouseActions.tempoParado);
            }
            else
            {
                if (HouseActions.estado == 3 && !animation.isPlaying)
                {
                    // The music starts one second after "LigaSom" begins.
                    Invoke("ligaMusica", 1);
                    animation.Play("LigaSom");
                    HouseActions.estado = 4;
                    // dancing is 5 to 19, and with vezesDance reset to 0, "Dance" plays exactly
                    // dancing times. For example, dancing 5 gives plays at counts 1 to 5 and a
                    // switch to state 11 at count 6.
                    HouseActions.dancing = UnityEngine.Random.Range(5, 20);
                    HouseActions.vezesDance = 0;
                }
                else
                {
                    if (HouseActions.estado == 4 && !animation.isPlaying)
                    {
                        HouseActions.vezesDance = HouseActions.vezesDance + 1;
                        if (HouseActions.vezesDance > HouseActions.dancing)
                        {
                            // No clip is played here, so the state 11 branch runs on the next
                            // frame.
                            HouseActions.estado = 11;
                        }
                        else
                        {
                            animation.Play("Dance");
                        }
                    }
                    else
                    {
                        if (HouseActions.estado == 5 && !animation.isPlaying)
                        {
                            animation.Play("SomCama");
                            HouseActions.estado = 9;
                            HouseActions.tempoParado = UnityEngine.Random.Range(HouseActions.tempoMin, HouseActions.tempoMax);
                            Invoke("changeAction", HouseActions.tempoParado);
                        }
                        else
                        {
                            if (HouseActions.estado == 6 && !animation.isPlaying)
                            {
                                animation.Play("SomSofa");
                                HouseActions.estado = 10;
                                HouseActions.tempoParado = UnityEngine.Random.Range(HouseActions.tempoMin, HouseActions.tempoMax);
                                Invoke("changeAction", HouseActions.tempoParado);
                            }
                            else
                            {
                                if (HouseActions.estado == 7 && !animation.isPlaying)
                                {
                                    animation.Play("SofaCama");
                                    HouseActions.estado = 9;
                                    HouseActions.tempoParado = UnityEngine.Random.Range(HouseActions.tempoMin, HouseActions.tempoMax);
                                    Invoke("changeAction", HouseActions.tempoParado);
                                }
                                else
                                {
                                    if (HouseActions.estado == 8 && !animation.isPlaying)
                                    {
                                        animation.Play("SofaCama");
                                        HouseActions.estado = 9;
                                        HouseActions.tempoParado = UnityEngine.Random.Range(HouseActions.tempoMin, HouseActions.tempoMax);
                                        Invoke("changeAction", HouseActions.tempoParado);
                                    }
                                    else
                                    {
                                        if (HouseActions.estado == 11 && !animation.isPlaying)
                                        {
                                            // The music stops one second into the second "LigaSom"
                                            // play. States 5 and 6 then lead to "SomCama" or
                                            // "SomSofa" with equal odds.
                                            Invoke("desligaMusica", 1);
                                            animation.Play("LigaSom");
                                            HouseActions.action = UnityEngine.Random.Range(0, 2);
                                            if (HouseActions.action == 0)
                                            {
                                                HouseActions.estado = 5;
                                            }
                                            else
                                            {
                                                HouseActions.estado = 6;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public virtual void changeAction()
    {
        // This runs on the main thread, so it cannot wait here for a clip to end: while one still
        // plays, it tries again on the next frame.
        if (animation.isPlaying)
        {
            Invoke("changeAction", 0);
            return;
        }
        // State 9 goes back to 2 when action is 0 (one chance in three) and to 1 otherwise (two in
        // three). State 10 picks 7 or 8 evenly, and any other state is left unchanged.
        if (HouseActions.estado == 9)
        {
            HouseActions.action = UnityEngine.Random.Range(0, 3);
            if (HouseActions.action == 0)
            {
                HouseActions.estado = 2;
            }
            else
            {
                HouseActions.estado = 1;
            }
        }
        else
        {
            if (HouseActions.estado == 10)
            {
                HouseActions.action = UnityEngine.Random.Range(0, 2);
                if (HouseActions.action == 0)
                {
                    HouseActions.estado = 7;
                }
                else
                {
                    HouseActions.estado = 8;
                }
            }
        }
    }

    public virtual void ligaMusica()
    {
        // Picks one of three sources under the "Musica" child, so at least three must exist. The
        // index stays in musica for desligaMusica.
        HouseActions.musica = UnityEngine.Random.Range(0, 3);
        // The array is untyped, so Play is called by name at run time.
        UnityRuntimeServices.Invoke(HouseActions.sons[HouseActions.musica], "Play", new object[] { }, typeof(MonoBehaviour));
    }

    public virtual void desligaMusica()
    {
        // Stops the source picked by the latest ligaMusica call, through the shared musica index.
        UnityRuntimeServices.Invoke(HouseActions.sons[HouseActions.musica], "Stop", new object[] { }, typeof(MonoBehaviour));
    }

    public virtual void Main()
    {
    }
}
