using UnityEngine;
using UnityEngine.UI; 

/// <summary>
/// Per-bus deathmatch stuck/fall check reporting to dmRound by player number.
/// </summary>
public class dmLoser : MonoBehaviour
{
    float idle; // Stillness counted in physics steps of time, not frames, so the frame rate does not change it.
    float tempKill;
    int n; 
    // Use this for initialization
    void Start()
    {
        n = gameObject.GetComponent<mdrive1>().mCam.GetComponent<controllerSystem>().PNumber; 
    }

    // Update is called once per frame
    void Update()
    {
            Vector3 curVel = rigidbody.velocity;
            if (curVel.magnitude < 0.3f + tempKill)
            {
                idle += Time.deltaTime / Time.fixedDeltaTime;
            }
            else
            {
                if (rigidbody.velocity.magnitude < 1.0f && tempKill < 0.7f)
                {
                    tempKill += Time.deltaTime / 5;
                }
                else
                {
                    idle = 0;
                    tempKill = 0;
                    // A bus that moves again while above the kill height is cleared from the lost
                    // list.
                    if (transform.position.y >= -50)
                    {
                        dmRound.main.Unlose(n);
                    }
                }

            }
            if (transform.position.y < -50.0f)
            {
                // Lose is reported every frame the condition holds; dmRound tolerates repeats.
                dmRound.main.Lose(n); 
            }
            else if (idle > 20)
            {
               dmRound.main.Lose(n);
            }
        
    }
}
