using UnityEngine;

/// <summary>
/// Copies inspector prefabs into static fields so other code can reach them without a reference.
/// </summary>
public class EffectCollection : MonoBehaviour {

	public EffectCollection main;
	//0 is blank
	//1 is SpawnObjects
	public GameObject Explosion1;
	public GameObject SpawnObjects1;
	public GameObject MoneyExplosion1;
	public GameObject MailExplosion1;
	public GameObject DumpExplosion1;

    public static GameObject BrickExplosion;
    public static GameObject MoneyExplosion;
    public static GameObject MailExplosion;
    public static GameObject DumpExplosion;

    // Use this for initialization
	void Start ()
    {		 
		main = this;
        BrickExplosion = Explosion1;
        MoneyExplosion = MoneyExplosion1;
        MailExplosion = MailExplosion1;
        DumpExplosion = DumpExplosion1;
    }
	
	// Update is called once per frame
	void Update ()
    {		
	}

	//Returns Game object to create.
	public GameObject GetObject(int n)
	{
		// Only 1 maps to an object; 0 and any other value return null.
		switch(n)
		{
			
		case(1):
			return SpawnObjects1;
		}
		return null;
	}
}
