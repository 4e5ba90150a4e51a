/*
 * Picks the hand animation each frame from input: holding the left mouse button plays
 * "Light_Torch", otherwise movement input plays "Run" and no input stops animation. The static
 * flag, also read through GetAcendendo, stays true from the torch clip's start until the button is
 * released.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class HandsMove : MonoBehaviour
{
    [NonSerialized]
    public static bool acendendo;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (Input.GetMouseButton(0))
        {
            if (!acendendo)
            {
                animation.Play("Light_Torch");
                acendendo = true;
            }
        }
        else
        {
            // Either axis away from 0, diagonals such as W plus A included, plays "Run".
            if (Input.GetAxis("Vertical") != 0 || Input.GetAxis("Horizontal") != 0)
            {
                animation.Play("Run");
                acendendo = false;
            }
            else
            {
                animation.Stop();
                acendendo = false;
            }
        }
    }

    public virtual bool GetAcendendo()
    {
        return acendendo;
    }

    public virtual void Main()
    {
    }
}
