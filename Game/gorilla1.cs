/*
 * Switches an Animation component between the run and beat clips every 5 seconds, starting with
 * run.
 */
using System;

[System.Serializable]
public class gorilla1 : UnityEngine.MonoBehaviour
{
    public bool animationSwitch;
    public float timer;

    public gorilla1()
    {
        this.animationSwitch = true;
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        this.timer = this.timer + UnityEngine.Time.deltaTime;
        if (this.timer > 5)
        {
            // Resetting to 0 drops any time past 5 s, so each interval lasts at least 5 s.
            this.timer = 0;
            if (this.animationSwitch)
            {
                this.animation.CrossFade("run");
                this.animationSwitch = false;
            }
            else if (!this.animationSwitch)
            {
                this.animation.CrossFade("beat");
                this.animationSwitch = true;
            }
        }
    }
}
