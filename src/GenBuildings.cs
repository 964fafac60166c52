/*
 * Awake builds a box-shaped building of YSize floors. Each floor is a new "floor" object parented
 * to the one below it, holding XSize by ZSize ceiling tiles and walls around the edge. AddMaterial
 * skins each wall from the matpile on the main camera, using a style picked once per building. The
 * static count totals the placed pieces across all buildings until any one of them is destroyed.
 */
using UnityEngine;

public class GenBuildings : MonoBehaviour {
	
	public int XSize = 3;
	public int YSize = 1;
	public int ZSize = 2;
	public float Scale = 7;
	public GameObject Wall;
	public GameObject Ceiling;
	
	private static int count = 0;
	
	private matpile m;
	private int buildtype;
	
	void Awake () 
	{
		m = Camera.main.GetComponent<matpile>();
		
		// The style is 0 to 3, since the integer Range excludes its maximum. Value 0 falls through
		// to the door and window branch of AddMaterial.
		buildtype = Random.Range(0,4);
		
		float x,z;
		Transform p = transform;
		GameObject o = new GameObject("floor");
		for(int fl = 0; fl < YSize; fl++)
		{
			o.transform.parent = p;
			// Upper floors are children of the previous floor, so an offset of Scale stacks each
			// one a full Scale above the one below it.
			o.transform.localPosition = new Vector3(0, fl==0?0:Scale, 0);
			o.AddComponent<floor>();
			for(int i = 0; i < XSize; i ++)
			{
				for(int j = 0; j < ZSize; j ++)
				{
					// Centres the grid on the origin. With XSize 3, i = 0, 1, 2 gives x = -1, 0,
					// 1. With ZSize 2, j = 0, 1 gives z = -0.5, 0.5.
					x = i+(1-XSize)/2.0f;
					z = j+(1-ZSize)/2.0f;
					
					
					// On the first j row, each column gets one front wall and one back wall. The i
					// == 0 branch below does the same for left and right walls along each row.
					if(j == 0)
					{
						GameObject w = Instantiate(Wall) as GameObject;
						w.transform.parent = o.transform;
						w.transform.localPosition = new Vector3( x*Scale, 0.5f*Scale, ZSize*Scale/2);
						
						w = AddMaterial(w, fl);
						
						w = Instantiate(Wall) as GameObject;
						w.transform.parent = o.transform;
						w.transform.localPosition = new Vector3( x*Scale, 0.5f*Scale,-ZSize*Scale/2);
						w = AddMaterial(w, fl);
					}
					if(i == 0)
					{
						GameObject w2 = Instantiate(Wall) as GameObject;
						w2.transform.parent = o.transform;
						w2.transform.localPosition = new Vector3( XSize*Scale/2f, 0.5f*Scale, z*Scale);
						w2.transform.Rotate(0,90,0);
						
						w2 = AddMaterial(w2, fl);
						
						w2 = Instantiate(Wall) as GameObject;
						w2.transform.parent = o.transform;
						w2.transform.Rotate(0,-90,0);
						w2.transform.localPosition = new Vector3(-XSize*Scale/2f, 0.5f*Scale, z*Scale);
						w2 = AddMaterial(w2, fl);
					}
					
					
					GameObject c = Instantiate(Ceiling) as GameObject;
					c.transform.parent = o.transform;
					c.transform.localPosition = new Vector3(x*Scale, 1*Scale, z*Scale);					
					
				}
			}
			
			// o.transform becomes the parent for the next floor. A new floor object is made only
			// if another pass follows, so no empty floor is left over.
			o.GetComponent<floor>().FallAt = XSize+ZSize;
			p = o.transform;
			if(fl < YSize - 1) o = new GameObject("floor");
		}
		
		// Per floor this adds 2*XSize + 2*ZSize walls plus XSize*ZSize ceilings. For the defaults
		// that is 6 + 4 + 6 = 16.
		count += YSize*(2*XSize+ 2*ZSize + XSize*ZSize);
	}
	
	/// <summary>
	/// Sets the first two material slots of the wall to one material, chosen by style and floor.
	/// Random.Range(0,4) == 1 is a one-in-four chance. In style 0, three walls out of four keep
	/// their prefab materials. Style 3 also sets wallsoundtype. The same object is returned.
	/// </summary>
	GameObject AddMaterial(GameObject w, int floor)
	{
		if(buildtype == 1)
		{
			if(floor == 0)
			{
				if(Random.Range(0,4) == 1)
				{
					// The array is edited and then assigned back, because edits to the returned
					// array reach the renderer only when it is set again.
					Material[] mats = w.renderer.materials;
					mats[0] = m.tand;
					mats[1] = m.tand;

					w.renderer.materials = mats;
				}else{
					Material[] mats = w.renderer.materials;
					mats[0] = m.tan;
					mats[1] = m.tan;
					
					w.renderer.materials = mats;
				}
			}else{
				Material[] mats = w.renderer.materials;
				mats[0] = m.tanw;
				mats[1] = m.tanw;
				
				w.renderer.materials = mats;
			}
		}else if(buildtype == 2){
			if(Random.Range(0,4) == 1)
			{
				if(floor == 0)
				{
					Material[] mats = w.renderer.materials;
					mats[0] = m.grayd;
					mats[1] = m.grayd;
					
					w.renderer.materials = mats;
				}else{
					Material[] mats = w.renderer.materials;
					mats[0] = m.grayw;
					mats[1] = m.grayw;
					
					w.renderer.materials = mats;
				}
			}else{
				Material[] mats = w.renderer.materials;
				mats[0] = m.gray;
				mats[1] = m.gray;
				
				w.renderer.materials = mats;
			}
		}else if(buildtype == 3)
		{
			if(floor == 0 && Random.Range(0,4) == 1)
			{
				Material[] mats = w.renderer.materials;
				mats[0] = m.glassd;
				mats[1] = m.glassd;
				
				w.renderer.materials = mats;
			}else
			{
				Material[] mats = w.renderer.materials;
				mats[0] = m.glass;
				mats[1] = m.glass;
				
				w.renderer.materials = mats;
			}
			w.GetComponent<wall>().wallsoundtype = 1;
		}else
		{
			if(Random.Range(0,4) == 1)
			{
				if(floor == 0)
				{
					Material[] mats = w.renderer.materials;
					mats[0] = m.door;
					mats[1] = m.door;
					
					w.renderer.materials = mats;
				}
				
				if(floor > 0)
				{
					Material[] mats = w.renderer.materials;
					mats[0] = m.window1;
					mats[1] = m.window1;
					
					w.renderer.materials = mats;
				}
			}
		}
		
		return w;
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnDestroy()
	{
		// Clears the shared total whenever any single building is destroyed.
		count = 0;
	}
	
	void OnDrawGizmos() 
	{
		Gizmos.color = new Color(1.0f, 0.0f, 0.0f, 0.4f);
		// The box is raised by half its height, so its base sits at the object's position like the
		// ground floor.
		Gizmos.DrawCube(transform.position+Vector3.up*Scale*YSize/2f, new Vector3(XSize*Scale, YSize*Scale, ZSize*Scale));
	}
}
