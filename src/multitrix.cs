/*
 * Scores airborne stunts for one bus and shows them on TextMeshes. Update watches the bus leave
 * and touch the ground. While the bus is in the air, deltaAdd adds each frame's rotation into
 * drote and keeps each axis's peak in maxrote. On landing past 180 degrees, or when an axis falls
 * back more than 45 degrees from its peak, GetTrix turns half-turns into trick names and cash, and
 * DrawTrix shows them. After 1.5 seconds on the ground, combo times cash is banked into fare f.
 * Falling below y -50 or staying still too long resets the bus and takes half the fare.
 */
using UnityEngine;
using System.Collections.Generic;

public class multitrix : MonoBehaviour {

    public mdrive1 bus;
    /// <summary>
    /// This script's own view of the bus state, compared with bus.IsOnGround each frame to detect
    /// takeoff and landing.
    /// </summary>
    private bool onGround = true;
    private Vector3 gizmoRot = new Vector3();

    /// <summary>
    /// drote sums rotation in degrees per local axis since takeoff or the last reversal; maxrote
    /// keeps the signed value with the largest size seen on each axis.
    /// </summary>
    private Vector3 drote;
    private Vector3 maxrote;

    private TextMesh tm;
    private int tempctr = 0;
    private Quaternion sOld;
    private Quaternion qOld;
    /// <summary>
    /// Seconds on the ground since the last takeoff; more than 1.5 ends the run.
    /// </summary>
    private float dtime = 0;

    /// <summary>
    /// combo counts scoring calls in the run and cash sums base values; both the payout and the
    /// display use combo * cash.
    /// </summary>
    private int combo = 0;
    private int cash = 0;

    public TextMesh combotime;
    public TextMesh monie;
    private int speedbonus;

    public fare f;

    private List<string> trickadds;

    private float idle = 0; // Stillness counted in physics steps of time, not frames, so the frame rate does not change it.
    /// <summary>
    /// Extra speed allowance added to the 0.3 stillness limit, raised while the bus crawls below 1.
    /// </summary>
    private float tempKill = 0f;

    /// <summary>
    /// Set once a trick name has been made in this run; the name builders add the " + " joiner only
    /// after that.
    /// </summary>
    private bool didfirst = false;

    void Start()
    {
        trickadds = new List<string>();

        drote = new Vector3(0f, 0f, 0f);

        maxrote = new Vector3(0f, 0f, 0f);
        tm = GetComponent<TextMesh>();

        f.gameObject.SetActive(true);
    }

    void Update()
    {
        if (bus == null)
            return;

        // Integer division: a speed of 35 gives 3, and anything under 10 gives 0, which is raised
        // to 1.
        speedbonus = (int)bus.MySpeed / 10;
        if (speedbonus < 1)
            speedbonus = 1;
        
        if (!onGround)
        {
            if (bus.IsOnGround)
            {
                onGround = true;
                // A landing scores only when the total rotation is over 180 degrees; for example,
                // drote (0, 200, 0) gives one half-turn of yaw, a TURN AROUND.
                if (drote.magnitude > 180)
                {
                    GetTrix();
                    DrawTrix();
                }

                maxrote = Vector3.zero;
            }
            else
            {
                deltaAdd();

                if (combo > 0)
                    combotime.text = "x" + combo;

                // Once an axis has dropped more than 45 degrees from its peak, the rotation so far
                // is scored with a REVERSAL tag and counting starts again from zero.
                if (changedDir ())
                {
                    if(GetTrix())
                    {
                        trickadds.Add(" + REVERSAL");
                        DrawTrix();
                    }

					maxrote = Vector3.zero;
					drote = new Vector3 (0f, 0f, 0f);
				}

                // Set after deltaAdd, so the next frame measures only its own change.
                qOld = bus.transform.localRotation;
            }
        }
        else
        {
            if (!bus.IsOnGround)
            {
                onGround = false;
                drote = new Vector3(0f, 0f, 0f);

                // The reference rotation starts at takeoff, so turning done on the ground is never
                // counted.
                qOld = bus.transform.localRotation;
                sOld = bus.transform.localRotation;

                dtime = 0f;
            }
            else
            {
                //didn't do a trick
                if(dtime > 1.5f)
                {
                    // Banks the run only after 1.5 s on the ground without a new takeoff; later
                    // frames bank zero because combo and cash are already cleared.
                    f.AddFair(combo * cash);
                    tm.text = string.Empty;
                    trickadds.Clear();

                    combo = 0;
                    combotime.text = string.Empty;
                    monie.text = string.Empty;
                    cash = 0;

                    didfirst = false;
                }
                else
                {
                    dtime += Time.deltaTime;
                }
            }
        }

        //drown/kill
        Transform t = bus.transform;
        if (t != null)
        {
            //if it's moving slowly
            if(t.rigidbody.velocity.magnitude < 0.3f + tempKill)
            {
				// Counts fixed steps: if fixedDeltaTime is 0.02 s, idle passes 20 after about 0.4
				// s of real time.
				idle += Time.deltaTime / Time.fixedDeltaTime;
			}
            else
            {
                // tempKill grows by deltaTime / 5 and stops once it reaches 0.7, about 3.5 s of
                // crawling. The limit then nears 1, so a crawling bus also starts counting as
                // idle.
                if(t.rigidbody.velocity.magnitude < 1f && tempKill < 0.7f)
                {
                    tempKill += Time.deltaTime / 5f;
                }
                else{
                    // Any faster movement clears both the idle count and the allowance.
                    idle = 0;
                    tempKill = 0f;
                }
            }

            // A fall out of the world drops the unbanked run without paying it and costs half the
            // current fare.
            if(t.transform.position.y < -50)
            {
                bus.ResetPos();

                tm.text = string.Empty;
                trickadds.Clear();
                
                drote = Vector3.zero;
                maxrote = Vector3.zero;
                
                combo = 0;
                combotime.text = string.Empty;
                monie.text = string.Empty;
                cash = 0;
                
                f.AddFair(-f.Amount / 2);
            }
            else
            if (idle > 20)
            {
                bus.ResetPos();

                tm.text = string.Empty;
                trickadds.Clear();

				drote = Vector3.zero;
				maxrote = Vector3.zero;

                combo = 0;
                combotime.text = string.Empty;
                monie.text = string.Empty;
                cash = 0;

                f.AddFair(-f.Amount / 2);

                idle = 0;
            }
        }
    }

    void deltaAdd()
    {
        // eulerAngles returns 0 to 360, so values above 180 become negative; for example, 350
        // becomes -10, a small turn the other way.
        Vector3 deltarote = (bus.transform.localRotation * Quaternion.Inverse(qOld)).eulerAngles;

        //-359 +359 thing
        if (deltarote.x < -180)
            deltarote.x += 360;
        else if (deltarote.x > 180)
            deltarote.x -= 360;

        if (deltarote.y < -180)
            deltarote.y += 360;
        else if (deltarote.y > 180)
            deltarote.y -= 360;

        if (deltarote.z < -180)
            deltarote.z += 360;
        else if (deltarote.z > 180)
            deltarote.z -= 360;

        //transform change from world to local
        deltarote = bus.transform.InverseTransformVector(deltarote);

        // maxrote keeps the sign of the peak, so changedDir can compare sizes while GetTrix still
        // sees direction through drote.
        drote += deltarote;
        if (Mathf.Abs(drote.x) > Mathf.Abs(maxrote.x))
            maxrote.x = drote.x;
        if (Mathf.Abs(drote.y) > Mathf.Abs(maxrote.y))
            maxrote.y = drote.y;
        if (Mathf.Abs(drote.z) > Mathf.Abs(maxrote.z))
            maxrote.z = drote.z;
    }

    bool changedDir()
    {
        // Example: a peak of 200 on y with drote.y now at 150 gives 50, which is over 45, so the
        // direction has changed.
        float xdiff = Mathf.Abs(maxrote.x) - Mathf.Abs(drote.x);
        float ydiff = Mathf.Abs(maxrote.y) - Mathf.Abs(drote.y);
        float zdiff = Mathf.Abs(maxrote.z) - Mathf.Abs(drote.z);

        if (xdiff > 45 || ydiff > 45 || zdiff > 45)
        {
            return true;
        }

        return false;
    }

    bool GetTrix()
    {
		// Half-turns with 20 degrees of slack: 160 degrees gives 1 (180 / 180), 159 gives 0, and
		// 340 gives 2.
		int turnsx = (int)((Mathf.Abs(drote.x) + 20f) / 180f);
		int turnsy = (int)((Mathf.Abs(drote.y) + 20f) / 180f);
		int turnsz = (int)((Mathf.Abs(drote.z) + 20f) / 180f);

        // Copies taken before specialz uses up turns, so combo still rises when a special takes
        // them all.
        int xx = turnsx;
        int yy = turnsy;
        int zz = turnsz;

        //special first
        string special = specialz(ref turnsx, ref turnsy, ref turnsz);
        if (special != string.Empty)
        {
            trickadds.Add ("S-" + special);
        }

		if(turnsz >=1)
		{
			//roll
			trickadds.Add(zTrix(turnsz));
            // Weights are roll 5, turn 15, front flip 10 and back flip 20, times turns squared and
            // speedbonus; for example, 2 yaw half-turns at speedbonus 3 gives 2*2*15*3 = 180.
            cash += (turnsz * turnsz * 5) * speedbonus;
		}

		if(turnsy >= 1)
		{
			//turntables
			trickadds.Add(yTrix(turnsy));
            cash += (turnsy * turnsy * 15) * speedbonus;
		}

		if(turnsx >= 1)
		{
			//flip
            if (drote.x > 0)
            {
				trickadds.Add(xFTrix(turnsx));
                cash += (turnsx * turnsx * 10) * speedbonus;
            }
            else
            {
				trickadds.Add(xBTrix(turnsx));
                cash += (turnsx * turnsx * 20) * speedbonus;
            }
		}

        // combo rises by one per call however many axes scored.
        if (xx >= 1 || yy >= 1 || zz >= 1)
        {
            combo++;
            monie.text = string.Format("${0:n0}", combo * cash);

            return true;
        }

        return false;
    }

    //++++++++++++++++tantrix tanz++++++++++++++++++++

    string zTrix(int turns)
    {
        // 1 and 2 half-turns have their own names; from 3 on, (turns - 1) / 2 gives one name per
        // two counts (3 and 4 give VINTAGE ROLL, up to 15 and 16 for SWIMMER); 17 or more gives
        // degrees, such as "3060 DRILLER".
        string plus = " + ";
        if (!didfirst)
            plus = string.Empty;
        didfirst = true;

        switch (turns)
        {
            case 1: return plus + "ROLL OVER";
            case 2: return plus + "BARREL ROLL";
            default: break;
        }

        switch ((turns - 1) / 2)
        {
            case 1: return plus + "VINTAGE ROLL";
            case 2: return plus + "CLASSIC ROLL";
            case 3: return plus + "MOM'S COOKIN";
            case 4: return plus + "FUNKY CHICKEN";
            case 5: return plus + "THE GUBBY";
            case 6: return plus + "THE MAJDOON";
            case 7: return plus + "SWIMMER";
            default: return plus + (turns * 180) + " DRILLER";
        }
    }

    string yTrix(int turns)
    {
        string plus = " + ";
        if (!didfirst)
            plus = string.Empty;
        didfirst = true;

        switch (turns)
        {
            case 1: return plus + "TURN AROUND";
            case 2: return plus + "SPIN";
            default: break;
        }

        // 3 and 4 give LAZY SUZAN, up to 9 and 10 for HELI COPS; 11 or more gives the degree total
        // before SPINALOOZA.
        switch ((turns - 1) / 2)
        {
            case 1: return plus + "LAZY SUZAN";
            case 2: return plus + "CENTRIFUGE";
            case 3: return plus + "LIKE A RECORD";
            case 4: return plus + "HELI COPS";
            default: return plus + (turns * 180) + " SPINALOOZA";
        }
    }

    string xFTrix(int turns)
    {
        string plus = " + ";
        if (!didfirst)
            plus = string.Empty;
        didfirst = true;

        switch (turns)
        {
            case 1: return plus + "FRONT FLIP";
            case 2: return plus + "KREMLIN KICK";
            default: break;
        }

        // Same grouping as the other axes; 11 or more gives "FRONT ME" and the degree total.
        switch ((turns - 1) / 2)
        {
            case 1: return plus + "HOOVER'S JUMP";
            case 2: return plus + "THANK YOU";
            case 3: return plus + "OCTODANG";
            case 4: return plus + "DOG TOWN SKIDOO";
            default: return plus + "FRONT ME " + (turns * 180);
        }
    }

    string xBTrix(int turns)
    {
        string plus = " + ";
        if (!didfirst)
            plus = string.Empty;
        didfirst = true;

        switch (turns)
        {
            case 1: return plus + "BACK FLIP";
            case 2: return plus + "KRANE KICK";
            default: break;
        }

        // Same grouping; 11 or more gives "BACK UP" and the degree total.
        switch ((turns - 1) / 2)
        {
            case 1: return plus + "DOUBLE BUSSER";
            case 2: return plus + "THE MURICA";
            case 3: return plus + "THE DUMPY";
            case 4: return plus + "CURRY T FLIP";
            default: return plus + "BACK UP " + (turns * 180);
        }
    }

    string specialz(ref int x, ref int y, ref int z)
    {
        string plus = " + ";
        if (!didfirst)
            plus = string.Empty;

        // Sham means equal yaw and roll half-turns with no flip. It is capped at 6 and pays 150 *
        // n² * speedbonus. For example, y = z = 8 takes 6, leaving 2 each, which score as BARREL
        // ROLL and SPIN.
        if ((y == z && x == 0) && z >= 1)
        {
            //sham
            monie.text = string.Format("${0:n0}", combo * cash);

			//sham check
			int shamAmt = z;
            if (shamAmt > 6)
                shamAmt = 6;

            cash += speedbonus * 150 * shamAmt * shamAmt;
            didfirst = true;

            y -= shamAmt;
            z -= shamAmt;
            
			switch (shamAmt)
            {
				case 1: return plus + "HALF SHAM";
                case 2: return plus + "PASTRAMI SHAM";
                case 3: return plus + "SPAGHETTI SHAM";
                case 4: return plus + "STROMBOLI SHAM";
                case 5: return plus + "CONFETTI SHAM";
                case 6: return plus + "SHAM JAM";
			}
        }
        else
        {
            // Zonkers needs equal turns on all three axes. It pays 250 * n² * speedbonus and
            // leaves all three at zero. Like a sham, it does not raise combo here; GetTrix does.
            if(x == y && y == z && x >= 1)
            {
                //zonkers
                monie.text = string.Format("${0:n0}", combo * cash);
				didfirst = true;
				
                // The suffix is added only above one set, as in " x 2".
                string multi = string.Empty;
                if (x > 1)
                    multi = " x " + x;
                cash += speedbonus * x * x * 250;
                

				x -= y;
				y -= z;
				z -= z;

                return plus + "ZONKERS" + multi;
            }
        }

        // An empty result tells GetTrix no special was found.
        return string.Empty;
    }

    //++++++++++++++++tantrix tanzzz+++++++++++++++++
    
    void DrawTrix()
    {
        // Rebuilds the text from the first five entries. Empty or newline entries are removed in
        // place, and i-- makes sure the entry that shifts down is checked. Afterwards only the
        // newest five entries are kept.
        tm.text = string.Empty;
        if(trickadds.Count > 0)
        {
            for (int i = 0; i < trickadds.Count && i < 5; ++i)
            {
                if (trickadds[i] == string.Empty || trickadds[i] == "\n")
                {
                    trickadds.RemoveAt(i);
                    i--;
                }
                else
                    tm.text += trickadds[i] + "\n";
            }

            if (trickadds.Count > 5)
                trickadds.RemoveRange(0, trickadds.Count - 5);
        }
    }
    
}
