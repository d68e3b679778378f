/*
 * Controls a player character that walks and looks around on foot, and hands control back and
 * forth between that character and eleven drivable vehicles. Two PlayerPrefs integers hold the
 * shared state. The CurentVehicle key is the vehicle in reach, and trigger enter and exit set it.
 * The ChoosedVehicle key is the vehicle being driven: 0 means on foot, and 1 to 11 pick one
 * vehicle. Every UI button handler reads the driven code on each call, finds that vehicle by its
 * scene name and sets its accelerator, brake or gear flags. CarTakeClick copies the in-reach code
 * into the driven code and hides the character, and HeroTakeClick undoes this and starts a
 * 30-second reset coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public class Hero : MonoBehaviour {
	/// <summary>
	/// On-screen buttons. They are shown and hidden by toggling RawImage.enabled rather than by
	/// deactivating their objects.
	/// </summary>
	public RawImage BT_Car_Drive,BT_Hero_Run,BT_Car_Break,accelrate,SteerWheel,jump,down,kick,punch,fireBT,leftBT,RightBT;
	public GameObject Joystick,BikeHero,changeGun,SpotBikehero;
	/// <summary>
	/// Screen corners in GUI space (origin top left, y down) where a touch does not rotate the
	/// view. Update rebuilds them every frame from the current screen size.
	/// </summary>
	private Rect leftControlsArea,rightControlsArea;
	/// <summary>
	/// Rotation gain. A drag delta in pixels is multiplied by Time.deltaTime and by this value, and
	/// the product goes to Transform.Rotate as degrees.
	/// </summary>
	private float yawSpeed=30.0f;
	private float pitchSpeed=25.0f;
	/// <summary>
	/// RunMe moves the character forward each frame. IsReverse picks gear -1 instead of 1 for
	/// vehicles that take a gear. IsHero gates all of Update's on-foot input.
	/// </summary>
	private bool RunMe,IsReverse,IsHero=true;

	/// <summary>
	/// Forward speed in local units per second while RunMe is set.
	/// </summary>
	private float RunSpeed = 1.0F;
	/// <summary>
	/// With these starting values the first brake press on the spot bike plays TurnBack, and the
	/// accelerator plays TurnForward only after a brake has armed it.
	/// </summary>
	private bool turnForwardPending;
	private bool turnBackPending=true;
	#region Accelrometer Control Without Steer Wheel
	/// <summary>
	/// Set by the arrow keys in Update. Pressing one arrow clears the other flag, so at most one of
	/// them is true.
	/// </summary>
	private bool LeftTurn,RightTurn;//bool varaiable for check left and right
	#endregion
	
	private void Start()
	{
		// Gameplay always begins on foot, with every driving control hidden and only the on-foot
		// controls left as they are in the scene.
		RunMe=false;
		IsHero=true;
		BikeHero.SetActive(false);
		SpotBikehero.SetActive(false);
		BT_Car_Drive.enabled=false;
		BT_Hero_Run.enabled=false;
		BT_Car_Break.enabled=false;
		accelrate.enabled=false;
		
		leftBT.enabled=false;
		RightBT.enabled=false;
		
		SteerWheel.enabled=false;
		IsReverse=false;
		// PlayerPrefs keeps its values between runs, so both codes are set back to 0 here. Without
		// this a code saved in an earlier session would make the buttons drive a vehicle from the
		// start.
		PlayerPrefs.SetInt("VICECITY_ChoosedVehicle", 0);
		PlayerPrefs.SetInt("VICECITY_CurentVehicle", 0);
		// Static flag on MapHandle. It is cleared here and again on every exit from a vehicle.
		MapHandle.MeDrive=false;
	}
	
	/// <summary>
	/// Reads arrow keys and touches each frame, but only while IsHero is true. CarTakeClick also
	/// deactivates this object, so Update does not run at all while a vehicle is driven.
	/// </summary>
	private void Update()
	{
		/*******Controll For PC Test*********/
		if (IsHero) {
						if(Input.GetKeyDown("left"))
						{
							LeftTurn=true;
							RightTurn=false;
						}
						// Releasing either arrow clears both flags. Holding left, pressing right,
						// then letting go of left stops all turning even though right is still
						// held.
						if(Input.GetKeyUp("left"))
						{
							LeftTurn=false;
							RightTurn=false;
						}
					if(Input.GetKeyDown("right"))
						{
							LeftTurn=false;
							RightTurn=true;
						}
						if(Input.GetKeyUp("right"))
						{
							LeftTurn=false;
							RightTurn=false;
						}
						if(Input.GetKeyDown("up"))
						{
								RunMe=true;
						}
						if(Input.GetKeyUp("up"))
						{
								RunMe=false;
						}
						/*******Controll For PC Test*********/
						//finger touch capture
								
								if(Screen.height>=720)
								{
								 rightControlsArea=new Rect(Screen.width-200,Screen.height-200,200,200);
								 leftControlsArea=new Rect(0.0f,Screen.height-500,500,500);
								}
								else
								{
									// Screens under 720 pixels tall use smaller areas: 300x250 at
									// the bottom left and 142x136 at the bottom right.
									leftControlsArea=new Rect(0.0f,Screen.height-250,300,250);
								 rightControlsArea=new Rect(Screen.width-142,0.0f+Screen.height-136,142,136);
								}
								
								// Only a moving first finger is read here. A finger held still
								// inside or outside the areas does not rotate.
								if(Input.touchCount > 0  ) // first finger touch
								{
									if (Input.GetTouch(0).phase == TouchPhase.Moved) 
									{
										// The touch's own position, turned to GUI space (y down) in which the areas are
										// given.
										Vector2 touchPos=new Vector2(Input.GetTouch(0).position.x,Screen.height-Input.GetTouch(0).position.y);
										// Touches that start on the on-screen controls are left to
										// those controls. Every other drag on the first finger
										// turns the view.
										if(!rightControlsArea.Contains(touchPos) && !leftControlsArea.Contains(touchPos)) // it is for joystick area
									{
									Vector2 delta = Input.GetTouch (0).deltaPosition;
									
									// Worked example: a 10-pixel horizontal drag in a frame of
									// 0.02 s gives 0.2, and with yawSpeed 30 this is a 6-degree
									// yaw. The same drag vertically gives 0.2 × 25 = 5 degrees of
									// pitch.
									delta.y=delta.y*Time.deltaTime;
									delta.x=delta.x*Time.deltaTime;
									// Pitch uses the negated vertical drag. Both axes rotate in
									// local space, and roll stays 0.
									transform.Rotate(-(delta.y)*pitchSpeed,delta.x*yawSpeed,0.0f);
									}
									
									
								}
							
							
							
						//second finger touch
							if(Input.touchCount > 1) // for two finger rotation
							{
								// The second finger rotates the view only while the first finger
								// is down and either moving or held still. Its position is not
								// checked against the control areas.
								if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(0).phase == TouchPhase.Stationary) 
								{
										if (Input.GetTouch(1).phase == TouchPhase.Moved) 
									{
									Vector2 delta = Input.GetTouch (1).deltaPosition;
									
									delta.y=delta.y*Time.deltaTime;
									delta.x=delta.x*Time.deltaTime;
									// When both fingers move and the first is outside the areas,
									// the view is rotated twice in the same frame, once for each
									// finger.
									transform.Rotate(-(delta.y)*pitchSpeed,delta.x*yawSpeed,0.0f);
									
									
								}
							}
							}
							
							}
						
						if(LeftTurn)
						{
							// One degree per frame, not scaled by deltaTime, so the turn rate
							// follows the frame rate.
							transform.Rotate(0,-1,0);
						}
						if(RightTurn)
						{
							transform.Rotate(0,+1,0);
						}
						if(RunMe)
						{
							// Translate moves along the character's own forward axis, so the
							// direction follows the yaw set above.
							transform.Translate(Vector3.forward * RunSpeed * Time.deltaTime); // For Character Controller Auto Move
						}
			}
		
						
	}
	
	void OnCollisionEnter(Collision collision)
	{
	}
	/// <summary>
	/// Sets the in-reach code from the name of the entered collider's parent and shows the drive
	/// button. The trigger collider must therefore sit one level under the vehicle's root object. A
	/// parent name not in the list changes nothing. Entering a second vehicle's trigger replaces
	/// the earlier code.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		// The codes 1 to 11 set here are the same values that every handler below compares with
		// the driven code.
		if(other.transform.parent.name=="FIRE_TRUCK_1")
		{
			
			BT_Car_Drive.enabled=true;
			PlayerPrefs.SetInt("VICECITY_CurentVehicle", 1); // Fire Truck
		}
		else if(other.transform.parent.name=="Car_Yellow_1")
		{
			BT_Car_Drive.enabled=true;
			PlayerPrefs.SetInt("VICECITY_CurentVehicle", 2); // Car Yellow
		}
		else if(other.transform.parent.name=="AMBULANCE_1")
		{
			BT_Car_Drive.enabled=true;
			PlayerPrefs.SetInt("VICECITY_CurentVehicle", 3); // Ambulance
		}
		else if(other.transform.parent.name=="POLICE_CAR_1")
		{
			BT_Car_Drive.enabled=true;
			PlayerPrefs.SetInt("VICECITY_CurentVehicle", 4); // Police Car
		}
		else if(other.transform.parent.name=="Taxi_1")
		{
			BT_Car_Drive.enabled=true;
			PlayerPrefs.SetInt("VICECITY_CurentVehicle", 5); // Taxi
		}
		else if(other.transform.parent.name=="Car_Blue_1")
		{
			BT_Car_Drive.enabled=true;
			PlayerPrefs.SetInt("VICECITY_CurentVehicle", 6); // Car Blue
		}
		else if(other.transform.parent.name=="Car_Green_1")
		{
			BT_Car_Drive.enabled=true;
			PlayerPrefs.SetInt("VICECITY_CurentVehicle", 7); // Car Green
		}
		else if(other.transform.parent.name=="SchoolBus_1")
		{
			BT_Car_Drive.enabled=true;
			PlayerPrefs.SetInt("VICECITY_CurentVehicle", 8); // Bus
		}
		else if(other.transform.parent.name=="Tank")
		{
			BT_Car_Drive.enabled=true;
			PlayerPrefs.SetInt("VICECITY_CurentVehicle", 9); // Tank
		}
		else if(other.transform.parent.name=="Bike")
		{
			BT_Car_Drive.enabled=true;
			PlayerPrefs.SetInt("VICECITY_CurentVehicle", 10); // Bike
		}
		else if(other.transform.parent.name=="Spot_Bike_1")
		{
			BT_Car_Drive.enabled=true;
			PlayerPrefs.SetInt("VICECITY_CurentVehicle", 11); // Spot Bike
		}
	}
	/// <summary>
	/// For any of the eleven vehicle parent names, execution falls through the empty branches to
	/// the reset after the chain. Any other parent name returns without changes.
	/// </summary>
	void OnTriggerExit(Collider other)
	{	
						if(other.transform.parent.name=="FIRE_TRUCK_1")
		{
			
		}
		else if(other.transform.parent.name=="Car_Yellow_1")
		{
			
		}
 
		else if(other.transform.parent.name=="AMBULANCE_1")
		{
			
		}
		else if(other.transform.parent.name=="POLICE_CAR_1")
		{
			
		}
		else if(other.transform.parent.name=="Taxi_1")
		{
			
		}
		else if(other.transform.parent.name=="Car_Blue_1")
		{
			
		}
		else if(other.transform.parent.name=="Car_Green_1")
		{
			
		}
		else if(other.transform.parent.name=="SchoolBus_1")
		{
			
		}
		else if(other.transform.parent.name=="Tank")
		{
			
		}
				else if(other.transform.parent.name=="Bike")
		{
			
		}
		else if(other.transform.parent.name=="Spot_Bike_1")
		{
			
		}
		else
		{
			return;
		}
		
		
		// The in-reach code is set back to the driven code, which is 0 while the character is on
		// foot. Pressing the drive button after leaving the trigger therefore picks no vehicle.
		BT_Car_Drive.enabled=false;
		int chosenVehicle=PlayerPrefs.GetInt("VICECITY_ChoosedVehicle");
		PlayerPrefs.SetInt("VICECITY_CurentVehicle", chosenVehicle);
	}
	

	/// <summary>
	/// The same button acts as "run" on foot and as "accelerate" in a vehicle. Which one depends on
	/// the driven code read at the moment of the press. Any code other than 0 to 11 does nothing.
	/// </summary>
	public void RunClickDown()
	{
		int chosenVehicle=PlayerPrefs.GetInt("VICECITY_ChoosedVehicle");
		if(chosenVehicle==0)
		{
			RunMe=true;
		}
		else if(chosenVehicle==1)
		{
		 		 
			// GameObject.Find matches the exact scene name and returns only active objects. If the
			// vehicle is missing or inactive, the GetComponent call that follows throws.
			GameObject g=GameObject.Find("FIRE_TRUCK_1");
			FireTruck f=g.GetComponent<FireTruck>();
			f.IsAccelator=true;
			// The brake is cleared so that the accelerator and brake flags are never set together
			// by these handlers.
			f.IsBreak=false;
			GameObject GS = GameObject.Find("ForSound");
			BGSound BG = GS.GetComponent<BGSound>();
			// Engine sounds: the truck sound is used for the fire truck, ambulance, bus and tank.
			// The car sound is used for the cars, taxi and spot bike. The bike sound is used only
			// for the Bike.
			BG.TruckEnginePlay();
		}
		else if(chosenVehicle==2)
		{
			GameObject g=GameObject.Find("Car_Yellow_1");
			CarYellow f=g.GetComponent<CarYellow>();
			f.IsAccelator=true;
			f.IsBreak=false;
			// The gear is written on each press, so a ChangeGear toggle takes effect only at the
			// next accelerator press. The fire truck, tank and both bikes get no gear from this
			// method.
			if(IsReverse)
			{
			f.GearMode=-1;
			}
			else
			{
			f.GearMode=1;
			}
				GameObject GS = GameObject.Find("ForSound");
			BGSound BG = GS.GetComponent<BGSound>();
			BG.CarEnginePlay();
		}
		else if(chosenVehicle==3)
		{
			GameObject g=GameObject.Find("AMBULANCE_1");
			AmbulanceCar f=g.GetComponent<AmbulanceCar>();
			f.IsAccelator=true;
			f.IsBreak=false;
			if(IsReverse)
			{
			f.GearMode=-1;
			}
			else
			{
			f.GearMode=1;
			}
				GameObject GS = GameObject.Find("ForSound");
			BGSound BG = GS.GetComponent<BGSound>();
			BG.TruckEnginePlay();
		}
		else if(chosenVehicle==4)
		{
			GameObject g=GameObject.Find("POLICE_CAR_1");
			PoliceCar f=g.GetComponent<PoliceCar>();
			f.IsAccelator=true;
			f.IsBreak=false;
			if(IsReverse)
			{
			f.GearMode=-1;
			}
			else
			{
			f.GearMode=1;
			}
				GameObject GS = GameObject.Find("ForSound");
			BGSound BG = GS.GetComponent<BGSound>();
			BG.CarEnginePlay();
		}
		
		else if(chosenVehicle==5)
		{
			GameObject g=GameObject.Find("Taxi_1");
			Taxi f=g.GetComponent<Taxi>();
			f.IsAccelator=true;
			f.IsBreak=false;
			if(IsReverse)
			{
			f.GearMode=-1;
			}
			else
			{
			f.GearMode=1;
			}
				GameObject GS = GameObject.Find("ForSound");
			BGSound BG = GS.GetComponent<BGSound>();
			BG.CarEnginePlay();
		}
		else if(chosenVehicle==6)
		{
			GameObject g=GameObject.Find("Car_Blue_1");
			CarBlue f=g.GetComponent<CarBlue>();
			f.IsAccelator=true;
			f.IsBreak=false;
			if(IsReverse)
			{
			f.GearMode=-1;
			}
			else
			{
			f.GearMode=1;
			}
				GameObject GS = GameObject.Find("ForSound");
			BGSound BG = GS.GetComponent<BGSound>();
			BG.CarEnginePlay();
		}
		else if(chosenVehicle==7)
		{
			GameObject g=GameObject.Find("Car_Green_1");
			CarGreen f=g.GetComponent<CarGreen>();
			f.IsAccelator=true;
			f.IsBreak=false;
			if(IsReverse)
			{
			f.GearMode=-1;
			}
			else
			{
			f.GearMode=1;
			}
				GameObject GS = GameObject.Find("ForSound");
			BGSound BG = GS.GetComponent<BGSound>();
			BG.CarEnginePlay();
		}
		else if(chosenVehicle==8)
		{
			GameObject g=GameObject.Find("SchoolBus_1");
			Bus f=g.GetComponent<Bus>();
			f.IsAccelator=true;
			f.IsBreak=false;
			
			if(IsReverse)
			{
			f.GearMode=-1;
			}
			else
			{
			f.GearMode=1;
			}
				GameObject GS = GameObject.Find("ForSound");
			BGSound BG = GS.GetComponent<BGSound>();
			BG.TruckEnginePlay();
		}
		
		
		else if(chosenVehicle==9)
		{
			// The tank gets accelerator and brake flags only, with no gear mode.
			GameObject g=GameObject.Find("Tank");
			TankDrive f=g.GetComponent<TankDrive>();
			f.IsAccelator = true;
			f.IsBreak = false;

				GameObject GS = GameObject.Find("ForSound");
			BGSound BG = GS.GetComponent<BGSound>();
			BG.TruckEnginePlay();
		}
		else if(chosenVehicle==10)
		{
			GameObject g=GameObject.Find("Bike");
			BikeDrive f=g.GetComponent<BikeDrive>();
			f.IsAccelator = true;
			f.IsBreak = false;
			GameObject GS = GameObject.Find("ForSound");
			BGSound BG = GS.GetComponent<BGSound>();
			BG.BikeEnginePlay();
		}
		else if(chosenVehicle==11)
		{
			GameObject g=GameObject.Find("Spot_Bike_1");
			SpotBike f=g.GetComponent<SpotBike>();
			f.IsAccelator = true;
			f.IsBreak = false;
			// With turnForwardPending and turnBackPending the spot bike's forward and back
			// animations each play once per switch. The brake arms the forward animation and the
			// accelerator arms the back one.
			if(turnForwardPending)
			{
			g.GetComponent<Animation>().CrossFade("TurnForward");
				turnForwardPending=false;
			}
			// After this, the next brake press plays TurnBack again.
			turnBackPending=true;
			GameObject GS = GameObject.Find("ForSound");
			BGSound BG = GS.GetComponent<BGSound>();
			BG.CarEnginePlay();
		}
	}
	
	/// <summary>
	/// Releasing the button stops running on foot, or clears only the accelerator flag of the
	/// driven vehicle. A brake flag set by BreakOn stays as it is.
	/// </summary>
	public void RunClickUp()
	{
		int chosenVehicle=PlayerPrefs.GetInt("VICECITY_ChoosedVehicle");
		if(chosenVehicle==0)
		{
			RunMe=false;
		}
		else if(chosenVehicle==1)
		{
			GameObject g=GameObject.Find("FIRE_TRUCK_1");
			FireTruck f=g.GetComponent<FireTruck>();
			f.IsAccelator=false;
			
		}
		else if(chosenVehicle==2)
		{
			GameObject g=GameObject.Find("Car_Yellow_1");
			CarYellow f=g.GetComponent<CarYellow>();
			f.IsAccelator=false;
			
		}
		else if(chosenVehicle==3)
		{
			GameObject g=GameObject.Find("AMBULANCE_1");
			AmbulanceCar f=g.GetComponent<AmbulanceCar>();
			f.IsAccelator=false;
			
		}
		else if(chosenVehicle==4)
		{
			GameObject g=GameObject.Find("POLICE_CAR_1");
			PoliceCar f=g.GetComponent<PoliceCar>();
			f.IsAccelator=false;
			
		}
		else if(chosenVehicle==5)
		{
			GameObject g=GameObject.Find("Taxi_1");
			Taxi f=g.GetComponent<Taxi>();
			f.IsAccelator=false;
			
		}
		else if(chosenVehicle==6)
		{
			GameObject g=GameObject.Find("Car_Blue_1");
			CarBlue f=g.GetComponent<CarBlue>();
			f.IsAccelator=false;
			
		}
		else if(chosenVehicle==7)
		{
			GameObject g=GameObject.Find("Car_Green_1");
			CarGreen f=g.GetComponent<CarGreen>();
			f.IsAccelator=false;
			
		}
		else if(chosenVehicle==8)
		{
			GameObject g=GameObject.Find("SchoolBus_1");
			Bus f=g.GetComponent<Bus>();
			f.IsAccelator=false;
			
		}
		
		else if(chosenVehicle==9)
		{
			GameObject g=GameObject.Find("Tank");
			TankDrive f=g.GetComponent<TankDrive>();
			f.IsAccelator = false;
		}
		else if(chosenVehicle==10)
		{
			GameObject g=GameObject.Find("Bike");
			BikeDrive f=g.GetComponent<BikeDrive>();
			f.IsAccelator = false;
			
		}
		else if(chosenVehicle==11)
		{
			GameObject g=GameObject.Find("Spot_Bike_1");
			SpotBike f=g.GetComponent<SpotBike>();
			f.IsAccelator = false;
		}
		
		// All three engine sounds are stopped on every release, whatever vehicle is driven, and
		// also on foot.
		GameObject GSS = GameObject.Find("ForSound");
			BGSound BB = GSS.GetComponent<BGSound>();
		BB.BikeEngineStop();
		BB.TruckEngineStop();
		BB.CarEngineStop();
		
	}
	
	
	/// <summary>
	/// Flips the reverse flag used by RunClickDown. CarTakeClick sets it back to forward each time
	/// a vehicle is entered.
	/// </summary>
	public void ChangeGear()
	{
		if(IsReverse)
		{
			IsReverse=false;
		}
		else
		{
			IsReverse=true;
		}
	}
	/// <summary>
	/// Enters the vehicle in reach. This only works after OnTriggerEnter has set a non-zero
	/// in-reach code. With code 0, no vehicle branch below matches, but the camera, map and button
	/// switch still happens.
	/// </summary>
	public void CarTakeClick()
	{
		int vehicleInReach=PlayerPrefs.GetInt("VICECITY_CurentVehicle");
	PlayerPrefs.SetInt("VICECITY_ChoosedVehicle", vehicleInReach);
		// CamHandle.ChangeCar and MapHandle.ChangePlayer are called here and again in
		// HeroTakeClick, once on entering and once on leaving a vehicle.
		GameObject g=GameObject.Find("Main Camera");
		CamHandle C=g.GetComponent<CamHandle>();
		C.ChangeCar();
		
		GameObject g1=GameObject.Find("MapCamera");
		MapHandle C1=g1.GetComponent<MapHandle>();
		C1.ChangePlayer();
		BT_Car_Drive.enabled=false;
		BT_Hero_Run.enabled=true;
		
		Joystick.SetActive(false);
		SteerWheel.enabled=true;
		accelrate.enabled=true;
		fireBT.enabled=false;
		jump.enabled=false;
		down.enabled=false;
		kick.enabled=false;
		punch.enabled=false;
		BikeHero.SetActive(false);
		SpotBikehero.SetActive(false);
		changeGun.SetActive(false);
		// Deactivating the character stops its Update and, as Unity does for inactive objects, any
		// reset coroutine still waiting from an earlier exit.
		gameObject.SetActive(false);
		IsHero=false;
		BT_Car_Break.enabled=true;
		
		// Every drive starts in forward gear, whatever the gear was on the previous drive.
		IsReverse=false;
				
	int chosenVehicle=PlayerPrefs.GetInt("VICECITY_ChoosedVehicle");
		if(chosenVehicle==1) // Fire Truck
		{
			GameObject g0=GameObject.Find("FIRE_TRUCK_1");
			FireTruck f1=g0.GetComponent<FireTruck>();
			f1.IsDriveUser=true;
			// IsRunnable is cleared only for vehicles 1 to 8. The tank and both bikes get only
			// IsDriveUser.
			f1.IsRunnable=false;
			// Mass is raised while driven and lowered again in HeroTakeClick. For the fire truck
			// that is 35000 while driven and 8000 after exit.
			g0.GetComponent<Rigidbody>().mass=35000;//35 Ton
			
		}
		else if(chosenVehicle==2) // Car Yellow
		{
			
			GameObject g2=GameObject.Find("Car_Yellow_1");
				CarYellow f2=g2.GetComponent<CarYellow>();
				f2.IsDriveUser=true;
			
			f2.IsRunnable=false;
			
			
			
		}
		else if(chosenVehicle==3) // Ambulance
		{
			
			GameObject g3=GameObject.Find("AMBULANCE_1");
			g3.GetComponent<Rigidbody>().mass=35000;//35 Ton
				AmbulanceCar f3=g3.GetComponent<AmbulanceCar>();
				
				f3.IsDriveUser=true;
			
			f3.IsRunnable=false;
			
			
			
		}
		else if(chosenVehicle==4) // Police Car
		{
			
			GameObject g4=GameObject.Find("POLICE_CAR_1");
			   g4.GetComponent<Rigidbody>().mass=35000;//35 Ton
			PoliceCar f4=g4.GetComponent<PoliceCar>();
				f4.IsDriveUser=true;
			
			f4.IsRunnable=false;
			
			
			
		}
		else if(chosenVehicle==5) //Taxi
		{
			
			GameObject g5=GameObject.Find("Taxi_1");
			// The centre of mass is lowered while driven and set back to the origin on exit. The
			// same is done for the bus (-0.2), the tank (-0.5) and the spot bike (-0.1).
			g5.GetComponent<Rigidbody>().centerOfMass = new Vector3(0.0f, -0.2f, 0.0f);
			g5.GetComponent<Rigidbody>().mass=35000;//35 Ton
				Taxi f5=g5.GetComponent<Taxi>();
				
				f5.IsDriveUser=true;
			
			f5.IsRunnable=false;
			
			
			
		}
		else if(chosenVehicle==6) // Car Blue
		{
			
			GameObject g6=GameObject.Find("Car_Blue_1");
			g6.GetComponent<Rigidbody>().mass=35000;//35 Ton
			CarBlue f6=g6.GetComponent<CarBlue>();
				f6.IsDriveUser=true;
			
			f6.IsRunnable=false;
			
			
			
		}
		else if(chosenVehicle==7) // Car Green
		{
			
			GameObject g7=GameObject.Find("Car_Green_1");
			g7.GetComponent<Rigidbody>().mass=35000;//35 Ton	
			CarGreen f7=g7.GetComponent<CarGreen>();
			
				f7.IsDriveUser=true;
			
			f7.IsRunnable=false;
			
			
			
		}
		else if(chosenVehicle==8) // Bus
		{
			
			GameObject g8=GameObject.Find("SchoolBus_1");
			g8.GetComponent<Rigidbody>().centerOfMass = new Vector3(0.0f, -0.2f, 0.0f);
			g8.GetComponent<Rigidbody>().mass=35000;//35 Ton
				Bus f8=g8.GetComponent<Bus>();
				f8.IsDriveUser=true;
			
			f8.IsRunnable=false;
			
			
			
		}
		else if(chosenVehicle==9) // Tank
		{
			
			GameObject g9=GameObject.Find("Tank");
			g9.GetComponent<Rigidbody>().centerOfMass = new Vector3(0.0f, -0.5f, 0.0f);
			g9.GetComponent<Rigidbody>().mass=35000;//35 Ton	
			TankDrive f9=g9.GetComponent<TankDrive>();
			
				f9.IsDriveUser=true;
			
		}
		else if(chosenVehicle==10) // Bike
		{
			// The Bike swaps the steering wheel for the left and right buttons and shows the rider
			// model. The spot bike below shows its own rider but keeps the steering wheel.
			BikeHero.SetActive(true);
			SpotBikehero.SetActive(false);
			SteerWheel.enabled=false;
			leftBT.enabled=true;
			RightBT.enabled=true;
			GameObject g10=GameObject.Find("Bike");
				g10.GetComponent<Rigidbody>().mass=35000;//35 Ton
			BikeDrive f10=g10.GetComponent<BikeDrive>();
				f10.IsDriveUser=true;
			
		}
		else if(chosenVehicle==11) // Spot Bike
		{
			BikeHero.SetActive(false);
			SpotBikehero.SetActive(true);
			GameObject g11=GameObject.Find("Spot_Bike_1");
			g11.GetComponent<Rigidbody>().centerOfMass = new Vector3(0.0f, -0.1f, 0.0f);
				g11.GetComponent<Rigidbody>().mass=35000;//35 Ton
			SpotBike f11=g11.GetComponent<SpotBike>();
				f11.IsDriveUser=true;
			
		}
	}
	/// <summary>
	/// Leaves the driven vehicle. The on-foot buttons are restored for any code. The vehicle part,
	/// the reset of both codes and the camera switch happen only for codes 1 to 11, and code 0
	/// returns at the final else.
	/// </summary>
	public void HeroTakeClick()
	{
		int chosenVehicle=PlayerPrefs.GetInt("VICECITY_ChoosedVehicle");
		Joystick.SetActive(true);
		
		SteerWheel.enabled=false;
		accelrate.enabled=false;
		BikeHero.SetActive(false);
		SpotBikehero.SetActive(false);
		fireBT.enabled=true;
		jump.enabled=true;
		down.enabled=true;
		kick.enabled=true;
		punch.enabled=true;
		
		leftBT.enabled=false;
		RightBT.enabled=false;
		changeGun.SetActive(true);
		// The character must be active before StartCoroutine below, because Unity cannot start a
		// coroutine on an inactive object.
		gameObject.SetActive(true);
		
		if(chosenVehicle==1) // Fire Truck
		{
			BikeHero.SetActive(false);
			SpotBikehero.SetActive(false);
			StartCoroutine(WaitForReset());
			GameObject g2=GameObject.Find("FIRE_TRUCK_1");
			g2.GetComponent<Rigidbody>().mass=8000;//8 Ton
			// The character is placed at the vehicle's x, at a fixed height of -6.8303, and at the
			// vehicle's z plus 2 world units. It then takes the vehicle's rotation.
			transform.position=new Vector3(g2.transform.position.x,-6.8303f,g2.transform.position.z+2);
			transform.rotation=g2.transform.rotation;
			
			gameObject.SetActive(true);
			FireTruck f2=g2.GetComponent<FireTruck>();
			
				f2.IsDriveUser=false;
			
			MapHandle.MeDrive=false;
			
		}
		else if(chosenVehicle==2) // Car Yellow
		{
			StartCoroutine(WaitForReset2());
			GameObject g3=GameObject.Find("Car_Yellow_1");
			g3.GetComponent<Rigidbody>().mass=5000;//5 Ton
			transform.position=new Vector3(g3.transform.position.x,-6.8303f,g3.transform.position.z+2);
			transform.rotation=g3.transform.rotation;
			
			gameObject.SetActive(true);
				CarYellow f3=g3.GetComponent<CarYellow>();
				
				f3.IsDriveUser=false;
			
			MapHandle.MeDrive=false;
			
		}
		else if(chosenVehicle==3) // Ambulance
		{
			StartCoroutine(WaitForReset3());
			GameObject g4=GameObject.Find("AMBULANCE_1");
			g4.GetComponent<Rigidbody>().mass=8000;//8 Ton
			transform.position=new Vector3(g4.transform.position.x,-6.8303f,g4.transform.position.z+2);
			transform.rotation=g4.transform.rotation;
			
			gameObject.SetActive(true);
				AmbulanceCar f4=g4.GetComponent<AmbulanceCar>();
				
				f4.IsDriveUser=false;
			
			MapHandle.MeDrive=false;
		}
		else if(chosenVehicle==4) // Police Car
		{
			StartCoroutine(WaitForReset4());
			GameObject g5=GameObject.Find("POLICE_CAR_1");
			g5.GetComponent<Rigidbody>().mass=5000;//5 Ton
			transform.position=new Vector3(g5.transform.position.x,-6.8303f,g5.transform.position.z+2);
			transform.rotation=g5.transform.rotation;
			
			gameObject.SetActive(true);
				PoliceCar f5=g5.GetComponent<PoliceCar>();
				
				f5.IsDriveUser=false;
			
			MapHandle.MeDrive=false;
			
		}
		else if(chosenVehicle==5) //Taxi
		{
			StartCoroutine(WaitForReset5());
			GameObject g6=GameObject.Find("Taxi_1");
			g6.GetComponent<Rigidbody>().centerOfMass = new Vector3(0.0f, 0.0f, 0.0f);
			g6.GetComponent<Rigidbody>().mass=5000;//5 Ton
			transform.position=new Vector3(g6.transform.position.x,-6.8303f,g6.transform.position.z+2);
			transform.rotation=g6.transform.rotation;
			
			gameObject.SetActive(true);
				Taxi f6=g6.GetComponent<Taxi>();
				f6.IsDriveUser=false;
			
			MapHandle.MeDrive=false;
		}
		else if(chosenVehicle==6) // Car Blue
		{
			StartCoroutine(WaitForReset6());
			GameObject g7=GameObject.Find("Car_Blue_1");
			g7.GetComponent<Rigidbody>().mass=5000;//5 Ton
			
			transform.position=new Vector3(g7.transform.position.x,-6.8303f,g7.transform.position.z+2);
			transform.rotation=g7.transform.rotation;
			
			gameObject.SetActive(true);
				CarBlue f7=g7.GetComponent<CarBlue>();
				
				f7.IsDriveUser=false;
			
			MapHandle.MeDrive=false;
			
		}
		else if(chosenVehicle==7) // Car Green
		{
			StartCoroutine(WaitForReset7());
			GameObject g8=GameObject.Find("Car_Green_1");
			g8.GetComponent<Rigidbody>().mass=5000;//5 Ton
			transform.position=new Vector3(g8.transform.position.x,-6.8303f,g8.transform.position.z+2);
			transform.rotation=g8.transform.rotation;
			
			gameObject.SetActive(true);
				CarGreen f8=g8.GetComponent<CarGreen>();
				
				f8.IsDriveUser=false;
			
			MapHandle.MeDrive=false;
		}
		else if(chosenVehicle==8) // Bus
		{
			StartCoroutine(WaitForReset8());
			GameObject g9=GameObject.Find("SchoolBus_1");
			g9.GetComponent<Rigidbody>().centerOfMass = new Vector3(0.0f, 0.0f, 0.0f);
			g9.GetComponent<Rigidbody>().mass=10000;//10 Ton
			transform.position=new Vector3(g9.transform.position.x,-6.8303f,g9.transform.position.z+2);
			transform.rotation=g9.transform.rotation; 
			
			gameObject.SetActive(true);
				Bus f9=g9.GetComponent<Bus>();
				
				f9.IsDriveUser=false;
			
			MapHandle.MeDrive=false;
		}
		else if(chosenVehicle==9) // Tank
		{
			StartCoroutine(WaitForReset9());
			GameObject g10=GameObject.Find("Tank");
			g10.GetComponent<Rigidbody>().centerOfMass = new Vector3(0.0f, 0.0f, 0.0f);
			g10.GetComponent<Rigidbody>().mass=10000;//10 Ton
			transform.position=new Vector3(g10.transform.position.x,-6.8303f,g10.transform.position.z+2);
			transform.rotation=g10.transform.rotation;
			
			gameObject.SetActive(true);
				TankDrive f10=g10.GetComponent<TankDrive>();
				
				f10.IsDriveUser=false;
			
			MapHandle.MeDrive=false;
		}
		else if(chosenVehicle==10) // Bike
		{
		StartCoroutine(WaitForReset10());
		GameObject g11=GameObject.Find("Bike");
		BikeDrive f11=g11.GetComponent<BikeDrive>();
		g11.GetComponent<Rigidbody>().centerOfMass = new Vector3(0.0f, 0.0f, 0.0f);
		g11.GetComponent<Rigidbody>().mass=4000;//4 Ton
		f11.IsDriveUser=false;
		transform.position=new Vector3(g11.transform.position.x,-6.8303f,g11.transform.position.z+2);
		transform.rotation=g11.transform.rotation;
			
			gameObject.SetActive(true);
			MapHandle.MeDrive=false;
		}
		else if(chosenVehicle==11) // Spot Bike
		{
			StartCoroutine(WaitForReset11());
		GameObject g12=GameObject.Find("Spot_Bike_1");
		SpotBike f12=g12.GetComponent<SpotBike>();
		g12.GetComponent<Rigidbody>().centerOfMass = new Vector3(0.0f, 0.0f, 0.0f);
		g12.GetComponent<Rigidbody>().mass=5000;//5 Ton
		f12.IsDriveUser=false;
		transform.position=new Vector3(g12.transform.position.x,-6.8303f,g12.transform.position.z+2);
		transform.rotation=g12.transform.rotation;
			
			gameObject.SetActive(true);
			MapHandle.MeDrive=false;
		}
		else
		{
			return;
		}
		// Both codes go back to 0, so the run button moves the character again and nothing is in
		// reach until the next trigger enter.
		PlayerPrefs.SetInt("VICECITY_ChoosedVehicle", 0);
			PlayerPrefs.SetInt("VICECITY_CurentVehicle", 0);
		
	
		GameObject g=GameObject.Find("Main Camera");
		CamHandle C=g.GetComponent<CamHandle>();
		C.ChangeCar();
		
		GameObject g1=GameObject.Find("MapCamera");
		MapHandle C1=g1.GetComponent<MapHandle>();
		C1.ChangePlayer();
		
		BT_Hero_Run.enabled=false;
		BT_Car_Drive.enabled=false;
		BT_Car_Break.enabled=false;
		// Re-enables on-foot input in Update.
		IsHero=true;
	}
	/// <summary>
	/// Sets the driven vehicle's brake and clears its accelerator. On foot (code 0) the button does
	/// nothing.
	/// </summary>
	public void BreakOn()
	{
		int chosenVehicle=PlayerPrefs.GetInt("VICECITY_ChoosedVehicle");
		if(chosenVehicle==1)
		{
		 		 
			GameObject g=GameObject.Find("FIRE_TRUCK_1");
			FireTruck f=g.GetComponent<FireTruck>();
			f.IsBreak=true;
			f.IsAccelator=false;
		}
		else if(chosenVehicle==2)
		{
		 		 
			GameObject g=GameObject.Find("Car_Yellow_1");
			CarYellow f=g.GetComponent<CarYellow>();
			f.IsBreak=true;
			f.IsAccelator=false;
		}
		else if(chosenVehicle==3)
		{
		 		 
			GameObject g=GameObject.Find("AMBULANCE_1");
			AmbulanceCar f=g.GetComponent<AmbulanceCar>();
			f.IsBreak=true;
			f.IsAccelator=false;
		}
		else if(chosenVehicle==4)
		{
		 		 
			GameObject g=GameObject.Find("POLICE_CAR_1");
			PoliceCar f=g.GetComponent<PoliceCar>();
			f.IsBreak=true;
			f.IsAccelator=false;
			
		}
		else if(chosenVehicle==5)
		{
		 		 
			GameObject g=GameObject.Find("Taxi_1");
			Taxi f=g.GetComponent<Taxi>();
			f.IsBreak=true;
			f.IsAccelator=false;
		}
		else if(chosenVehicle==6)
		{
		 		 
			GameObject g=GameObject.Find("Car_Blue_1");
			CarBlue f=g.GetComponent<CarBlue>();
			f.IsBreak=true;
			f.IsAccelator=false;
		}
		else if(chosenVehicle==7)
		{
		 		 
			GameObject g=GameObject.Find("Car_Green_1");
			CarGreen f=g.GetComponent<CarGreen>();
			f.IsBreak=true;
			f.IsAccelator=false;
		}
		else if(chosenVehicle==8)
		{
		 		 
			GameObject g=GameObject.Find("SchoolBus_1");
			Bus f=g.GetComponent<Bus>();
			f.IsBreak=true;
			f.IsAccelator=false;
		}
		
		else if(chosenVehicle==9)
		{
		 		 
			GameObject g=GameObject.Find("Tank");
			TankDrive f=g.GetComponent<TankDrive>();
			f.IsBreak=true;
			f.IsAccelator=false;
		}
		else if(chosenVehicle==10)
		{
		 		 
			GameObject g=GameObject.Find("Bike");
			BikeDrive f=g.GetComponent<BikeDrive>();
			f.IsBreak=true;
			f.IsAccelator=false;
		}
		else if(chosenVehicle==11)
		{
		 		 
			GameObject g=GameObject.Find("Spot_Bike_1");
			SpotBike f=g.GetComponent<SpotBike>();
			f.IsBreak=true;
			f.IsAccelator=false;
			// Trace: brake plays TurnBack, a second brake plays nothing, accelerate plays
			// TurnForward, a second accelerate plays nothing, and the next brake plays TurnBack
			// again.
			turnForwardPending=true;
			if(turnBackPending)
			{
				g.GetComponent<Animation>().CrossFade("TurnBack");
				turnBackPending=false;
			}
		}
	}
	/// <summary>
	/// Clears only the brake flag. The accelerator stays off until the next RunClickDown, and no
	/// animation is played.
	/// </summary>
	public void BreakOff()
	{
		int chosenVehicle=PlayerPrefs.GetInt("VICECITY_ChoosedVehicle");
		if(chosenVehicle==1)
		{
		 		 
			GameObject g=GameObject.Find("FIRE_TRUCK_1");
			FireTruck f=g.GetComponent<FireTruck>();
			f.IsBreak=false;
		}
		else if(chosenVehicle==2)
		{
		 		 
			GameObject g=GameObject.Find("Car_Yellow_1");
			CarYellow f=g.GetComponent<CarYellow>();
			f.IsBreak=false;
		}
		else if(chosenVehicle==3)
		{
		 		 
			GameObject g=GameObject.Find("AMBULANCE_1");
			AmbulanceCar f=g.GetComponent<AmbulanceCar>();
			f.IsBreak=false;
		}
		else if(chosenVehicle==4)
		{
		 		 
			GameObject g=GameObject.Find("POLICE_CAR_1");
			PoliceCar f=g.GetComponent<PoliceCar>();
			f.IsBreak=false;
			
		}
		else if(chosenVehicle==5)
		{
		 		 
			GameObject g=GameObject.Find("Taxi_1");
			Taxi f=g.GetComponent<Taxi>();
			f.IsBreak=false;
		}
		else if(chosenVehicle==6)
		{
		 		 
			GameObject g=GameObject.Find("Car_Blue_1");
			CarBlue f=g.GetComponent<CarBlue>();
			f.IsBreak=false;
		}
		else if(chosenVehicle==7)
		{
		 		 
			GameObject g=GameObject.Find("Car_Green_1");
			CarGreen f=g.GetComponent<CarGreen>();
			f.IsBreak=false;
		}
		else if(chosenVehicle==8)
		{
		 		 
			GameObject g=GameObject.Find("SchoolBus_1");
			Bus f=g.GetComponent<Bus>();
			f.IsBreak=false;
		}
		
		else if(chosenVehicle==9)
		{
		 		 
			GameObject g=GameObject.Find("Tank");
			TankDrive f=g.GetComponent<TankDrive>();
			f.IsBreak=false;
		}
		else if(chosenVehicle==10)
		{
		 		 
			GameObject g=GameObject.Find("Bike");
			BikeDrive f=g.GetComponent<BikeDrive>();
			f.IsBreak=false;
		}
		else if(chosenVehicle==11)
		{
		 		 
			GameObject g=GameObject.Find("Spot_Bike_1");
			SpotBike f=g.GetComponent<SpotBike>();
			f.IsBreak=false;
		}
	}
	
	/// <summary>
	/// Runs 30 seconds after leaving the fire truck. If the player has not taken the truck again,
	/// the truck's ResetMe is called.
	/// </summary>
	IEnumerator WaitForReset()
	{
    yield return new WaitForSeconds(30); 
	GameObject g2=GameObject.Find("FIRE_TRUCK_1");
		FireTruck c2=g2.GetComponent<FireTruck>();
		// Only the fire truck's routine clears AheadPlayer, and it does so whether or not the
		// truck is being driven.
		c2.AheadPlayer=false;
		// Entering the vehicle again within the 30 seconds sets IsDriveUser, so the vehicle is not
		// reset under the player.
		if(!c2.IsDriveUser)
		{
	c2.ResetMe();
		}
	}
	/// <summary>
	/// Same 30-second delayed reset, for the yellow car (code 2).
	/// </summary>
	IEnumerator WaitForReset2()
	{
    yield return new WaitForSeconds(30);
	GameObject g2=GameObject.Find("Car_Yellow_1");
		CarYellow c2=g2.GetComponent<CarYellow>();
		if(!c2.IsDriveUser)
		{
	c2.ResetMe();
		}
	}
	/// <summary>
	/// Same delayed reset, for the ambulance (code 3).
	/// </summary>
	IEnumerator WaitForReset3()
	{
    yield return new WaitForSeconds(30);
	GameObject g2=GameObject.Find("AMBULANCE_1");
		AmbulanceCar c2=g2.GetComponent<AmbulanceCar>();
		if(!c2.IsDriveUser)
		{
	c2.ResetMe();
		}
	}
	/// <summary>
	/// Same delayed reset, for the police car (code 4).
	/// </summary>
	IEnumerator WaitForReset4()
	{
    yield return new WaitForSeconds(30);
	GameObject g2=GameObject.Find("POLICE_CAR_1");
		PoliceCar c2=g2.GetComponent<PoliceCar>();
		if(!c2.IsDriveUser)
		{
	c2.ResetMe();
		}
	}
	/// <summary>
	/// Same delayed reset, for the taxi (code 5).
	/// </summary>
	IEnumerator WaitForReset5()
	{
    yield return new WaitForSeconds(30); 
	GameObject g2=GameObject.Find("Taxi_1");
		Taxi c2=g2.GetComponent<Taxi>();
		if(!c2.IsDriveUser)
		{
	c2.ResetMe();
		}
	}
	/// <summary>
	/// Same delayed reset, for the blue car (code 6).
	/// </summary>
	IEnumerator WaitForReset6()
	{
    yield return new WaitForSeconds(30);
	GameObject g2=GameObject.Find("Car_Blue_1");
		CarBlue c2=g2.GetComponent<CarBlue>();
		if(!c2.IsDriveUser)
		{
	c2.ResetMe();
		}
	}
	/// <summary>
	/// Same delayed reset, for the green car (code 7).
	/// </summary>
	IEnumerator WaitForReset7()
	{
    yield return new WaitForSeconds(30); 
	GameObject g2=GameObject.Find("Car_Green_1");
		CarGreen c2=g2.GetComponent<CarGreen>();
		if(!c2.IsDriveUser)
		{
	c2.ResetMe();
		}
	}
	/// <summary>
	/// Same delayed reset, for the school bus (code 8).
	/// </summary>
	IEnumerator WaitForReset8()
	{
    yield return new WaitForSeconds(30); 
	GameObject g2=GameObject.Find("SchoolBus_1");
		Bus c2=g2.GetComponent<Bus>();
		if(!c2.IsDriveUser)
		{
	c2.ResetMe();
		}
	}
	/// <summary>
	/// Same delayed reset, for the tank (code 9).
	/// </summary>
	IEnumerator WaitForReset9()
	{
    yield return new WaitForSeconds(30); 
	GameObject g2=GameObject.Find("Tank");
		TankDrive c2=g2.GetComponent<TankDrive>();
		if(!c2.IsDriveUser)
		{
	c2.ResetMe();
		}
	}
	/// <summary>
	/// Same delayed reset, for the Bike (code 10).
	/// </summary>
	IEnumerator WaitForReset10()
	{
    yield return new WaitForSeconds(30); 
	GameObject g2=GameObject.Find("Bike");
		BikeDrive c2=g2.GetComponent<BikeDrive>();
		if(!c2.IsDriveUser)
		{
	c2.ResetMe();
		}
	}
	/// <summary>
	/// Same delayed reset, for the spot bike (code 11). Like the others, it looks the vehicle up by
	/// name again after the wait rather than holding a reference.
	/// </summary>
	IEnumerator WaitForReset11()
	{
    yield return new WaitForSeconds(30);
	GameObject g2=GameObject.Find("Spot_Bike_1");
		SpotBike c2=g2.GetComponent<SpotBike>();
		if(!c2.IsDriveUser)
		{
	c2.ResetMe();
		}
	}
}
