using System;
using UnityEngine;

/// <summary>
/// Trigger volume placed at a platform edge; tells the boss which platform this point leads to so
/// it can decide whether to jump.
/// </summary>
[Serializable]
public class rockJumpPoint : MonoBehaviour
{
    public int PlatformPos;

    public rockJumpPoint()
    {
        this.PlatformPos = 1;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        // Only objects tagged "bossman" receive JumpAction; PlatformPos is compared
        // against the boss's playerPos and movePos.
        if (other.gameObject.tag == "bossman")
        {
            other.gameObject.SendMessage("JumpAction", this.PlatformPos);
        }
    }

    public virtual void Main()
    {
    }
}
