using UnityEngine;

/// <summary>
/// Single-camera loss check: falling below y -50 or staying near-still for more than 20 physics steps
/// (0.4 s) ends the round.
/// </summary>
public class deathmatchlose : MonoBehaviour
{
    public loseui loserz;
    float idle; // Stillness counted in physics steps of time, not frames, so the frame rate does not change it.
    float tempKill;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        Transform tg = Camera.main.GetComponent<cam>().target;
        if(tg != null)
        {
            Vector3 curVel = tg.rigidbody.velocity;
            // tempKill raises the stillness threshold by up to 0.7 while the bus only creeps under
            // 1 unit/s, so slow jitter still counts as stuck; real movement resets both counters.
            if (curVel.magnitude < 0.3f + tempKill)
            {
                idle += Time.deltaTime / Time.fixedDeltaTime;
            }
            else
            {
                if (tg.rigidbody.velocity.magnitude < 1.0f && tempKill < 0.7f)
                {
                    tempKill += Time.deltaTime / 5;
                }
                else
                {
                    idle = 0;
                    tempKill = 0; 
                }

            }
            if(tg.transform.position.y < -50.0f)
            {
                loserz.enabled = true;
                this.enabled = false;
            }
            else if(idle > 20)
            {
                loserz.enabled = true;
                loserz.tm.text = "YOU'RE STUCK";
                loserz.forceText = true; 
                this.enabled = false;
                // Cuts the motor so a stuck bus stays put after losing.
                tg.GetComponent<drive>().Motor = 0; 
            }
        }
	}
}
