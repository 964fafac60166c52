/*
 * Awake fills the screen with a square spiral of block copies. Start swaps the current song for
 * the opening sound. Update then removes up to 11 blocks whenever more than 0.02 seconds have
 * gathered. When no blocks remain, it activates spawnOnComplete, resumes the saved song and
 * disables itself.
 */
using UnityEngine;

public class missionfadein : MonoBehaviour {
	public GameObject fBlock;
	
	public GameObject spawnOnComplete;
	
	string songtitle = "";
	
	float t = 0;	
	void Awake()
	{
		int x = 0;
		int y = 0;
		
		int xdir = 0;
		int ydir = 1;
		int placed = 0;
		
		// Each a places a/2 blocks and then turns. For a from 2 to 43 the runs are 1, 1, 2, 2 up
		// to 21, 21, which is 462 blocks spiralling outward.
		for(int a = 2; a < 44; a++)
		{
			
			for(int b = a/2; b > 0; b--)
			{
				GameObject go = Instantiate(fBlock, new Vector2(x, y), Quaternion.identity) as GameObject;
				go.transform.parent = transform;
				// With no other children, this index works out to 0, so each new block becomes the
				// first child. The spiral's centre therefore ends up last and is removed first.
				go.transform.SetSiblingIndex(transform.childCount-1-(placed++));
				
				x += xdir;
				y += ydir;
			}
			
			if(xdir == 1)
			{
				xdir = 0;
				ydir = 1;
			}else
			if(xdir == -1)
			{
				xdir = 0;
				ydir = -1;
			}else
			if(ydir == 1)
			{
				xdir = -1;
				ydir = 0;
			}else{
				xdir = 1;
				ydir = 0;
			}
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		songtitle = bussounds.main.audio.clip.name;
		bussounds.main.StopSong();
		bussounds.main.PlaySound("opening");
	}
	
	// Update is called once per frame
	void Update () 
	{
		t+= Time.deltaTime;
		if(t > 0.02f)
		{
			for(int i = 0; i < 11; i++)
			{
				int ch = transform.childCount-i-1;
				
				// Destroy takes effect only after the frame, so childCount stays fixed in this
				// loop and i steps down the indices instead. When fewer than 11 blocks remain, ch
				// goes negative and completion runs in the same pass.
				if(ch >= 0 && transform.childCount > 0)
				{
					Destroy(transform.GetChild(ch).gameObject);
				}else{
					spawnOnComplete.SetActive(true);
					bussounds.main.PlayMusic(songtitle);
					this.enabled = false;
					break;
				}
			}
			
			t = 0;
		}
	}
}
