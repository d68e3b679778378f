/*
 * Runs one level of a game whose goal is to make the shared counter KILL_TARGET equal a per-level
 * target. On Start it reads the level number from PlayerPrefs under GRAND_LEVEL. SetLevel then
 * sets the target, seeds Timer.timer, switches off named scene objects and spawns extra prefabs
 * for that level. Each frame Update shows progress as KILL_TARGET divided by the target; once the
 * two are equal it raises the unlock counter, stores a 1-to-3 star score chosen from Timer.timer,
 * adds a money reward and starts a coroutine that later shows the level-complete canvas, requests
 * an ad and sets Time.timeScale to 0. The next-level and replay handlers both reload the Main
 * scene, whose Start reads GRAND_LEVEL again. Between levels, state lives only in PlayerPrefs
 * (GRAND_LEVEL, unlockLevel, StarScore plus level number, Total_Money) and in the statics
 * KILL_TARGET and Timer.timer.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


/// <summary>
/// Every level uses the same scene and the same component; only the GRAND_LEVEL value read in Start
/// decides which branch of SetLevel and Update applies, so adding a level means adding a branch to
/// both chains.
/// </summary>
public class GameHandle : MonoBehaviour {
	/// <summary>
	/// Public and static, so any script can write it, and its value survives scene reloads; this
	/// class only resets it in Start and reads it. Completion needs exact equality with
	/// LevelTarget, so a value that steps past the target without landing on it never completes the
	/// level.
	/// </summary>
	public static float KILL_TARGET=0;
	/// <summary>
	/// The count that KILL_TARGET must reach, set by SetLevel from GRAND_LEVEL. Update sets it back
	/// to 0 on completion so the completion block does not run again on later frames while
	/// KILL_TARGET is nonzero. It stays 0 when GRAND_LEVEL matches no SetLevel branch, including
	/// the value 0 that PlayerPrefs returns for a missing key.
	/// </summary>
	private float LevelTarget;
	/// <summary>
	/// Receives the new Total_Money balance in the same frame the level completes, while its canvas
	/// is still hidden.
	/// </summary>
	public Text levelcmpltpaisa;
	/// <summary>
	/// Disabled in Start and enabled only by DelayInLevelCmpltCanvas, two seconds of scaled time
	/// after completion.
	/// </summary>
	public Canvas levelCmpltcanvas;
	/// <summary>
	/// Must hold at least three elements, because a 3-star result writes indices 0, 1 and 2. Slots
	/// are only ever set to the star texture, never cleared.
	/// </summary>
	public RawImage[] starT;
	/// <summary>
	/// Assigned to the earned slots; unearned slots keep whatever texture they were given in the
	/// editor.
	/// </summary>
	public Texture star;

	/// <summary>
	/// Its size is rewritten every frame from the progress ratio.
	/// </summary>
	public Scrollbar missionbar;
	/// <summary>
	/// Shown by MissionBT and hidden by MissionOkBT, which also pause and resume time.
	/// </summary>
	public Canvas missioncanvas;
	/// <summary>
	/// Written once, in SetLevel, with the target count rather than the current count.
	/// </summary>
	public Text killText;
	public Text LevelText;
	/// <summary>
	/// Prefab instantiated once in SetLevel for levels 19 to 30, at a fixed position.
	/// </summary>
	public GameObject extramale;
	/// <summary>
	/// Prefab instantiated in SetLevel for levels 19 to 30: once on levels 19 to 21, and twice from
	/// level 22 on.
	/// </summary>
	public GameObject extragirl;


	/// <summary>
	/// Start runs before the first Update, so the target and timer are ready before Update first
	/// divides by LevelTarget.
	/// </summary>
	void Start(){
		
		// Cleared first so that a GRAND_LEVEL with no SetLevel branch leaves the target at 0
		// instead of a leftover value.
		LevelTarget = 0;
		// A static field is not reset when Main is reloaded by NextLevelClick or ReplayClick, so
		// without this line a new attempt would begin with the previous attempt's count.
		KILL_TARGET = 0;
		// Must come after the two resets: SetLevel overwrites LevelTarget and Timer.timer for the
		// stored level and then writes the target into killText.
		SetLevel();
		// The completion canvas starts hidden and appears only through the coroutine.
		levelCmpltcanvas.enabled = false;
	}
	/// <summary>
	/// Runs every frame, including while Time.timeScale is 0. It first updates the bar, then runs
	/// at most one completion branch chosen by the stored level number.
	/// </summary>
	void Update(){
		// For example, a target of 5 with 3 counted gives a bar size of 0.6, and 5 of 5 gives 1.
		missionbar.size = KILL_TARGET / LevelTarget;

		// Read fresh each frame from the same key SetLevel used, so it matches the branch that set
		// LevelTarget unless something rewrites GRAND_LEVEL mid-level.
		int current_level = PlayerPrefs.GetInt ("GRAND_LEVEL");
		// Float equality. LevelTarget holds whole numbers from SetLevel, so this works only while
		// KILL_TARGET also moves in whole steps.
		if(LevelTarget==KILL_TARGET){
			// Every level branch below follows the same order: clear the target, bump the unlock
			// counter, score stars from Timer.timer, start the delayed canvas, then add money and
			// show the balance. Only the star thresholds and the reward change.
			if (current_level == 1) {
				// After this, the test above compares KILL_TARGET with 0. The block therefore
				// fires only once per attempt, as long as KILL_TARGET stays above 0.
				LevelTarget = 0;
				// Called before stars and money. It reads GRAND_LEVEL itself and raises
				// unlockLevel by at most one.
				levelUpValueSet();
				// Builds the per-level key suffix; level 1 uses the key StarScore1.
				string scoreString=string.Empty+current_level;
				// SetLevel starts level 1 at 300, so 3 stars need a value within 60 of that start.
				// For example, 260 gives 3 stars, 200 gives 2 and 100 gives 1.
				if(Timer.timer>=240f){
					
					// Overwrites any earlier score for this level unconditionally, so a later,
					// weaker finish replaces a better stored result.
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					// Reads back the value just written, so value is always 3 in this branch. The
					// loop then lights exactly that many slots.
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=150f && Timer.timer<=240f){
					// Covers 150 up to, but not including, 240. The inclusive upper bound never
					// applies, because 240 itself was already taken by the test above.
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					// Catches everything below the 2-star floor, including negative timer values,
					// so every completion stores at least 1 star.
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
			
				// Looked up by name at run time, so renaming the coroutine breaks this call
				// without a compile error. The wait runs alongside the lines below, which complete
				// in this same frame.
				StartCoroutine("DelayInLevelCmpltCanvas");
				// PlayerPrefs.GetInt returns 0 for a missing key, so the first reward on a fresh
				// install leaves a balance of 200. Rewards follow 100 × (level + 1) up to level
				// 19.
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+200);
				// The text updates now, but the player sees it only when the canvas opens two
				// seconds later.
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");

			} else if (current_level == 2) {
				// Same completion sequence for level 2, with stars stored under StarScore2.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// Level 2 starts at 240, so the 3-star band is the top 60. For example, 190 gives
				// 3 stars and 150 falls in the 120-to-180 band for 2.
				if(Timer.timer>=180f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=120f && Timer.timer<=180f){
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");
				
				
				// Adds 300, which is 100 × (2 + 1).
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+300);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");
				
			} else if (current_level == 3) {
				// Level 3 repeats the sequence with a start value of only 180 from SetLevel.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// 3 stars need 120 or more, again 60 below the start. A value of 100 lands in the
				// 90-to-120 band for 2 stars, and 80 gives 1.
				if(Timer.timer>=120f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=90f && Timer.timer<=120f){
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");

				
				// Adds 400 for level 3.
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+400);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");
				
			} else if (current_level == 4) {
				// Level 4 shares level 2's start value of 240 and its star bands.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// 3 stars at 180 or more, 2 from 120, 1 below that. For example, 130 gives 2
				// stars.
				if(Timer.timer>=180f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=120f && Timer.timer<=180f){
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");

				// Adds 500 for level 4.
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+500);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");
				
			} else if (current_level == 5) {
				// Level 5 keeps the 240 start but narrows the 3-star band.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// 3 stars need 190, which is 50 below the start. A value of 185 falls into the
				// 120-to-190 band and gives 2.
				if(Timer.timer>=190f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=120f && Timer.timer<=190f){
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");
				// Adds 600, still 100 × (level + 1).
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+600);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");
				
			} else if (current_level == 6) {
				// Level 6 uses the same 240 start as levels 4 and 5.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// The 3-star threshold rises to 195, leaving a 45-wide top band. A value of 190
				// now gives only 2 stars.
				if(Timer.timer>=195f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=120f && Timer.timer<=195f){
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");

				// Adds 700 for level 6.
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+700);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");
				
			} else if (current_level == 7) {
				// Level 7 returns to a 300 start, the same as level 1.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// Same bands as level 1: 240 or more for 3 stars, 150 or more for 2, otherwise 1.
				if(Timer.timer>=240f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=150f && Timer.timer<=240f){
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");
				
				
				// Adds 800 for level 7.
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+800);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");
				
			} else if (current_level == 8) {
				// Level 8 also starts at 300.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// 3 stars at 245 or more, a 55-wide top band.
				if(Timer.timer>=245f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=150f && Timer.timer<=260f){
					// The test allows up to 260, but anything at 245 or above was already taken
					// above, so this branch really covers 150 up to just under 245.
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");

				// Adds 900 for level 8.
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+900);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");
				
			} else if (current_level == 9) {
				// Level 9 starts at 300 like levels 7 and 8.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// 3 stars need 250, 2 stars need 150. For example, 249 gives 2 stars.
				if(Timer.timer>=250f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=150f && Timer.timer<=250f){
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");
				
				// Adds 1000 for level 9.
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+1000);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");
				
			} else if (current_level == 10) {
				// Level 10 starts at 360.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// 3 stars at 300 or more, which is 60 below the start; 2 stars from 180. A value
				// of 179 gives 1 star.
				if(Timer.timer>=300f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=180f && Timer.timer<=300f){
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");
				
				// Adds 1100 for level 10.
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+1100);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");
				
			} else if (current_level == 11) {
				// Level 11 also starts at 360.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// 3 stars at 310, 2 stars from 185, so a value of 184 already drops to 1 star.
				if(Timer.timer>=310f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=185f && Timer.timer<=310f){
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");
				
				// Adds 1200 for level 11.
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+1200);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");
				
			} else if (current_level == 12) {
				// Level 12 starts at 360.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// Same 3-star line as level 11, but the 2-star floor is back at 180.
				if(Timer.timer>=310f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=180f && Timer.timer<=310f){
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");
				
				// Adds 1300 for level 12.
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+1300);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");
				
			} else if (current_level == 13) {
				// Level 13 starts at 360.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// 3 stars need 315, leaving a 45-wide top band. A value of 314 gives 2 stars.
				if(Timer.timer>=315f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=180f && Timer.timer<=315f){
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");
				
				// Adds 1400 for level 13.
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+1400);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");
				
			} else if (current_level == 14) {
				// Level 14 starts at 360.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// 3 stars need 320, 2 stars need 185. For example, 321 gives 3 stars and 200 gives
				// 2.
				if(Timer.timer>=320f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=185f && Timer.timer<=320f){
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");

				// Adds 1500 for level 14.
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+1500);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");
				
			} else if (current_level == 15) {
				// Level 15 starts at 360.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// Same 3-star line as level 14, with the 2-star floor at 180.
				if(Timer.timer>=320f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=180f && Timer.timer<=320f){
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");

				// Adds 1600 for level 15.
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+1600);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");
				
			} else if (current_level == 16) {
				// Levels 16 to 18 share a 360 start and identical bands.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// 3 stars need 325, 35 below the start; 2 stars need 180.
				if(Timer.timer>=325f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=180f && Timer.timer<=325f){
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");
				// Adds 1700 for level 16.
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+1700);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");
				
			} else if (current_level == 17) {
				// Level 17 repeats level 16's bands.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// A value of 330 gives 3 stars and 200 gives 2.
				if(Timer.timer>=325f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=180f && Timer.timer<=325f){
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");
				// Adds 1800 for level 17.
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+1800);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");
				
			} else if (current_level == 18) {
				// Level 18 repeats the same bands again.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// Values at or above 325 give 3 stars, 180 to 325 give 2, and lower values give 1.
				if(Timer.timer>=325f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=180f && Timer.timer<=325f){
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");
				// Adds 1900 for level 18.
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+1900);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");
				
			} else if (current_level == 19) {
				// Level 19 starts at 420.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// 3 stars need 340, which is 80 below the start; 2 stars need 210.
				if(Timer.timer>=340f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=210f && Timer.timer<=340f){
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");

				// Adds 2000, the last reward that follows 100 × (level + 1).
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+2000);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");
				
			} else if (current_level == 20) {
				// Level 20 starts at 420.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// 3 stars need 345; a value of 344 gives 2 stars.
				if(Timer.timer>=345f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=210f && Timer.timer<=345f){
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");

				// Also adds 2000, the same as level 19. From level 21 on, the reward is 100 ×
				// level.
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+2000);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");
				
			} else if (current_level == 21) {
				// Level 21 starts at 420.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// 3 stars need 350, 2 stars need 210. For example, 209 gives 1 star.
				if(Timer.timer>=350f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=210f && Timer.timer<=350f){
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");

				// Adds 2100, which is 100 × 21.
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+2100);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");
				
			} else if (current_level == 22) {
				// Level 22 starts at 480.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// 3 stars need 380, 100 below the start; the 2-star floor rises to 240.
				if(Timer.timer>=380f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=240f && Timer.timer<=380f){
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");

				// Adds 2200 for level 22.
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+2200);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");
				
			}else if (current_level == 23) {
				// Level 23 starts at 480.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// 3 stars need 390; a value of 385 gives 2 stars.
				if(Timer.timer>=390f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=240f && Timer.timer<=390f){
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");
				// Adds 2300 for level 23.
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+2300);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");
				
			}else if (current_level == 24) {
				// Level 24 starts at 480.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// 3 stars need 400, leaving an 80-wide top band; 2 stars need 240.
				if(Timer.timer>=400f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=240f && Timer.timer<=400f){
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");

				// Adds 2400 for level 24.
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+2400);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");
				
			}else if (current_level == 25) {
				// Level 25 starts at 480.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// 3 stars need 410, 2 stars need 240.
				if(Timer.timer>=410f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=240f && Timer.timer<=410f){
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");
				
				// Adds 2500 for level 25.
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+2500);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");

			}else if (current_level == 26) {
				// Level 26 keeps level 25's start and bands.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// A value of 410 gives 3 stars, 300 gives 2 and 239 gives 1.
				if(Timer.timer>=410f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=240f && Timer.timer<=410f){
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");
				// Adds 2600 for level 26.
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+2600);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");
				
			}else if (current_level == 27) {
				// Level 27 starts at 540.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// 3 stars need 420, which is 120 below the start; the 2-star floor is 270.
				if(Timer.timer>=420f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=270f && Timer.timer<=420f){
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");
				// Adds 2700 for level 27.
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+2700);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");
				
			}else if (current_level == 28) {
				// Level 28 starts at 540.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// 3 stars need 430; a value of 429 gives 2 stars.
				if(Timer.timer>=430f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=270f && Timer.timer<=430f){
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");
				
				// Adds 2800 for level 28.
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+2800);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");
				
			}else if (current_level == 29) {
				// Level 29 starts at 540.
				LevelTarget = 0;
				levelUpValueSet();
				string scoreString=string.Empty+current_level;
				// 3 stars need 450, a 90-wide top band; 2 stars need 270.
				if(Timer.timer>=450f){
					
					PlayerPrefs.SetInt("StarScore"+scoreString,3);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else if(Timer.timer>=270f && Timer.timer<=450f){
					PlayerPrefs.SetInt("StarScore"+scoreString,2);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}else{
					PlayerPrefs.SetInt("StarScore"+scoreString,1);
					int value=PlayerPrefs.GetInt("StarScore"+scoreString);
					for(int i=0; i<value; i++){
						starT[i].texture=star;
					}
				}
				
				
				StartCoroutine("DelayInLevelCmpltCanvas");

				// Adds 2900 for level 29.
				PlayerPrefs.SetInt("Total_Money",PlayerPrefs.GetInt("Total_Money")+2900);
				levelcmpltpaisa.text=string.Empty+PlayerPrefs.GetInt("Total_Money");
				
			}

		
	

		}
	}

	/// <summary>
	/// WaitForSeconds counts scaled time, so if MissionBT sets the time scale to 0 during the wait,
	/// the canvas is delayed until MissionOkBT resumes time.
	/// </summary>
	IEnumerator DelayInLevelCmpltCanvas(){
		yield return new WaitForSeconds(2);
		levelCmpltcanvas.enabled=true;
		// GameObject.Find returns only active objects, so the scene needs an active object named
		// Ads that carries the ad component.
		GameObject Ads= GameObject.Find("Ads");
		GoogleMobileAdsDemoScript adscript = Ads.GetComponent<GoogleMobileAdsDemoScript>();
		// The ad is requested before time is frozen.
		adscript.ShowIntersialGoogle ();
		// Freezes scaled time while the canvas is open. Update still runs, but LevelTarget is
		// already 0, so completion does not repeat. In this class only MissionOkBT sets the scale
		// back to 1.
		Time.timeScale=0;
		
	}
	/// <summary>
	/// Pauses scaled time and shows the mission panel; MissionOkBT is its counterpart.
	/// </summary>
	public void MissionBT(){
		Time.timeScale = 0;
		missioncanvas.enabled = true;
	}
	/// <summary>
	/// Restores normal time and hides the panel. It sets the scale to 1 regardless of which call
	/// last set it to 0.
	/// </summary>
	public void MissionOkBT(){
		Time.timeScale = 1;
		missioncanvas.enabled = false;
	}

	/// <summary>
	/// Configures the scene for the stored level: kill target, starting Timer.timer, which named
	/// objects to switch off, and which prefabs to spawn. Later levels switch off fewer objects and
	/// add spawned prefabs.
	/// </summary>
	void SetLevel(){

		// PlayerPrefs returns 0 for a missing key, which matches no branch and leaves the target
		// at 0.
		int storedSceneLevelValue = PlayerPrefs.GetInt ("GRAND_LEVEL");

		// GameObject.Find searches active objects only. If any name below is absent or already
		// inactive, it returns null and SetActive throws, which stops SetLevel before the text
		// fields are written.
		if (storedSceneLevelValue == 1) {
			// Level 1 needs a count of 2, with the timer seeded at 300, and switches off 11 named
			// objects.
			LevelTarget=2;

			// Update reads this same static value at completion to pick the star count.
			Timer.timer=300;
			GameObject NPC_taxi_1=GameObject.Find ("Taxi_1");
			NPC_taxi_1.SetActive(false);

			GameObject FIRE_TRUCK_1=GameObject.Find ("FIRE_TRUCK_1");
			FIRE_TRUCK_1.SetActive(false);
			
			GameObject Car_Blue_1=GameObject.Find ("Car_Blue_1");
			Car_Blue_1.SetActive(false);
			
			
			
			GameObject Car_Green_1=GameObject.Find ("Car_Green_1");
			Car_Green_1.SetActive(false);
			
			
			GameObject SchoolBus_1=GameObject.Find ("SchoolBus_1");
			SchoolBus_1.SetActive(false);
			
			GameObject POLICE_CAR_1=GameObject.Find ("POLICE_CAR_1");
			POLICE_CAR_1.SetActive(false);

			
			GameObject Bike=GameObject.Find ("Bike");
			Bike.SetActive(false);
			

			
			GameObject NPC_Tank=GameObject.Find ("Tank");
			NPC_Tank.SetActive(false);
			
			GameObject Spot_Bike=GameObject.Find ("Spot_Bike_1");
			Spot_Bike.SetActive(false);
			
			GameObject HeliCopter_1=GameObject.Find ("HeliCopter_1");
			HeliCopter_1.SetActive(false);
			
			GameObject HeliCopter_2=GameObject.Find ("HeliCopter_2");
			HeliCopter_2.SetActive(false);
			
			
			
		}else if (storedSceneLevelValue == 2) {
			// Level 2 keeps the target of 2 and the same 11 objects off, but starts the timer at
			// 240.
			LevelTarget=2;
			Timer.timer=240;
			GameObject NPC_taxi=GameObject.Find ("Taxi_1");
			NPC_taxi.SetActive(false);
			
			GameObject FIRE_TRUCK_1=GameObject.Find ("FIRE_TRUCK_1");
			FIRE_TRUCK_1.SetActive(false);
			
			GameObject Car_Blue_1=GameObject.Find ("Car_Blue_1");
			Car_Blue_1.SetActive(false);
			
			
			
			GameObject Car_Green_1=GameObject.Find ("Car_Green_1");
			Car_Green_1.SetActive(false);
			
			
			GameObject SchoolBus_1=GameObject.Find ("SchoolBus_1");
			SchoolBus_1.SetActive(false);
			
			GameObject POLICE_CAR_1=GameObject.Find ("POLICE_CAR_1");
			POLICE_CAR_1.SetActive(false);
			
			
			
			GameObject Bike=GameObject.Find ("Bike");
			Bike.SetActive(false);
			
			
			
			GameObject NPC_Tank=GameObject.Find ("Tank");
			NPC_Tank.SetActive(false);
			
			GameObject Spot_Bike=GameObject.Find ("Spot_Bike_1");
			Spot_Bike.SetActive(false);
			
			GameObject HeliCopter_1=GameObject.Find ("HeliCopter_1");
			HeliCopter_1.SetActive(false);
			
			GameObject HeliCopter_2=GameObject.Find ("HeliCopter_2");
			HeliCopter_2.SetActive(false);
			

		} else if (storedSceneLevelValue == 3) {
			// Level 3 raises the target to 3 with a 180 start and the same 11 objects off.
			LevelTarget=3;
			Timer.timer=180;
			GameObject NPC_taxi=GameObject.Find ("Taxi_1");
			NPC_taxi.SetActive(false);
			
			GameObject FIRE_TRUCK_1=GameObject.Find ("FIRE_TRUCK_1");
			FIRE_TRUCK_1.SetActive(false);
			
			GameObject Car_Blue_1=GameObject.Find ("Car_Blue_1");
			Car_Blue_1.SetActive(false);
			
			
			
			GameObject Car_Green_1=GameObject.Find ("Car_Green_1");
			Car_Green_1.SetActive(false);
			
			
			GameObject SchoolBus_1=GameObject.Find ("SchoolBus_1");
			SchoolBus_1.SetActive(false);
			
			GameObject POLICE_CAR_1=GameObject.Find ("POLICE_CAR_1");
			POLICE_CAR_1.SetActive(false);
			
			
			
			GameObject Bike=GameObject.Find ("Bike");
			Bike.SetActive(false);
			

			
			GameObject NPC_Tank=GameObject.Find ("Tank");
			NPC_Tank.SetActive(false);
			
			GameObject Spot_Bike=GameObject.Find ("Spot_Bike_1");
			Spot_Bike.SetActive(false);
			
			GameObject HeliCopter_1=GameObject.Find ("HeliCopter_1");
			HeliCopter_1.SetActive(false);
			
			GameObject HeliCopter_2=GameObject.Find ("HeliCopter_2");
			HeliCopter_2.SetActive(false);
			

		} else if (storedSceneLevelValue == 4) {
			// Level 4 needs 5 and leaves POLICE_CAR_1 active, so only 10 objects are switched off.
			LevelTarget=5;
			Timer.timer=240;
			GameObject NPC_taxi=GameObject.Find ("Taxi_1");
			NPC_taxi.SetActive(false);
			
			GameObject FIRE_TRUCK_1=GameObject.Find ("FIRE_TRUCK_1");
			FIRE_TRUCK_1.SetActive(false);
			
			GameObject Car_Blue_1=GameObject.Find ("Car_Blue_1");
			Car_Blue_1.SetActive(false);
			
			
			
			GameObject Car_Green_1=GameObject.Find ("Car_Green_1");
			Car_Green_1.SetActive(false);
			
			
			GameObject SchoolBus_1=GameObject.Find ("SchoolBus_1");
			SchoolBus_1.SetActive(false);
			


			GameObject Bike=GameObject.Find ("Bike");
			Bike.SetActive(false);
			

			
			GameObject NPC_Tank=GameObject.Find ("Tank");
			NPC_Tank.SetActive(false);
			
			GameObject Spot_Bike=GameObject.Find ("Spot_Bike_1");
			Spot_Bike.SetActive(false);
			
			GameObject HeliCopter_1=GameObject.Find ("HeliCopter_1");
			HeliCopter_1.SetActive(false);
			
			GameObject HeliCopter_2=GameObject.Find ("HeliCopter_2");
			HeliCopter_2.SetActive(false);

		} else if (storedSceneLevelValue == 5) {
			// Level 5 repeats level 4's target, timer and object list.
			LevelTarget=5;
			Timer.timer=240;

			GameObject NPC_taxi=GameObject.Find ("Taxi_1");
			NPC_taxi.SetActive(false);
			
			GameObject FIRE_TRUCK_1=GameObject.Find ("FIRE_TRUCK_1");
			FIRE_TRUCK_1.SetActive(false);
			
			GameObject Car_Blue_1=GameObject.Find ("Car_Blue_1");
			Car_Blue_1.SetActive(false);
			
			
			
			GameObject Car_Green_1=GameObject.Find ("Car_Green_1");
			Car_Green_1.SetActive(false);
			
			
			GameObject SchoolBus_1=GameObject.Find ("SchoolBus_1");
			SchoolBus_1.SetActive(false);
			
			GameObject Bike=GameObject.Find ("Bike");
			Bike.SetActive(false);
			
			GameObject NPC_Tank=GameObject.Find ("Tank");
			NPC_Tank.SetActive(false);
			
			GameObject Spot_Bike=GameObject.Find ("Spot_Bike_1");
			Spot_Bike.SetActive(false);
			
			GameObject HeliCopter_1=GameObject.Find ("HeliCopter_1");
			HeliCopter_1.SetActive(false);
			
			GameObject HeliCopter_2=GameObject.Find ("HeliCopter_2");
			HeliCopter_2.SetActive(false);
			

		} else if (storedSceneLevelValue == 6) {
			// Level 6 also leaves Spot_Bike_1 active, so 9 objects are switched off.
			LevelTarget=5;
			Timer.timer=240;
			GameObject NPC_taxi=GameObject.Find ("Taxi_1");
			NPC_taxi.SetActive(false);
			
			GameObject FIRE_TRUCK_1=GameObject.Find ("FIRE_TRUCK_1");
			FIRE_TRUCK_1.SetActive(false);
			
			GameObject Car_Blue_1=GameObject.Find ("Car_Blue_1");
			Car_Blue_1.SetActive(false);
			
			
			
			GameObject Car_Green_1=GameObject.Find ("Car_Green_1");
			Car_Green_1.SetActive(false);
			
			
			GameObject SchoolBus_1=GameObject.Find ("SchoolBus_1");
			SchoolBus_1.SetActive(false);
			
			GameObject Bike=GameObject.Find ("Bike");
			Bike.SetActive(false);
			

			
			GameObject NPC_Tank=GameObject.Find ("Tank");
			NPC_Tank.SetActive(false);
			

			
			GameObject HeliCopter_1=GameObject.Find ("HeliCopter_1");
			HeliCopter_1.SetActive(false);
			
			GameObject HeliCopter_2=GameObject.Find ("HeliCopter_2");
			HeliCopter_2.SetActive(false);
			

		} else if (storedSceneLevelValue == 7) {
			// From level 7 to level 10, Bike and Tank stay active while Spot_Bike_1 is switched
			// off again, 8 objects in all. The target is 6 and the start is 300.
			LevelTarget=6;
			Timer.timer=300;
			GameObject NPC_taxi=GameObject.Find ("Taxi_1");
			NPC_taxi.SetActive(false);
			
			GameObject FIRE_TRUCK_1=GameObject.Find ("FIRE_TRUCK_1");
			FIRE_TRUCK_1.SetActive(false);
			
			GameObject Car_Blue_1=GameObject.Find ("Car_Blue_1");
			Car_Blue_1.SetActive(false);
			
			
			
			GameObject Car_Green_1=GameObject.Find ("Car_Green_1");
			Car_Green_1.SetActive(false);
			
			
			GameObject SchoolBus_1=GameObject.Find ("SchoolBus_1");
			SchoolBus_1.SetActive(false);
			

			
			GameObject Spot_Bike=GameObject.Find ("Spot_Bike_1");
			Spot_Bike.SetActive(false);
			
			GameObject HeliCopter_1=GameObject.Find ("HeliCopter_1");
			HeliCopter_1.SetActive(false);
			
			GameObject HeliCopter_2=GameObject.Find ("HeliCopter_2");
			HeliCopter_2.SetActive(false);
			

		} else if (storedSceneLevelValue == 8) {
			// Level 8 matches level 7 exactly.
			LevelTarget=6;
			Timer.timer=300;
			GameObject NPC_taxi=GameObject.Find ("Taxi_1");
			NPC_taxi.SetActive(false);
			
			GameObject FIRE_TRUCK_1=GameObject.Find ("FIRE_TRUCK_1");
			FIRE_TRUCK_1.SetActive(false);
			
			GameObject Car_Blue_1=GameObject.Find ("Car_Blue_1");
			Car_Blue_1.SetActive(false);
			
			
			
			GameObject Car_Green_1=GameObject.Find ("Car_Green_1");
			Car_Green_1.SetActive(false);
			
			
			GameObject SchoolBus_1=GameObject.Find ("SchoolBus_1");
			SchoolBus_1.SetActive(false);
			

			
			GameObject Spot_Bike=GameObject.Find ("Spot_Bike_1");
			Spot_Bike.SetActive(false);
			
			GameObject HeliCopter_1=GameObject.Find ("HeliCopter_1");
			HeliCopter_1.SetActive(false);
			
			GameObject HeliCopter_2=GameObject.Find ("HeliCopter_2");
			HeliCopter_2.SetActive(false);
			
			
		} else if (storedSceneLevelValue == 9) {
			// Level 9 matches level 7 exactly.
			LevelTarget=6;
			Timer.timer=300;
			GameObject NPC_taxi=GameObject.Find ("Taxi_1");
			NPC_taxi.SetActive(false);
			
			GameObject FIRE_TRUCK_1=GameObject.Find ("FIRE_TRUCK_1");
			FIRE_TRUCK_1.SetActive(false);
			
			GameObject Car_Blue_1=GameObject.Find ("Car_Blue_1");
			Car_Blue_1.SetActive(false);
			
			
			
			GameObject Car_Green_1=GameObject.Find ("Car_Green_1");
			Car_Green_1.SetActive(false);
			
			
			GameObject SchoolBus_1=GameObject.Find ("SchoolBus_1");
			SchoolBus_1.SetActive(false);
			

			
			GameObject Spot_Bike=GameObject.Find ("Spot_Bike_1");
			Spot_Bike.SetActive(false);
			
			GameObject HeliCopter_1=GameObject.Find ("HeliCopter_1");
			HeliCopter_1.SetActive(false);
			
			GameObject HeliCopter_2=GameObject.Find ("HeliCopter_2");
			HeliCopter_2.SetActive(false);
		} else if (storedSceneLevelValue == 10) {
			// Level 10 keeps level 7's object list but needs 8, with a 360 start.
			LevelTarget=8;
			Timer.timer=360;
			GameObject NPC_taxi=GameObject.Find ("Taxi_1");
			NPC_taxi.SetActive(false);
			
			GameObject FIRE_TRUCK_1=GameObject.Find ("FIRE_TRUCK_1");
			FIRE_TRUCK_1.SetActive(false);
			
			GameObject Car_Blue_1=GameObject.Find ("Car_Blue_1");
			Car_Blue_1.SetActive(false);
			
			
			
			GameObject Car_Green_1=GameObject.Find ("Car_Green_1");
			Car_Green_1.SetActive(false);
			
			
			GameObject SchoolBus_1=GameObject.Find ("SchoolBus_1");
			SchoolBus_1.SetActive(false);
			

			
			GameObject Spot_Bike=GameObject.Find ("Spot_Bike_1");
			Spot_Bike.SetActive(false);
			
			GameObject HeliCopter_1=GameObject.Find ("HeliCopter_1");
			HeliCopter_1.SetActive(false);
			
			GameObject HeliCopter_2=GameObject.Find ("HeliCopter_2");
			HeliCopter_2.SetActive(false);
			
		} else if (storedSceneLevelValue == 11) {
			// Levels 11 and 12 also leave Spot_Bike_1 active, switching off 7 objects, with a
			// target of 8 and a 360 start.
			LevelTarget=8;
			Timer.timer=360;
			GameObject NPC_taxi=GameObject.Find ("Taxi_1");
			NPC_taxi.SetActive(false);
			
			GameObject FIRE_TRUCK_1=GameObject.Find ("FIRE_TRUCK_1");
			FIRE_TRUCK_1.SetActive(false);
			
			GameObject Car_Blue_1=GameObject.Find ("Car_Blue_1");
			Car_Blue_1.SetActive(false);
			
			
			
			GameObject Car_Green_1=GameObject.Find ("Car_Green_1");
			Car_Green_1.SetActive(false);
			
			
			GameObject SchoolBus_1=GameObject.Find ("SchoolBus_1");
			SchoolBus_1.SetActive(false);
			

			
			GameObject HeliCopter_1=GameObject.Find ("HeliCopter_1");
			HeliCopter_1.SetActive(false);
			
			GameObject HeliCopter_2=GameObject.Find ("HeliCopter_2");
			HeliCopter_2.SetActive(false);
			
		} else if (storedSceneLevelValue == 12) {
			// Level 12 matches level 11.
			LevelTarget=8;
			Timer.timer=360;
			GameObject NPC_taxi=GameObject.Find ("Taxi_1");
			NPC_taxi.SetActive(false);
			
			GameObject FIRE_TRUCK_1=GameObject.Find ("FIRE_TRUCK_1");
			FIRE_TRUCK_1.SetActive(false);
			
			GameObject Car_Blue_1=GameObject.Find ("Car_Blue_1");
			Car_Blue_1.SetActive(false);
			
			
			
			GameObject Car_Green_1=GameObject.Find ("Car_Green_1");
			Car_Green_1.SetActive(false);
			
			
			GameObject SchoolBus_1=GameObject.Find ("SchoolBus_1");
			SchoolBus_1.SetActive(false);
			

			
			GameObject HeliCopter_1=GameObject.Find ("HeliCopter_1");
			HeliCopter_1.SetActive(false);
			
			GameObject HeliCopter_2=GameObject.Find ("HeliCopter_2");
			HeliCopter_2.SetActive(false);
			
			
		} else if (storedSceneLevelValue == 13) {
			// Levels 13 to 15 need 10 and leave Car_Blue_1 active, switching off 6 objects.
			LevelTarget=10;
			Timer.timer=360;
			GameObject NPC_taxi=GameObject.Find ("Taxi_1");
			NPC_taxi.SetActive(false);
			
			GameObject FIRE_TRUCK_1=GameObject.Find ("FIRE_TRUCK_1");
			FIRE_TRUCK_1.SetActive(false);
			
			
			
			GameObject Car_Green_1=GameObject.Find ("Car_Green_1");
			Car_Green_1.SetActive(false);
			
			
			GameObject SchoolBus_1=GameObject.Find ("SchoolBus_1");
			SchoolBus_1.SetActive(false);
			

			
			GameObject HeliCopter_1=GameObject.Find ("HeliCopter_1");
			HeliCopter_1.SetActive(false);
			
			GameObject HeliCopter_2=GameObject.Find ("HeliCopter_2");
			HeliCopter_2.SetActive(false);
			
		} else if (storedSceneLevelValue == 14) {
			// Level 14 matches level 13.
			LevelTarget=10;
			Timer.timer=360;
			GameObject NPC_taxi=GameObject.Find ("Taxi_1");
			NPC_taxi.SetActive(false);
			
			GameObject FIRE_TRUCK_1=GameObject.Find ("FIRE_TRUCK_1");
			FIRE_TRUCK_1.SetActive(false);
			
			
			
			GameObject Car_Green_1=GameObject.Find ("Car_Green_1");
			Car_Green_1.SetActive(false);
			
			
			GameObject SchoolBus_1=GameObject.Find ("SchoolBus_1");
			SchoolBus_1.SetActive(false);
			

			
			GameObject HeliCopter_1=GameObject.Find ("HeliCopter_1");
			HeliCopter_1.SetActive(false);
			
			GameObject HeliCopter_2=GameObject.Find ("HeliCopter_2");
			HeliCopter_2.SetActive(false);
			
		} else if (storedSceneLevelValue == 15) {
			// Level 15 matches level 13.
			LevelTarget=10;
			Timer.timer=360;
			GameObject NPC_taxi=GameObject.Find ("Taxi_1");
			NPC_taxi.SetActive(false);
			
			GameObject FIRE_TRUCK_1=GameObject.Find ("FIRE_TRUCK_1");
			FIRE_TRUCK_1.SetActive(false);
			
			
			
			GameObject Car_Green_1=GameObject.Find ("Car_Green_1");
			Car_Green_1.SetActive(false);
			
			
			GameObject SchoolBus_1=GameObject.Find ("SchoolBus_1");
			SchoolBus_1.SetActive(false);
			

			
			GameObject HeliCopter_1=GameObject.Find ("HeliCopter_1");
			HeliCopter_1.SetActive(false);
			
			GameObject HeliCopter_2=GameObject.Find ("HeliCopter_2");
			HeliCopter_2.SetActive(false);
			
		} else if (storedSceneLevelValue == 16) {
			// Levels 16 to 18 need 11 and switch off only Taxi_1, Car_Green_1 and SchoolBus_1.
			LevelTarget=11;
			Timer.timer=360;

			GameObject NPC_taxi=GameObject.Find ("Taxi_1");
			NPC_taxi.SetActive(false);

			GameObject Car_Green_1=GameObject.Find ("Car_Green_1");
			Car_Green_1.SetActive(false);
			
			
			GameObject SchoolBus_1=GameObject.Find ("SchoolBus_1");
			SchoolBus_1.SetActive(false);
			
		} else if (storedSceneLevelValue == 17) {
			// Level 17 matches level 16.
			LevelTarget=11;
			Timer.timer=360;

			GameObject NPC_taxi=GameObject.Find ("Taxi_1");
			NPC_taxi.SetActive(false);

			GameObject Car_Green_1=GameObject.Find ("Car_Green_1");
			Car_Green_1.SetActive(false);
			
			
			GameObject SchoolBus_1=GameObject.Find ("SchoolBus_1");
			SchoolBus_1.SetActive(false);
			
		} else if (storedSceneLevelValue == 18) {
			// Level 18 matches level 16.
			LevelTarget=11;
			Timer.timer=360;
			GameObject NPC_taxi=GameObject.Find ("Taxi_1");
			NPC_taxi.SetActive(false);

			GameObject Car_Green_1=GameObject.Find ("Car_Green_1");
			Car_Green_1.SetActive(false);
			
			
			GameObject SchoolBus_1=GameObject.Find ("SchoolBus_1");
			SchoolBus_1.SetActive(false);
			
		} else if (storedSceneLevelValue == 19) {
			// Levels 19 to 21 need 12 with a 420 start, spawn one of each extra prefab, and switch
			// off only Taxi_1 and Car_Green_1.
			LevelTarget=12;
			Timer.timer=420;


			// Fixed world positions at ground height 0; the prefabs spawn with no rotation.
			Vector3 wayPoint1 = new Vector3(-5.9f,0, -37.5f);
			Vector3 wayPoint2 = new Vector3(34.4f,0, -85.7f);
			// Needs extragirl assigned in the inspector; this is the first level that uses it.
			Instantiate (extragirl, wayPoint1, Quaternion.identity);
			Instantiate (extramale, wayPoint2, Quaternion.identity);


			GameObject NPC_taxi=GameObject.Find ("Taxi_1");
			NPC_taxi.SetActive(false);

			GameObject Car_Green_1=GameObject.Find ("Car_Green_1");
			Car_Green_1.SetActive(false);
			
			
		} else if (storedSceneLevelValue == 20) {
			// Level 20 matches level 19.
			LevelTarget=12;
			Timer.timer=420;

			Vector3 wayPoint1 = new Vector3(-5.9f,0, -37.5f);
			Vector3 wayPoint2 = new Vector3(34.4f,0, -85.7f);
			Instantiate (extragirl, wayPoint1, Quaternion.identity);
			Instantiate (extramale, wayPoint2, Quaternion.identity);

			GameObject NPC_taxi=GameObject.Find ("Taxi_1");
			NPC_taxi.SetActive(false);

			GameObject Car_Green_1=GameObject.Find ("Car_Green_1");
			Car_Green_1.SetActive(false);

			
		} else if (storedSceneLevelValue == 21) {
			// Level 21 matches level 19.
			LevelTarget=12;
			Timer.timer=420;

			Vector3 wayPoint1 = new Vector3(-5.9f,0, -37.5f);
			Vector3 wayPoint2 = new Vector3(34.4f,0, -85.7f);
			Instantiate (extragirl, wayPoint1, Quaternion.identity);
			Instantiate (extramale, wayPoint2, Quaternion.identity);

			GameObject NPC_taxi=GameObject.Find ("Taxi_1");
			NPC_taxi.SetActive(false);

			GameObject Car_Green_1=GameObject.Find ("Car_Green_1");
			Car_Green_1.SetActive(false);

			
		} else if (storedSceneLevelValue == 22) {
			// Levels 22 to 25 need 13 with a 480 start, and only Car_Green_1 is switched off.
			LevelTarget=13;
			Timer.timer=480;
			
			Vector3 wayPoint1 = new Vector3(-5.9f,0, -37.5f);
			Vector3 wayPoint2 = new Vector3(34.4f,0, -85.7f);
			Instantiate (extragirl, wayPoint1, Quaternion.identity);
			Instantiate (extramale, wayPoint2, Quaternion.identity);
			// A second extragirl goes to the same position as the first, so the two start
			// overlapping.
			Instantiate (extragirl, wayPoint1, Quaternion.identity);



			GameObject Car_Green_1=GameObject.Find ("Car_Green_1");
			Car_Green_1.SetActive(false);
			
		} else if (storedSceneLevelValue == 23) {
			// Level 23 matches level 22.
			LevelTarget=13;
			Timer.timer=480;

			Vector3 wayPoint1 = new Vector3(-5.9f,0, -37.5f);
			Vector3 wayPoint2 = new Vector3(34.4f,0, -85.7f);
			Instantiate (extragirl, wayPoint1, Quaternion.identity);
			Instantiate (extramale, wayPoint2, Quaternion.identity);
			Instantiate (extragirl, wayPoint1, Quaternion.identity);


			GameObject Car_Green_1=GameObject.Find ("Car_Green_1");
			Car_Green_1.SetActive(false);
			
		} else if (storedSceneLevelValue == 24) {
			// Level 24 matches level 22.
			LevelTarget=13;
			Timer.timer=480;

			Vector3 wayPoint1 = new Vector3(-5.9f,0, -37.5f);
			Vector3 wayPoint2 = new Vector3(34.4f,0, -85.7f);
			Instantiate (extragirl, wayPoint1, Quaternion.identity);
			Instantiate (extramale, wayPoint2, Quaternion.identity);
			Instantiate (extragirl, wayPoint1, Quaternion.identity);

			GameObject Car_Green_1=GameObject.Find ("Car_Green_1");
			Car_Green_1.SetActive(false);
			
		} else if (storedSceneLevelValue == 25) {
			// Level 25 matches level 22.
			LevelTarget=13;
			Timer.timer=480;

			Vector3 wayPoint1 = new Vector3(-5.9f,0, -37.5f);
			Vector3 wayPoint2 = new Vector3(34.4f,0, -85.7f);
			Instantiate (extragirl, wayPoint1, Quaternion.identity);
			Instantiate (extramale, wayPoint2, Quaternion.identity);
			Instantiate (extragirl, wayPoint1, Quaternion.identity);


			GameObject Car_Green_1=GameObject.Find ("Car_Green_1");
			Car_Green_1.SetActive(false);
			
		} else if (storedSceneLevelValue == 26) {
			// From level 26 on, no scene object is switched off; only the three prefabs are
			// spawned. The target is 14 with a 480 start.
			LevelTarget=14;
			Timer.timer=480;
			
			Vector3 wayPoint1 = new Vector3(-5.9f,0, -37.5f);
			Vector3 wayPoint2 = new Vector3(34.4f,0, -85.7f);
			Instantiate (extragirl, wayPoint1, Quaternion.identity);
			Instantiate (extramale, wayPoint2, Quaternion.identity);
			Instantiate (extragirl, wayPoint1, Quaternion.identity);

		} else if (storedSceneLevelValue == 27) {
			// Levels 27 to 29 keep the target of 14 but start at 540.
			LevelTarget=14;
			Timer.timer=540;
			
			Vector3 wayPoint1 = new Vector3(-5.9f,0, -37.5f);
			Vector3 wayPoint2 = new Vector3(34.4f,0, -85.7f);
			Instantiate (extragirl, wayPoint1, Quaternion.identity);
			Instantiate (extramale, wayPoint2, Quaternion.identity);
			Instantiate (extragirl, wayPoint1, Quaternion.identity);

		} else if (storedSceneLevelValue == 28) {
			// Level 28 matches level 27.
			LevelTarget=14;
			Timer.timer=540;

			Vector3 wayPoint1 = new Vector3(-5.9f,0, -37.5f);
			Vector3 wayPoint2 = new Vector3(34.4f,0, -85.7f);
			Instantiate (extragirl, wayPoint1, Quaternion.identity);
			Instantiate (extramale, wayPoint2, Quaternion.identity);
			Instantiate (extragirl, wayPoint1, Quaternion.identity);

		} else if (storedSceneLevelValue == 29) {
			// Level 29 matches level 27.
			LevelTarget=14;
			Timer.timer=540;

			Vector3 wayPoint1 = new Vector3(-5.9f,0, -37.5f);
			Vector3 wayPoint2 = new Vector3(34.4f,0, -85.7f);
			Instantiate (extragirl, wayPoint1, Quaternion.identity);
			Instantiate (extramale, wayPoint2, Quaternion.identity);
			Instantiate (extragirl, wayPoint1, Quaternion.identity);

		} else if (storedSceneLevelValue == 30) {
			// Level 30 is the highest level NextLevelClick can reach. It needs 15, starts at 600
			// and spawns the same three prefabs.
			LevelTarget=15;
			Timer.timer=600;

			Vector3 wayPoint1 = new Vector3(-5.9f,0, -37.5f);
			Vector3 wayPoint2 = new Vector3(34.4f,0, -85.7f);
			Instantiate (extragirl, wayPoint1, Quaternion.identity);
			Instantiate (extramale, wayPoint2, Quaternion.identity);
			Instantiate (extragirl, wayPoint1, Quaternion.identity);

		}

		// Shows the target rather than the running count, for example 12 on level 19, or 0 when no
		// branch matched.
		killText.text = string.Empty + LevelTarget;
		// For example, level 7 shows "Level :7".
		LevelText.text="Level :"+storedSceneLevelValue;

	}

	/// <summary>
	/// Moves to the next level without checking unlockLevel. Reloading Main reruns Start, and with
	/// it SetLevel, for the new number.
	/// </summary>
	public void NextLevelClick(){
		int storedSceneLevelValue = PlayerPrefs.GetInt ("GRAND_LEVEL");
		// Both tests reduce to being below 30, so from 7 the stored level becomes 8, while at 30
		// nothing happens.
		if (storedSceneLevelValue != 30 && storedSceneLevelValue < 30) {

			PlayerPrefs.SetInt ("GRAND_LEVEL", storedSceneLevelValue + 1);
			// Reloads the single level scene; the scene must be named Main in the build.
			Application.LoadLevel ("Main");
			
		}
		
	}
	/// <summary>
	/// Reloads Main with GRAND_LEVEL unchanged, so the same level restarts and Start clears
	/// KILL_TARGET.
	/// </summary>
	public void ReplayClick(){
		Application.LoadLevel ("Main");
	}

	/// <summary>
	/// Opens a store page through the platform's URL handler.
	/// </summary>
	public void MoreGamesBT(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	/// <summary>
	/// Called only from Update's completion branches, in the same frame the target is met and
	/// before stars are stored.
	/// </summary>
	public void levelUpValueSet(){
		// Reads the level from PlayerPrefs rather than taking it as a parameter, so it agrees with
		// Update's current_level.
		int level = PlayerPrefs.GetInt ("GRAND_LEVEL");
		// A missing key reads as 0. On a fresh install, finishing level 1 gives 2 > 0, so the
		// stored value becomes 1.
		int unlockedLevel = PlayerPrefs.GetInt ("unlockLevel");
		int nextLevel = level + 1;
		// For example, finishing level 3 with unlockLevel 3 gives 4 > 3, so it becomes 4.
		// Finishing level 2 later gives 3 > 4, which is false, so it stays 4. The step is always
		// +1 on the stored value, never a jump straight to level + 1.
		if (nextLevel > unlockedLevel) {
			PlayerPrefs.SetInt ("unlockLevel", unlockedLevel + 1);
		}

	}
	

	
	
}
