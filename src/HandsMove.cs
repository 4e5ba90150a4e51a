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
        // Holding the left button restarts "Light_Torch" only once per press, because the flag
        // stays set until the button is released.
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
            // Opposing inputs cancel out: W plus A sums to 0 here, so that case stops the
            // animation just as standing still does.
            if (Input.GetAxis("Vertical") + Input.GetAxis("Horizontal") != 0)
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
