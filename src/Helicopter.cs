/*
 * Flies a helicopter around the waypoints under HeliPathGroup, and when the chosen player vehicle
 * comes close it stops, turns toward it and fires. Each frame ManageSpeed picks PLAYER from the
 * saved vehicle choice and flips the mode flags, starting or stopping the FireBullet coroutine.
 * Update then either moves toward path[CurentObj] or only turns toward PLAYER. FireBullet spawns
 * BuletPref at BuletPos every 0.2 seconds and plays a shot sound through BGSound.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Helicopter : MonoBehaviour {

	private List<Transform> path;
	public Transform HeliPathGroup;
	public GameObject BuletPref;
	public Transform BuletPos;
	/// <summary>
	/// Index into path of the waypoint being flown to; it wraps back to 0 after the last one.
	/// </summary>
	private int CurentObj=0;
	/// <summary>
	/// Units per second for MoveTowards; ManageSpeed sets it to 0 near the player and back to 3
	/// away from it.
	/// </summary>
	private int MoveSpeed = 3;
	private Transform PLAYER;
    public static int check = 0;
    private bool IsFlyObj;//Fly on Predefine Path
    private bool IsFire;//FIRE TO PLAYER IF NEAR

	void Start () 
	{
		GetPath ();
		IsFlyObj = true;
		IsFire = false;
	}

    // Update is called once per frame.
    void Update () 
	{
		// ManageSpeed runs first so PLAYER is set before the else branch reads it and the mode
		// flags are current for this frame.
		ManageSpeed ();
        if (IsFlyObj)
        {
            //**** Fly On Define Path
            Quaternion look = Quaternion.LookRotation(path[CurentObj].position - this.transform.position);
            this.transform.rotation = Quaternion.Slerp(this.transform.rotation, look, (Time.deltaTime) * 1f);
            Vector3 target = new Vector3(path[CurentObj].position.x, path[CurentObj].position.y, path[CurentObj].position.z);
            this.transform.position = Vector3.MoveTowards(this.transform.position, target, MoveSpeed * Time.deltaTime);
            // A waypoint counts as reached only when x and z match exactly, which works because
            // MoveTowards lands exactly on the target once it is within one step; height is not
            // compared.
            if (this.transform.position.x == path[CurentObj].position.x)
            {
                if (this.transform.position.z == path[CurentObj].position.z)
                {
                    CurentObj += 1;
                    if (CurentObj >= path.Count)
                    {
                        CurentObj = 0;
                    }
                }
            }
        }
        else
        {//Fly occording player seen
            Quaternion look = Quaternion.LookRotation(PLAYER.position - this.transform.position);
            this.transform.rotation = Quaternion.Slerp(this.transform.rotation, look, (Time.deltaTime) * 1f);
        }
        // FireBullet's new GameObject() leaves an empty object that Unity names "New Game Object",
        // and this lookup destroys one such object per frame.
        GameObject go = GameObject.Find("New Game Object");
        if (go)
        {
            Object.Destroy(go);
        }
    }

    void GetPath()
	{//Get Path..
		// GetComponentsInChildren includes HeliPathGroup itself, so the filter drops it and
		// path[0] is the first child; path needs at least one waypoint because Update indexes it.
		Transform[] pathTransform = HeliPathGroup.GetComponentsInChildren<Transform>();
		path = new List<Transform>();
		foreach (Transform waypoint in pathTransform)
		{
			if (waypoint != HeliPathGroup)
			{
				path.Add(waypoint);
			}
		}
	}

    void ManageSpeed()
	{//Set Speed according to player
		// Vehicle index 0 to 11 picks a root object by absolute path; any other value keeps the
		// previous PLAYER.
		int chosenVehicle = PlayerPrefs.GetInt ("VICECITY_ChoosedVehicle");
		if(chosenVehicle==0)
		{
			PLAYER=transform.Find("/MainPlayer").transform;
		}
		else if(chosenVehicle==1)
		{
			PLAYER=transform.Find("/FIRE_TRUCK_1").transform;
		}
		else if(chosenVehicle==2)
		{
			PLAYER=transform.Find("/Car_Yellow_1").transform;
		}
		else if(chosenVehicle==3)
		{
			PLAYER=transform.Find("/AMBULANCE_1").transform;
		}
		else if(chosenVehicle==4)
		{
			PLAYER=transform.Find("/POLICE_CAR_1").transform;
		}
		else if(chosenVehicle==5)
		{
			PLAYER=transform.Find("/Taxi_1").transform;
		}
		else if(chosenVehicle==6)
		{
			PLAYER=transform.Find("/Car_Blue_1").transform;
		}
		else if(chosenVehicle==7)
		{
			PLAYER=transform.Find("/Car_Green_1").transform;
		}
		else if(chosenVehicle==8)
		{
			PLAYER=transform.Find("/SchoolBus_1").transform;
		}
		else if(chosenVehicle==9)
		{
			PLAYER=transform.Find("/Tank").transform;
		}
		else if(chosenVehicle==10)
		{
			PLAYER=transform.Find("/Bike").transform;
		}
		else if(chosenVehicle==11)
		{
			PLAYER=transform.Find("/Spot_Bike_1").transform;
		}
		Vector3 dir = PLAYER.position - this.transform.position;
		float sqrLen = dir.sqrMagnitude;
		// A squared distance of 200 is about 14.1 units. Inside it the helicopter hovers, turns
		// toward the player and fires.
		if (sqrLen < 200.0f)
		{
			MoveSpeed = 0;
			// IsFire makes FireBullet start once per approach and stop once when the player
			// leaves; the string form of StopCoroutine matches the string StartCoroutine.
			if(IsFire==false)
			{
				IsFire=true;				
				IsFlyObj=false;
				StartCoroutine("FireBullet");
			}
		}
		else
        {
			MoveSpeed = 3;
			if(IsFire==true)
		    {
				IsFire=false;				
				IsFlyObj=true;
				StopCoroutine ("FireBullet");
			}
			
		}
	}

	IEnumerator FireBullet()
	{//Here Is Fire Sound
		while(true)
		{
			yield return new WaitForSeconds (0.2f);
			GameObject newbulet=new GameObject();
			newbulet=GameObject.Instantiate(BuletPref,BuletPos.position,BuletPos.rotation);
			// The force of 1 points along the bullet's own forward, which comes from BuletPos's
			// rotation.
			newbulet.GetComponent<Rigidbody>().AddForce(newbulet.transform.forward*1.0f);
			// A scene object named ForSound carrying BGSound has to exist, since each shot looks
			// it up.
			GameObject go=GameObject.Find ("ForSound");
			BGSound bs=go.GetComponent<BGSound>();
			bs.HelicopterShootPlay ();
		}
	}
}
