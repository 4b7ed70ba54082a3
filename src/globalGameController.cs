/*
 * Runs a four-seat race board game in Unity. It reads whether each seat is human, AI or empty,
 * gives out turns from a round counter, rolls the die, and works out which of the current seat's
 * four beans may move. It then moves the bean that a human taps or the AI picks. Shared state
 * lives in static flags (diceNumber, canRollDice, beanInputEnabled, isHumanPlaying, round) and in
 * cellsFreeFlag, which maps each board cell to the bean standing on it. A turn runs
 * roundTurnManager and getDiceNumber, then diceResponse and managePlayerTurn set the bean flags
 * and open input; Update routes that input to inputManager or AIInputManager, and
 * managePlayerBeanMovement animates the move, handles captures, and on a six grants another roll,
 * otherwise advancing round and calling roundTurnManager again. A seat whose four finalCellPlace
 * slots are all filled ends the game through gameEndRoutine.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class globalGameController : MonoBehaviour{
	
	
	
	public int diceCheat;
	/// <summary>
	/// Seat setup. Awake always overwrites all four from PlayerPrefs, so the inspector values only
	/// hold until the scene starts.
	/// </summary>
	public player_1_type player_1 = player_1_type.PLAYER;
	public player_2_type player_2 = player_2_type.PLAYER;
	public player_3_type player_3 = player_3_type.PLAYER;
	public player_4_type player_4 = player_4_type.PLAYER;
	/// <summary>
	/// The seat whose turn it is, set by roundTurnManager from round. The seat arrays, bean tag,
	/// final-cell table and occupancy mirroring chosen across the class all depend on it.
	/// </summary>
	public turns whosTurn = turns.PLAYER_1;

	/// <summary>
	/// totalPlayers counts the seats set to PLAYER or AI. round starts at 1 and goes up by one each
	/// time the turn passes; the seat to move comes from round % totalPlayers.
	/// </summary>
	[NonSerialized]
	public static int totalPlayers, round;

	/// <summary>
	/// Set when a seat fills all four final slots, or when T is pressed. It is checked after each
	/// bean move to stop play.
	/// </summary>
	[NonSerialized]
	public static bool gameIsFinished;

	/// <summary>
	/// Winner key read by gameEndRoutine. Only "player_01" to "player_04" select a character to
	/// show.
	/// </summary>
	[NonSerialized]
	public static string finalWinner ;
	

	//==============================================================
	//==============================================================
	//************ GAME STARTS HERE **************************
	//==============================================================
	//==============================================================
	
	
	public GameObject[] player_1_beans, 
	player_2_beans, 
	player_3_beans, 
	player_4_beans;
	
	/// <summary>
	/// Board occupancy, indexed by cell number minus one; each slot holds the bean standing there
	/// or null. Numbers above 40 name the same square as that number minus 40, so makeCellOccupied
	/// writes both aliases.
	/// </summary>
	public GameObject[] cellsFreeFlag;
	
	
	/// <summary>
	/// Per-seat positions of the final cells. They are passed to the animation calls that move a
	/// bean into or within its final stretch.
	/// </summary>
	public GameObject[] player_1_landingCells, 
		player_2_landingCells, 
		player_3_landingCells, 
		player_4_landingCells;
	
	/// <summary>
	/// Home positions for each seat's four beans, indexed by the last digit of the bean's name
	/// minus one. A captured bean is animated back to its entry here.
	/// </summary>
	public GameObject[] player_1_startingCells, 
		player_2_startingCells, 
		player_3_startingCells, 
		player_4_startingCells;
	
	/// <summary>
	/// Per-seat table of the four final slots: slot k holds the bean whose safeCellStanding is k,
	/// or null. When all four are non-null, that seat has won.
	/// </summary>
	public GameObject[] player_1_finalCellPlace, 
		player_2_finalCellPlace, 
		player_3_finalCellPlace, 
		player_4_finalCellPlace;
	
	
	/// <summary>
	/// Raised each time getDiceNumber has produced a new value for the seat to move.
	/// </summary>
	[NonSerialized]
	public static bool canRollDice;
	
	[NonSerialized]
	public static bool canEnterNewBean;
	
	/// <summary>
	/// Current roll, 1 to 6. getDiceNumber chooses it before the seat acts on it, and both
	/// managePlayerTurn and managePlayerBeanMovement read it.
	/// </summary>
	[NonSerialized]
	public static int diceNumber;
	
	
	/// <summary>
	/// Gate for Update. While it is true, one bean choice is taken from the current seat, and every
	/// accepting path clears it first so the same roll is not used twice.
	/// </summary>
	[NonSerialized]
	public static bool beanInputEnabled;
	
	
	/// <summary>
	/// Whether the seat in whosTurn is human. It decides whether
	/// diceSliderController.justOneRollPerTurnFlag is reset when a new value is given.
	/// </summary>
	[NonSerialized]
	public static bool isHumanPlaying;
	
	/// <summary>
	/// Per-seat flag, indexes 0 to 3, set once that seat has rolled or been given its first six.
	/// Until then, getDiceNumber counts that seat's misses toward a forced six.
	/// </summary>
	public bool[] playersFirstSixFlag;
	
	/// <summary>
	/// Index 0 to 3 of the first active seat, set by initCameraStartPosition.
	/// </summary>
	[NonSerialized]
	public static int cameraStartPointIndex;
	
	/// <summary>
	/// Winner figures indexed by seat. gameEndRoutine instantiates one at endGameDummyPos while
	/// endGamePlane is shown.
	/// </summary>
	public GameObject[] endGameChars;
	public GameObject endGameDummyPos;
	public GameObject endGamePlane;
	
	public GameObject helperFinger;
	
	/// <summary>
	/// Per-seat counts of non-six rolls made before that seat's first six, plus the threshold (set
	/// to 4 in Awake) at which getDiceNumber forces a six.
	/// </summary>
	int countOfFirstSixForPlayer_1, 
	countOfFirstSixForPlayer_2, 
	countOfFirstSixForPlayer_3, 
	countOfFirstSixForPlayer_4, 
	limitForFirstSix;




	public GameObject mainCamera; 
	/// <summary>
	/// Carries the cameraManager whose turnCameraWithAnimation rotates the view toward the next
	/// seat whenever the turn passes.
	/// </summary>
	public GameObject mainCameraHolder;
	/// <summary>
	/// Carries the characterMoodController; its mood texture is reset on every new die value.
	/// </summary>
	public GameObject characterMoodsObject;

	public GameObject[] cameraDummyPositions ;
	public Transform cellDummiesHolder ;
	public Transform[] cells;
	/// <summary>
	/// Per-seat index into cellsFreeFlag of the entry cell. The entry's cell number is this plus
	/// one, a full lap ends at cell 40 plus this, and the four final cells are numbered 41 to 44
	/// plus this.
	/// </summary>
	public int[] startIndexForPlayers;
	
	/// <summary>
	/// Set by enableHelperFingerForHumans when any seat is human.
	/// </summary>
	bool havingAnyHuman;
	/// <summary>
	/// Looped while a bean walks along the track; the move stops it with audio.Stop once its wait
	/// is over.
	/// </summary>
	public AudioClip beanStepSfx ;
	
	/// <summary>
	/// Reused by inputManager for each tap or click raycast.
	/// </summary>
	RaycastHit hitInfo;
	Ray ray;
	
	/// <summary>
	/// Builds the seat configuration and resets every static, since static fields keep their values
	/// across scene loads. Order matters here: totalPlayers must be zeroed and counted before
	/// hideInactivePlayerBeans reads it.
	/// </summary>
	void Awake(){
		
		// Reads the keys PLAYER_1 to PLAYER_4. A value of 0 means human, 1 means AI, and any other
		// value leaves the seat empty. PlayerPrefs.GetInt returns 0 for a missing key, so a seat
		// with no stored value becomes human.
		for (int i=1; i<5; i++) {
			
			if (PlayerPrefs.GetInt ("PLAYER_" + i) == 0) {
				
				if (i == 1)
					player_1 = player_1_type.PLAYER;
				if (i == 2)
					player_2 = player_2_type.PLAYER;
				if (i == 3)
					player_3 = player_3_type.PLAYER;
				if (i == 4)
					player_4 = player_4_type.PLAYER;
				
			} else if (PlayerPrefs.GetInt ("PLAYER_" + i) == 1) {
				if (i == 1)
					player_1 = player_1_type.AI;
				if (i == 2)
					player_2 = player_2_type.AI;
				if (i == 3)
					player_3 = player_3_type.AI;
				if (i == 4)
					player_4 = player_4_type.AI;
				
			} else {
				
				if (i == 1)
					player_1 = player_1_type.NONE;
				if (i == 2)
					player_2 = player_2_type.NONE;
				if (i == 3)
					player_3 = player_3_type.NONE;
				if (i == 4)
					player_4 = player_4_type.NONE;
				
			}
			
		}
		
		
		
		
		/////////////////////////////////////// Basic Init
		
		Screen.sleepTimeout = -1;
		
		
		// countTotalPlayers only adds to the current value, so the static is zeroed first.
		totalPlayers = 0;
		
		countTotalPlayers ();
		
		// Starting at 1 makes the first carry 1, which announceWhosTurn maps to the lowest active
		// seat. With a single seat the carry is always 0.
		round = 1;
		
		diceNumber = 1;
		canRollDice=false;
		canEnterNewBean=false;
		beanInputEnabled=false;
		gameIsFinished=false;
		isHumanPlaying=true;
		cameraStartPointIndex =0;
		// After four non-six rolls before its first six, a seat is given a six.
		limitForFirstSix=4;
		
		finalWinner=string.Empty ;
		
		countOfFirstSixForPlayer_1=0; countOfFirstSixForPlayer_2=0; countOfFirstSixForPlayer_3=0; countOfFirstSixForPlayer_4=0;
		
		for(int i=0; i<4; i++)
			playersFirstSixFlag[i]= false;
		
		// Empties every board cell; makeCellOccupied places beans as they enter.
		for (int i=0; i<cellsFreeFlag.Length; i++) {
			cellsFreeFlag[i]=null;
		}
		
		// The end screen stays hidden until gameEndRoutine shows it again.
		endGamePlane.SetActiveRecursively(false);
		
		/////////////////////////////////////// Function Calls
		
		
		hideInactivePlayerBeans ();
		
		// Uses the inspector value of whosTurn. roundTurnManager in Start sets the real first turn
		// and checks again.
		checkCurrentPlayerIsHuman ();
		
		initCameraStartPosition ();
		
		
		enableHelperFingerForHumans ();
		
	}
	
	
	/// <summary>
	/// Shows helperFinger when at least one seat is human. Nothing here ever deactivates it.
	/// </summary>
	public void enableHelperFingerForHumans(){
		if( player_1== player_1_type.PLAYER || player_2== player_2_type.PLAYER || player_3== player_3_type.PLAYER || player_4== player_4_type.PLAYER )
			havingAnyHuman =true;
		
		if( havingAnyHuman ){
			helperFinger.SetActive(true);
			print ("----------------->>>>>>>>>>>>>>>>>> We have atleast one human player!!");
		}
		
	}
	
	/// <summary>
	/// Picks the first active seat in the order 1 to 4. If every seat is empty, the index stays 0.
	/// </summary>
	public void initCameraStartPosition(){
		if (player_1 != player_1_type.NONE)
			cameraStartPointIndex = 0;
		
		if (player_1 == player_1_type.NONE && player_2 != player_2_type.NONE)
			cameraStartPointIndex = 1;
		if (player_1 == player_1_type.NONE && player_2 == player_2_type.NONE && player_3 != player_3_type.NONE)
			cameraStartPointIndex = 2;
		if (player_1 == player_1_type.NONE && player_2 == player_2_type.NONE && player_3 == player_3_type.NONE && player_4 != player_4_type.NONE)
			cameraStartPointIndex = 3;
		
		
	}
	
	/// <summary>
	/// Deactivates the four beans of every empty seat. With all four seats active, nothing is
	/// hidden. Each bean array must have at least four entries.
	/// </summary>
	public void hideInactivePlayerBeans (){
		
		int cnt=0;
		
		if ( totalPlayers < 4 ){
			for (cnt=0; cnt<4; cnt++) {
				
				if (player_1 == player_1_type.NONE)
					player_1_beans [cnt].SetActive (false);
				
				if (player_2 == player_2_type.NONE)
					player_2_beans [cnt].SetActive (false);
				
				if (player_3 == player_3_type.NONE)
					player_3_beans [cnt].SetActive (false);
				
				if (player_4 == player_4_type.NONE)
					player_4_beans [cnt].SetActive (false);
				
			}
		}
		
		
		
		
	}
	
	
	/// <summary>
	/// Sets isHumanPlaying from whosTurn and the seat types. AI and empty seats both give false.
	/// </summary>
	public void checkCurrentPlayerIsHuman(){
		
		if (whosTurn == turns.PLAYER_1 && player_1 == player_1_type.PLAYER)
			isHumanPlaying = true;
		else if (whosTurn == turns.PLAYER_2 && player_2 == player_2_type.PLAYER)
			isHumanPlaying = true;
		else if (whosTurn == turns.PLAYER_3 && player_3 == player_3_type.PLAYER)
			isHumanPlaying = true;
		else if (whosTurn == turns.PLAYER_4 && player_4 == player_4_type.PLAYER)
			isHumanPlaying = true;
		else
			isHumanPlaying = false;
	}
	
	
	
	
	/// <summary>
	/// Runs after every Awake has finished, so the seats and totalPlayers are known before the
	/// first turn is given out and its die value is rolled.
	/// </summary>
	void Start(){
		
		roundTurnManager ();
		
	}
	
	
	
	/// <summary>
	/// Polls every frame. Bean choice is handled only while beanInputEnabled is set, and an empty
	/// seat matches neither the human nor the AI test.
	/// </summary>
	void Update(){
		
		if (beanInputEnabled) {
			
			if (
				(whosTurn == turns.PLAYER_1 && player_1 == player_1_type.PLAYER) || 
				(whosTurn == turns.PLAYER_2 && player_2 == player_2_type.PLAYER) || 
				(whosTurn == turns.PLAYER_3 && player_3 == player_3_type.PLAYER) || 
				(whosTurn == turns.PLAYER_4 && player_4 == player_4_type.PLAYER) 
				)
				inputManager ();
			
			else if (whosTurn == turns.PLAYER_1 && player_1 == player_1_type.AI || 
				(whosTurn == turns.PLAYER_2 && player_2 == player_2_type.AI) || 
				(whosTurn == turns.PLAYER_3 && player_3 == player_3_type.AI) || 
				(whosTurn == turns.PLAYER_4 && player_4 == player_4_type.AI) )
				AIInputManager ();
			
		}
		
		
		
		// Pressing T ends the game at once with seat 1 as the winner, whatever the board holds.
		if (Input.GetKeyDown(KeyCode.T)) {
			gameIsFinished=true;
			finalWinner="player_01";
			gameEndRoutine();
			
		}
		
		
	}
	
	
	
	
	
	
	/// <summary>
	/// Chooses a bean for an AI seat in a fixed order of priority: first a bean allowed to enter
	/// the board, then a movable bean on the track, then a movable bean in the final cells. Within
	/// the first group that isn't empty, it picks at random. It relies on the flags
	/// managePlayerTurn has just set for this roll. If no group qualifies, only a log line is
	/// printed.
	/// </summary>
	public void AIInputManager(){
		
		// Cleared first because Update calls this every frame while the flag is true, and the
		// movement coroutine runs over many frames.
		beanInputEnabled = false;
		
		GameObject[] playersBean = null;
		GameObject[] playersLandingCells= null;
		int playerIndex=0;
		string friendlyTag=string.Empty;
		
		
		// The tag marks this seat's beans, so a bean on a target cell with a different tag counts
		// as an enemy to capture.
		if (whosTurn == turns.PLAYER_1) {
			
			playersBean = player_1_beans;
			playersLandingCells = player_1_landingCells;
			playerIndex = 0;
			friendlyTag = "p1Bean";
			
			
			
		} else if (whosTurn == turns.PLAYER_2) {
			
			playersBean = player_2_beans;
			playersLandingCells = player_2_landingCells;
			playerIndex = 1;
			friendlyTag = "p2Bean";
			
			
		} else if (whosTurn == turns.PLAYER_3) {
			
			playersBean = player_3_beans;
			playersLandingCells = player_3_landingCells;
			playerIndex = 2;
			friendlyTag = "p3Bean";
			
			
		} else if (whosTurn == turns.PLAYER_4) {
			
			playersBean = player_4_beans;
			playersLandingCells = player_4_landingCells;
			playerIndex = 3;
			friendlyTag = "p4Bean";
			
			
		}
		
		//**** Init an array for checking if the Tapped Bean will be moved!
		
		UnityScript.Lang.Array beanForLaunch = new UnityScript.Lang.Array();
		UnityScript.Lang.Array beanForRun = new UnityScript.Lang.Array();
		UnityScript.Lang.Array beanFinalCells = new UnityScript.Lang.Array();
		UnityScript.Lang.Array beanFourOnRest = new UnityScript.Lang.Array();
		
		
		beanForLaunch.Clear ();
		beanForRun.Clear ();
		beanFinalCells.Clear ();
		beanFourOnRest.Clear();
		
		
		// Entry candidates are beans still at home that managePlayerTurn allowed in, which happens
		// only on a six.
		for (int i=0; i<4; i++) {
			
			if (playersBean [i].GetComponent<beanManager> ().isInGame == false &&
				playersBean [i].GetComponent<beanManager> ().canEnterTheGame == true) {
				
				beanForLaunch.Add (playersBean [i]);
				
			}
			
		}
		
		
		// Track candidates are beans on the main loop whose target for this roll is free or held
		// by an enemy.
		for (int i=0; i<4; i++) {
			
			
			
			
			if (playersBean [i].GetComponent<beanManager> ().isInGame == true &&
				playersBean [i].GetComponent<beanManager> ().isMovable == true &&
				playersBean [i].GetComponent<beanManager> ().isInSafeCells == false) {
				
				beanForRun.Add (playersBean [i]);
				
			}
			
		}
		
		
		
		
		// Final-cell candidates are beans in the safe cells that are not yet locked and can
		// advance by this roll.
		for (int i=0; i<4; i++) {
			
			if (playersBean [i].GetComponent<beanManager> ().isInSafeCells== true &&
				playersBean [i].GetComponent<beanManager> ().isForeverAtRest == false &&
				playersBean [i].GetComponent<beanManager> ().isMovable == true) {
				
				beanFinalCells.Add (playersBean [i]);
				
			}
			
		}
		
		
		//**** Bean Four On Rest
		
		for (int i=0; i<4; i++) {
			
			// Locked beans are only counted, to tell a finished seat apart from a seat with no
			// legal move.
			if (playersBean [i].GetComponent<beanManager> ().isForeverAtRest ) {
				
				beanFourOnRest.Add (playersBean [i]);
				
			}
		}
		
		
		
		if (beanForLaunch.length != 0) {
			
			// The int overload of Random.Range excludes its upper bound, so the index runs from 0
			// to length minus 1.
			GameObject bean = beanForLaunch [UnityEngine.Random.Range (0, beanForLaunch.length)] as GameObject;
			
			// findCamerasNewTarget is evaluated now, while whosTurn is still this seat, so it
			// yields the next active seat for the camera turn at the end of the move.
			StartCoroutine (managePlayerBeanMovement (bean, playerIndex, playersLandingCells, playersBean, findCamerasNewTarget(), friendlyTag)); 
			
		} else if (beanForRun.length != 0) {
			
			GameObject bean = beanForRun [UnityEngine.Random.Range (0, beanForRun.length)] as GameObject;
			
			StartCoroutine (managePlayerBeanMovement (bean, playerIndex, playersLandingCells, playersBean, findCamerasNewTarget(), friendlyTag)); 
			
		} else if (beanFinalCells.length != 0) {
			
			GameObject bean = beanFinalCells [UnityEngine.Random.Range (0, beanFinalCells.length)] as GameObject;
			
			StartCoroutine (managePlayerBeanMovement (bean, playerIndex, playersLandingCells, playersBean, findCamerasNewTarget(), friendlyTag)); 
			
		}
		else if (beanFourOnRest.length == 4) {
			
			//    +++++++++++++ END GAME LOGIC +++++++++++++++
			print ("game is finished At AI MOVE.");
		}
		else 
			print ("Unwanted halt :(");
		
	}
	
	
	
	
	
	/// <summary>
	/// Takes one tap or click per frame. A touch that ended, or a left mouse release, becomes a ray
	/// from Camera.main; any other frame returns at once. The hit object is matched by name against
	/// the sixteen bean names. Only beans of the seat whose turn it is start a move; beans of other
	/// seats only print a message, and hits on anything else are ignored.
	/// </summary>
	public void inputManager(){
		
		
		
		if (Input.touches.Length > 0 && Input.touches [0].phase == TouchPhase.Ended) 
			ray = Camera.main.ScreenPointToRay (Input.touches [0].position) ;
		else if (Input.GetMouseButtonUp (0))
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		else
			return ;
		
		
		// beanInputEnabled stays true here. It is cleared only inside the branch of
		// managePlayerBeanMovement that accepts the bean.
		if (Physics.Raycast (ray, out hitInfo)) {
			
			
			GameObject objectHit = hitInfo.transform.gameObject;
			
			string nameOfHit = hitInfo.transform.gameObject.name;
			
			
			switch(nameOfHit){
				
			// The second argument is the seat index 0 to 3, which matches startIndexForPlayers and
			// the camera positions.
			case "_player_1_1": 
				if(whosTurn == turns.PLAYER_1)
					StartCoroutine (managePlayerBeanMovement (objectHit, 0, player_1_landingCells, player_1_beans, findCamerasNewTarget(), "p1Bean"));
				else
					beepWrongMove();
				break;
				
			case "_player_1_2": 
				if(whosTurn == turns.PLAYER_1)
					StartCoroutine (managePlayerBeanMovement (objectHit, 0, player_1_landingCells, player_1_beans, findCamerasNewTarget(), "p1Bean"));
				else
					beepWrongMove();
				break;
				
			case "_player_1_3": 
				if(whosTurn == turns.PLAYER_1)
					StartCoroutine (managePlayerBeanMovement (objectHit, 0, player_1_landingCells, player_1_beans, findCamerasNewTarget(), "p1Bean"));
				else
					beepWrongMove();
				break;
				
			case "_player_1_4": 
				if(whosTurn == turns.PLAYER_1)
					StartCoroutine (managePlayerBeanMovement (objectHit, 0, player_1_landingCells, player_1_beans, findCamerasNewTarget(), "p1Bean"));
				else
					beepWrongMove();
				break;
				
				
				
			case "_player_2_1": 
				if(whosTurn == turns.PLAYER_2)
					StartCoroutine (managePlayerBeanMovement (objectHit, 1, player_2_landingCells, player_2_beans, findCamerasNewTarget(), "p2Bean"));
				else
					beepWrongMove();
				break;
				
			case "_player_2_2": 
				if(whosTurn == turns.PLAYER_2)
					StartCoroutine (managePlayerBeanMovement (objectHit, 1, player_2_landingCells, player_2_beans, findCamerasNewTarget(), "p2Bean"));
				else
					beepWrongMove();
				break;
				
			case "_player_2_3": 
				if(whosTurn == turns.PLAYER_2)
					StartCoroutine (managePlayerBeanMovement (objectHit, 1, player_2_landingCells, player_2_beans, findCamerasNewTarget(), "p2Bean"));
				else
					beepWrongMove();
				break;
				
			case "_player_2_4": 
				if(whosTurn == turns.PLAYER_2)
					StartCoroutine (managePlayerBeanMovement (objectHit, 1, player_2_landingCells, player_2_beans, findCamerasNewTarget(), "p2Bean"));
				else
					beepWrongMove();
				break;
				
				
				
				
				
			case "_player_3_1": 
				if(whosTurn == turns.PLAYER_3)
					StartCoroutine (managePlayerBeanMovement (objectHit, 2, player_3_landingCells, player_3_beans, findCamerasNewTarget(), "p3Bean"));
				else
					beepWrongMove();
				break;
				
			case "_player_3_2": 
				if(whosTurn == turns.PLAYER_3)
					StartCoroutine (managePlayerBeanMovement (objectHit, 2, player_3_landingCells, player_3_beans, findCamerasNewTarget(), "p3Bean"));
				else
					beepWrongMove();
				break;
				
			case "_player_3_3": 
				if(whosTurn == turns.PLAYER_3)
					StartCoroutine (managePlayerBeanMovement (objectHit, 2, player_3_landingCells, player_3_beans, findCamerasNewTarget(), "p3Bean"));
				else
					beepWrongMove();
				break;
				
			case "_player_3_4": 
				if(whosTurn == turns.PLAYER_3)
					StartCoroutine (managePlayerBeanMovement (objectHit, 2, player_3_landingCells, player_3_beans, findCamerasNewTarget(), "p3Bean"));
				else
					beepWrongMove();
				break;
				
				
				
				
			case "_player_4_1": 
				if(whosTurn == turns.PLAYER_4)
					StartCoroutine (managePlayerBeanMovement (objectHit, 3, player_4_landingCells, player_4_beans, findCamerasNewTarget(), "p4Bean"));
				else
					beepWrongMove();
				break;
				
			case "_player_4_2": 
				if(whosTurn == turns.PLAYER_4)
					StartCoroutine (managePlayerBeanMovement (objectHit, 3, player_4_landingCells, player_4_beans, findCamerasNewTarget(), "p4Bean"));
				else
					beepWrongMove();
				break;
				
			case "_player_4_3": 
				if(whosTurn == turns.PLAYER_4)
					StartCoroutine (managePlayerBeanMovement (objectHit, 3, player_4_landingCells, player_4_beans, findCamerasNewTarget(), "p4Bean"));
				else
					beepWrongMove();
				break;
				
			case "_player_4_4": 
				if(whosTurn == turns.PLAYER_4)
					StartCoroutine (managePlayerBeanMovement (objectHit, 3, player_4_landingCells, player_4_beans, findCamerasNewTarget(), "p4Bean"));
				else
					beepWrongMove();
				break;
				
				
			}
			
			
			
			
		}
		
	}
	
	
	
	/// <summary>
	/// Carries out the move of one chosen bean for diceNumber. The branches cover entry onto a free
	/// entry cell, entry onto an enemy's entry cell with capture, refusing a stuck bean, moving
	/// along the track (with a capture or into the final cells), and moving inside the final cells.
	/// After a move, a six gives the same seat a new value without advancing round; any other value
	/// turns the camera to _cameraIndex, increments round and calls roundTurnManager.
	/// </summary>
	public IEnumerator managePlayerBeanMovement(
		GameObject _objectHit, 
		int _playerIndex, 
		GameObject[] _playerLandingCells, 
		GameObject[] _playerBeans,
		int _cameraIndex,
		string _friendlyTag) {
		
		//+++++++++++++++++++++++
		//BEAN ENTER THE GAME
		//+++++++++++++++++++++++
		
		
		if (_objectHit.GetComponent<beanManager> ().isMovable == false &&
			_objectHit.GetComponent<beanManager> ().canEnterTheGame == true &&
			cellsFreeFlag[ startIndexForPlayers[_playerIndex] ] == null  ) {
			
			// Entry onto a free entry cell. Input stays closed for the whole animation.
			beanInputEnabled = false;
			
			print ("Selected Bean by AI or Player: "+_objectHit);
			
			
			// moveBeanToStartPoint runs on its own, and the fixed 1.3 s wait holds back the state
			// update below until the animation has had its time.
			StartCoroutine( AnimationClass.moveBeanToStartPoint (_objectHit, cells, startIndexForPlayers, _playerIndex, 1 ));
			
			yield return new WaitForSeconds(1.3f);
			
			// Cell numbers start at 1 while cellsFreeFlag starts at 0. With a start index of 10,
			// the bean stands on cell 11 and makeCellOccupied marks index 10.
			_objectHit.GetComponent<beanManager> ().standingCell = 1 + startIndexForPlayers[_playerIndex];
			
			_objectHit.GetComponent<beanManager> ().isInGame = true;
			_objectHit.GetComponent<beanManager> ().isMovable = true;
			_objectHit.GetComponent<beanManager> ().canEnterTheGame = false;
			
			makeCellOccupied (_objectHit, true);
			
			// Entering needs a six, so the seat gets a fresh die value straight away instead of
			// passing the turn. The slider flag is reset only for a human seat.
			getDiceNumber (whosTurn);
			
			canRollDice = true;
			
			checkCurrentPlayerIsHuman ();
			
			if (isHumanPlaying)
				diceSliderController.justOneRollPerTurnFlag =false;
			
			print ("standingCell: " + _objectHit.GetComponent<beanManager> ().standingCell);
			
			
		} 

		// [5] bean enter the cell!
		
		else if (_objectHit.GetComponent<beanManager> ().isMovable == false &&
			_objectHit.GetComponent<beanManager> ().canEnterTheGame == true &&
			cellsFreeFlag[ startIndexForPlayers[_playerIndex] ] != null && cellsFreeFlag[ startIndexForPlayers[_playerIndex] ].tag != _friendlyTag ) {
			
			// Entry onto an entry cell held by an enemy bean. The entering bean moves first, then
			// the occupant is sent home.
			beanInputEnabled = false;
			
			print ("Tapped on " + _objectHit.name );
			
			StartCoroutine( AnimationClass.moveBeanToStartPoint (_objectHit, cells, startIndexForPlayers, _playerIndex, 1 ));
			
			yield return new WaitForSeconds(1.3f);
			
			//shoot enemy's bean out anyway!
				
				//get bean to player's starting cell!
				StartCoroutine (shootEnemyBeanOut (cellsFreeFlag[ startIndexForPlayers[_playerIndex] ], 1, 0.2f));
				
				// Waits out the 0.2 s delay inside shootEnemyBeanOut so the captured bean is reset
				// before this bean claims the cell. makeCellOccupied below then overwrites the
				// slot that still names the captured bean.
				yield return new WaitForSeconds(1f);
			
			
			
			_objectHit.GetComponent<beanManager> ().standingCell = 1 + startIndexForPlayers[_playerIndex];
			
			_objectHit.GetComponent<beanManager> ().isInGame = true;
			_objectHit.GetComponent<beanManager> ().isMovable = true;
			_objectHit.GetComponent<beanManager> ().canEnterTheGame = false;
			
			makeCellOccupied (_objectHit, true);
			
			getDiceNumber (whosTurn);
			
			canRollDice = true;
			
			checkCurrentPlayerIsHuman ();
			
			if (isHumanPlaying)
				diceSliderController.justOneRollPerTurnFlag =false;
			
			
		}
		
		//+++++++++++++++++++++++
		// [5.1] bean in the way can't move with this dice
		
		else if (_objectHit.GetComponent<beanManager> ().isMovable == false &&
			_objectHit.GetComponent<beanManager> ().isInSafeCells == false &&
			_objectHit.GetComponent<beanManager> ().isInGame == true ) {
			
			// Reached when this roll left the tapped bean unmovable on the track, because its
			// target holds a friend or lies past the final cells. Its own slot is written back,
			// and input reopens so another bean can be chosen.
			print ("Dice is too large for this bean. choose another one!");
			
			cellsFreeFlag [_objectHit.GetComponent<beanManager> ().standingCell - 1] = _objectHit;
			
			beanInputEnabled = true;
			
			yield break;
		}
		
		//+++++++++++++++++++++++
		// [6] bean move in the way (non-safe cell)!
		
		else if (_objectHit.GetComponent<beanManager> ().isMovable == true &&
			_objectHit.GetComponent<beanManager> ().isInSafeCells == false ) {
			
			// Track move: the bean is movable and not yet in its final cells.
			beanInputEnabled = false;
			
			print ("Tapped on " + _objectHit.name);
			
			//reset the last marked cell to none!
			makeCellOccupied (_objectHit, false);
			
			// The old cell was cleared just above, before the target is worked out, so any refused
			// move further down must write the bean back.
			int newTargetCell = _objectHit.GetComponent<beanManager> ().standingCell + diceNumber;
			
			// [6.1] Target Cell is <= 40
			
			if (newTargetCell <= 40+startIndexForPlayers[_playerIndex]) {
				
				// A six plays as a fast move with smoke: speed 10 and a wait sized for one step.
				// Other values move at 2.5 with 0.25 s per step. A 4 waits 0.5 + 0.25 × 4 = 1.5 s,
				// and a 6 waits 0.75 s.
				int localDiceNumber=diceNumber; float localBeanSpeed;
				
				if(diceNumber==6) {
					StartCoroutine(_objectHit.GetComponent<beanManager>().makeSmokeFX(true));
					localDiceNumber =1;  localBeanSpeed=10;
				}
				else {
					localDiceNumber = diceNumber; localBeanSpeed =2.5f;
				}
				
				
				StartCoroutine (AnimationClass.moveBeanToNewCell(_objectHit.GetComponent<beanManager> ().standingCell ,
				                                                 newTargetCell , 
				                                                 _playerIndex , 
				                                                 _objectHit , 
				                                                 cells , localBeanSpeed)) ; 
				
				// The step sound loops during the walk.
				playSfx (beanStepSfx, true);
				
				yield return new WaitForSeconds (0.5f+(0.25f*localDiceNumber));
				
				
				audio.Stop();
				
				// Updated after the wait, so the capture test and makeCellOccupied below use the
				// new cell.
				_objectHit.GetComponent<beanManager> ().standingCell = newTargetCell;
				
				//shoot enemy's bean out
				if (cellsFreeFlag [newTargetCell - 1] != null && cellsFreeFlag [newTargetCell - 1].tag != _friendlyTag) {
					
					//get bean to player's starting cell!
					
					StartCoroutine (shootEnemyBeanOut (cellsFreeFlag [newTargetCell - 1], 0, 3f ));
					
					// Capture uses effect 0 and a 3 s delay, and the 4 s wait lets
					// shootEnemyBeanOut finish resetting the enemy before this bean takes the
					// slot. No friendly bean can be here, because managePlayerTurn marks a bean
					// unmovable when its target holds a friend.
					yield return new WaitForSeconds(4f);
					
					print ("shooting enemy bean " + cellsFreeFlag [newTargetCell - 1].name + " out by " + _objectHit);
					
				}
				
				
				//set the new cell as the new occupied cell!
				makeCellOccupied (_objectHit, true);
				
			}
			
			// [6.2] Target Cell is >= 41
			
			else if (newTargetCell >= 40+startIndexForPlayers[_playerIndex]+1 && 
			         newTargetCell <= 40+startIndexForPlayers[_playerIndex]+4) {
				
				// The target is one of the four final cells. safeCellStanding = newTargetCell - 40
				// - 1 - start gives slot 0 to 3; with start 10, a bean on 48 rolling 4 reaches 52
				// and takes slot 1. The track slot cleared above stays empty, because the bean has
				// left the loop.
				StartCoroutine (AnimationClass.moveBeanToNewFinalCell(_objectHit.GetComponent<beanManager> ().standingCell ,
				                                                      newTargetCell , 
				                                                      _playerIndex ,  startIndexForPlayers[_playerIndex] ,
				                                                      _objectHit , 
				                                                      cells , _playerLandingCells , 2.5f)) ; 
				
				_objectHit.GetComponent<beanManager> ().isInSafeCells = true;
				_objectHit.GetComponent<beanManager> ().safeCellStanding = newTargetCell-40-1-startIndexForPlayers[_playerIndex] ;
				
				makeFinalCellOccupied (_objectHit, true);
				// The slot is filled first so that setForeverAtRest and checkForeverAtRest see
				// this bean.
				setForeverAtRest (_objectHit);
				
				checkForeverAtRest (_objectHit);
				
			}
			
			// [6.2.1] Target is Cell is >= 45 // too much
			
			else if (newTargetCell >= 40+startIndexForPlayers[_playerIndex]+5) {
				
				// Overshoot past the last final cell. The cleared track slot is restored before
				// input reopens.
				print ("Dice is too large for this bean. choose another one!");
				
				cellsFreeFlag [_objectHit.GetComponent<beanManager> ().standingCell - 1] = _objectHit;
				
				beanInputEnabled = true;
				
				yield break;
			}
			
			
			// [6.3] Check if the game is finished
			
			if (gameIsFinished) {
				
				// gameEndRoutine shows the winner, and yield break skips the turn handoff and the
				// canEnterTheGame reset below.
				gameEndRoutine ();
				
				yield break;
				
			}
			
			
			// [6.4] Check if player has rolled the dice 6, grant another roll to player
			
			if (diceNumber == 6) {
				
				// A six keeps the turn: round is left unchanged and roundTurnManager is not
				// called, so the same seat gets a new value.
				yield return new WaitForSeconds (0.7f);
				getDiceNumber (whosTurn);
				
				canRollDice = true;
				
				checkCurrentPlayerIsHuman ();
				
				if (isHumanPlaying)
					diceSliderController.justOneRollPerTurnFlag =false;
				
			}
			
			
			// [7] Dice is not 6? PASS THE TURN TO NEXT PLAYER!
			
			else {
				
				yield return new WaitForSeconds (0.5f);
				
				// _cameraIndex was computed when this move started, from the seat that is now
				// finishing.
				StartCoroutine (mainCameraHolder.GetComponent<cameraManager> ().turnCameraWithAnimation (cameraManager.directionIndex, _cameraIndex));
				
				yield return new WaitForSeconds (0.5f);
				
				// Advancing round before roundTurnManager moves the carry on by one, which selects
				// the next active seat.
				round++;
				roundTurnManager ();
				
			}

			}
		
		
			// [7.1] bean move in the way (safe cell)
		
			else if (_objectHit.GetComponent<beanManager> ().isMovable == true &&
			_objectHit.GetComponent<beanManager> ().isInSafeCells == true ) {
			
			// Move inside the final cells. managePlayerTurn marks such a bean movable only when
			// the new slot is at most 3 and empty.
			beanInputEnabled = false;
			
			print ("Tapped on " + _objectHit.name);
			
			int newFinalCell = _objectHit.GetComponent<beanManager> ().safeCellStanding + diceNumber;
			
			StartCoroutine (AnimationClass.moveBeanInFinalCell(
				 _objectHit.GetComponent<beanManager> ().safeCellStanding ,  
				newFinalCell ,  
				_playerIndex , 
				_objectHit , 
				_playerLandingCells , 2.5f)); 
			
			
			yield return new WaitForSeconds (1.3f);
			
			
			// The old slot must be cleared while safeCellStanding still names it, then the field
			// updated, then the new slot set, because makeFinalCellOccupied reads the slot from
			// the bean.
			makeFinalCellOccupied (_objectHit, false);
			
			_objectHit.GetComponent<beanManager> ().safeCellStanding = newFinalCell;
			
			makeFinalCellOccupied (_objectHit, true);
			setForeverAtRest (_objectHit);
			
			checkForeverAtRest (_objectHit);
			
			
			// [7.2] Check if the game is finished 
			
			if (gameIsFinished) {
				
				gameEndRoutine ();
				
				yield break;
				
			}

			
			// [7.3] Check if player has rolled the dice 6, grant another roll to player
			
			if (diceNumber == 6) {
				
				// Same extra roll as on the track, but without the 0.7 s pause.
				getDiceNumber (whosTurn);
				
				canRollDice = true;
				
				checkCurrentPlayerIsHuman ();
				
				if (isHumanPlaying)
					diceSliderController.justOneRollPerTurnFlag =false;
				
			}
			
			// [7.4] Dice is not 6? PASS THE TURN TO NEXT PLAYER!
			
			else {
				
				yield return new WaitForSeconds (0.5f);
				
				StartCoroutine (mainCameraHolder.GetComponent<cameraManager> ().turnCameraWithAnimation (cameraManager.directionIndex, _cameraIndex));
				
				yield return new WaitForSeconds (0.5f);
				
				round++;
				roundTurnManager ();
				
			}
			
			}
		
		
		
		
		
		
		//+++++++++++++++++++++++
		// [4.2] Enable Input (just for ONE player)
		
		for (int i = 0; i<4; i++) {
			
			// Runs after every branch that does not yield break, including a tap that matched no
			// branch. Every other bean of this seat, compared by name, loses canEnterTheGame.
			if (_playerBeans [i].name != _objectHit.name)
				_playerBeans [i].GetComponent<beanManager> ().canEnterTheGame = false;
			
		}


	}
	
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Shows the end screen and places the winner's figure from endGameChars at endGameDummyPos,
	/// rotated 180° about z and given a fixed name. Any finalWinner value other than the four keys
	/// shows only the plane.
	/// </summary>
	public void gameEndRoutine (){
		
		print ("Announcing winner!!! - the winner is: " + finalWinner);
		
		GameObject plyr = null ;
		
		endGamePlane.SetActiveRecursively(true);
		
		switch (finalWinner) {
		
		case "player_01":
			plyr = (GameObject) Instantiate (endGameChars [0], endGameDummyPos.transform.position, Quaternion.Euler (0,0,180));
			plyr.name = "_____RalraLio_____";
			break;
			
		case "player_02":
			plyr = (GameObject) Instantiate (endGameChars [1], endGameDummyPos.transform.position, Quaternion.Euler (0,0,180));
			plyr.name = "_____RalraLio_____";
			break;
			
		case "player_03":
			plyr = (GameObject) Instantiate (endGameChars [2], endGameDummyPos.transform.position, Quaternion.Euler (0,0,180));
			plyr.name = "_____RalraLio_____";
			break;
			
		case "player_04":
			plyr = (GameObject) Instantiate (endGameChars [3], endGameDummyPos.transform.position, Quaternion.Euler (0,0,180));
			plyr.name = "_____RalraLio_____";
			break;
			
		}
		
		
		
		
	}
	
	
	
	
	/// <summary>
	/// Declares the seat in whosTurn the winner when all four of its final slots hold a bean; a
	/// single empty slot sets availableFlag and play goes on. The seat is taken from whosTurn, so
	/// this must run while the moving seat still has the turn.
	/// </summary>
	public void checkForeverAtRest (GameObject _bean) {
		
		
		bool availableFlag = false;
		int cnt=0;
		
		
		switch (whosTurn) {
			
		case turns.PLAYER_1:
			
			for (cnt=0; cnt<4; cnt++) {
				
				if(player_1_finalCellPlace[cnt]==null)
					availableFlag=true;
				
			}
			
			if(availableFlag)
				print ("Player 1 still has a free final cell");
			else{
				print("Player 1 has filled all his final cells. the game can end now!");
				
				gameIsFinished = true;
				finalWinner = "player_01";
				
			}
			
			
			
			break;
			
		case turns.PLAYER_2: 
			
			for (cnt=0; cnt<4; cnt++) {
				
				if(player_2_finalCellPlace[cnt]==null)
					availableFlag=true;
				
			}
			
			if(availableFlag)
				print ("Player 2 still has a free final cell");
			else{
				print("Player 2 has filled all his final cells. the game can end now!");
				
				gameIsFinished = true;
				finalWinner = "player_02";
				
				
			}
			
			
			
			break;
			
		case turns.PLAYER_3: 
			
			for (cnt=0; cnt<4; cnt++) {
				
				if(player_3_finalCellPlace[cnt]==null)
					availableFlag=true;
				
			}
			
			if(availableFlag)
				print ("Player 3 still has a free final cell");
			else{
				print("Player 3 has filled all his final cells. the game can end now!");
				
				gameIsFinished = true;
				finalWinner = "player_03";
				
			}
			
			break;
			
		case turns.PLAYER_4: 
			
			for (cnt=0; cnt<4; cnt++) {
				
				if(player_4_finalCellPlace[cnt]==null)
					availableFlag=true;
				
			}
			
			if(availableFlag)
				print ("Player 4 still has a free final cell");
			else{
				print("Player 4 has filled all his final cells. the game can end now!");
				
				gameIsFinished = true;
				finalWinner = "player_04";
				
			}
			
			break;
			
		}
		
		
	}
	
	
	
	/// <summary>
	/// Locks a bean in the final cells once no slot ahead of it is free. Slot 3 always locks, and a
	/// lower slot locks only when every slot above it is filled, so a bean landing in slot 1 locks
	/// only if slots 2 and 3 are taken. A locked bean gets isMovable false, and AIInputManager
	/// counts locked beans to detect a finished seat.
	/// </summary>
	public void setForeverAtRest (GameObject _bean) {
		
		//default
		
		if (_bean.GetComponent<beanManager> ().safeCellStanding == 3) {
			
			_bean.GetComponent<beanManager> ().isForeverAtRest = true;
			_bean.GetComponent<beanManager> ().isMovable = false;
			
		}
		
		switch (whosTurn) {
			
		case turns.PLAYER_1:
			
			if (_bean.GetComponent<beanManager> ().safeCellStanding == 2 && player_1_finalCellPlace [3] != null) {
				
				_bean.GetComponent<beanManager> ().isForeverAtRest = true;
				_bean.GetComponent<beanManager> ().isMovable = false;
				
			}
			
			else if (_bean.GetComponent<beanManager> ().safeCellStanding == 1 && 
			         player_1_finalCellPlace [3] != null &&
			         player_1_finalCellPlace [2] != null ) {
				
				_bean.GetComponent<beanManager> ().isForeverAtRest = true;
				_bean.GetComponent<beanManager> ().isMovable = false;
				
			}
			
			else if (_bean.GetComponent<beanManager> ().safeCellStanding == 0 && 
			         player_1_finalCellPlace [3] != null && 
			         player_1_finalCellPlace [2] != null && 
			         player_1_finalCellPlace [1] != null ) {
				
				_bean.GetComponent<beanManager> ().isForeverAtRest = true;
				_bean.GetComponent<beanManager> ().isMovable = false;
				
			}
			
			
			break;
			
			
		case turns.PLAYER_2: 
			
			if (_bean.GetComponent<beanManager> ().safeCellStanding == 2 && 
			    player_2_finalCellPlace [3] != null ) {
				
				_bean.GetComponent<beanManager> ().isForeverAtRest = true;
				_bean.GetComponent<beanManager> ().isMovable = false;
				
			}
			
			else if (_bean.GetComponent<beanManager> ().safeCellStanding == 1 && 
			         player_2_finalCellPlace [3] != null && player_2_finalCellPlace [2] != null ) {
				
				_bean.GetComponent<beanManager> ().isForeverAtRest = true;
				_bean.GetComponent<beanManager> ().isMovable = false;
				
			}
			
			else if (_bean.GetComponent<beanManager> ().safeCellStanding == 0 && 
			         player_2_finalCellPlace [3] != null && player_2_finalCellPlace [2] != null && player_2_finalCellPlace [1] != null ) {
				
				_bean.GetComponent<beanManager> ().isForeverAtRest = true;
				_bean.GetComponent<beanManager> ().isMovable = false;
				
			}
			
			break;
			
		case turns.PLAYER_3: 
			
			if (_bean.GetComponent<beanManager> ().safeCellStanding == 2 && 
			    player_3_finalCellPlace [3] != null ) {
				
				_bean.GetComponent<beanManager> ().isForeverAtRest = true;
				_bean.GetComponent<beanManager> ().isMovable = false;
				
			}
			
			else if (_bean.GetComponent<beanManager> ().safeCellStanding == 1 && 
			         player_3_finalCellPlace [3] != null && player_3_finalCellPlace [2] != null ) {
				
				_bean.GetComponent<beanManager> ().isForeverAtRest = true;
				_bean.GetComponent<beanManager> ().isMovable = false;
				
			}
			
			else if (_bean.GetComponent<beanManager> ().safeCellStanding == 0 && 
			         player_3_finalCellPlace [3] != null && player_3_finalCellPlace [2] != null && player_3_finalCellPlace [1] != null ) {
				
				_bean.GetComponent<beanManager> ().isForeverAtRest = true;
				_bean.GetComponent<beanManager> ().isMovable = false;
				
			}
			
			break;
			
		case turns.PLAYER_4: 
			
			if (_bean.GetComponent<beanManager> ().safeCellStanding == 2 && player_4_finalCellPlace [3] != null ) {
				
				_bean.GetComponent<beanManager> ().isForeverAtRest = true;
				_bean.GetComponent<beanManager> ().isMovable = false;
				
			}
			
			else if (_bean.GetComponent<beanManager> ().safeCellStanding == 1 && 
			         player_4_finalCellPlace [3] != null && player_4_finalCellPlace [2] != null ) {
				
				_bean.GetComponent<beanManager> ().isForeverAtRest = true;
				_bean.GetComponent<beanManager> ().isMovable = false;
				
			}
			
			else if (_bean.GetComponent<beanManager> ().safeCellStanding == 0 && 
			         player_4_finalCellPlace [3] != null && player_4_finalCellPlace [2] != null && player_4_finalCellPlace [1] != null ) {
				
				_bean.GetComponent<beanManager> ().isForeverAtRest = true;
				_bean.GetComponent<beanManager> ().isMovable = false;
				
			}
			
			break;
			
		}
		
	}
	
	
	
	/// <summary>
	/// Writes the bean, or null when _setFlag is false, into the current seat's finalCellPlace at
	/// the bean's safeCellStanding, which must already be 0 to 3.
	/// </summary>
	public void makeFinalCellOccupied (GameObject _bean,  bool _setFlag) {
		
		int localStandingCell;
		localStandingCell = _bean.GetComponent<beanManager> ().safeCellStanding;
		GameObject setFinalCell=null;
		
		if (_setFlag)
			setFinalCell = _bean;
		else
			setFinalCell = null;
		
		switch (whosTurn) {
			
		case turns.PLAYER_1:
			
			player_1_finalCellPlace [localStandingCell ] = setFinalCell;
			
			break;
			
		case turns.PLAYER_2: 
			
			player_2_finalCellPlace [localStandingCell ] = setFinalCell; 
			
			break;
			
		case turns.PLAYER_3: 
			
			player_3_finalCellPlace [localStandingCell ] = setFinalCell; 
			
			break;
			
		case turns.PLAYER_4:
			
			player_4_finalCellPlace [localStandingCell ] = setFinalCell; 
			
			break;
			
		}
		
		
	}
	
	
	
	/// <summary>
	/// Writes the bean, or null, into cellsFreeFlag at standingCell - 1, and for each seat's listed
	/// ranges also into the alias slot 40 away. A seat 1 bean on cell 5 fills index 4 and index 44,
	/// and a seat 4 bean numbered 45 fills index 44 and index 4, so both numberings see it. The
	/// seat is read from whosTurn, and standingCell must be at least 1.
	/// </summary>
	public void makeCellOccupied (GameObject _bean,  bool _setFlag) {
		
		int localStandingCell;
		localStandingCell = _bean.GetComponent<beanManager> ().standingCell-1;
		GameObject setCellFlag=null;
		
		if (_setFlag)
			setCellFlag = _bean;
		else
			setCellFlag = null;
		
		switch (whosTurn) {
			
		case turns.PLAYER_1: 
			
			cellsFreeFlag [localStandingCell ] = setCellFlag; 
			if(_bean.GetComponent<beanManager>().standingCell >= 1 && _bean.GetComponent<beanManager>().standingCell <= 30)
				cellsFreeFlag [localStandingCell + 40 ] = setCellFlag;
			
			break;
			
		case turns.PLAYER_2: 
			
			cellsFreeFlag [localStandingCell ] = setCellFlag; 
			if(_bean.GetComponent<beanManager>().standingCell >= 10 && _bean.GetComponent<beanManager>().standingCell <= 30)
				cellsFreeFlag [localStandingCell + 40 ] = setCellFlag;
			else if(_bean.GetComponent<beanManager>().standingCell >= 41 && _bean.GetComponent<beanManager>().standingCell <= 50)
				cellsFreeFlag [localStandingCell - 40] = setCellFlag;
			
			break;
			
		case turns.PLAYER_3: 
			
			cellsFreeFlag [localStandingCell ] = setCellFlag; 
			if(_bean.GetComponent<beanManager>().standingCell >= 20 && _bean.GetComponent<beanManager>().standingCell <= 30)
				cellsFreeFlag [localStandingCell + 40 ] = setCellFlag;
			else if(_bean.GetComponent<beanManager>().standingCell >= 41 && _bean.GetComponent<beanManager>().standingCell <= 60)
				cellsFreeFlag [localStandingCell - 40] = setCellFlag;
			
			break;
			
		case turns.PLAYER_4: 
			
			cellsFreeFlag [localStandingCell ] = setCellFlag; 
			if(_bean.GetComponent<beanManager>().standingCell >= 41 && _bean.GetComponent<beanManager>().standingCell <= 70)
				cellsFreeFlag [localStandingCell - 40] = setCellFlag;
			
			break;
			
		}
		
	}
	
	
	
	/// <summary>
	/// Adds one for each seat set to PLAYER or AI, adding to the current value that Awake has
	/// zeroed.
	/// </summary>
	public void countTotalPlayers () {
		
		if (player_1 == player_1_type.PLAYER || player_1 == player_1_type.AI)
			totalPlayers++;
		if (player_2 == player_2_type.PLAYER || player_2 == player_2_type.AI)
			totalPlayers++;
		if (player_3 == player_3_type.PLAYER || player_3 == player_3_type.AI)
			totalPlayers++;
		if (player_4 == player_4_type.PLAYER || player_4 == player_4_type.AI)
			totalPlayers++;
		
		print ("totalPlayers: " + totalPlayers);
		
	}	
	
	
	
	/// <summary>
	/// Hands the turn to the next seat. carry = round % totalPlayers gives a position in the order
	/// of active seats, announceWhosTurn turns that into a seat, and the new seat receives its die
	/// value and canRollDice. With four seats, rounds 1 to 4 give carries 1, 2, 3, 0 and seats 1,
	/// 2, 3, 4. totalPlayers must be at least 1 for the modulo.
	/// </summary>
	public void roundTurnManager () {
		
		
		print ("************************************************************************");
		
		print ("*********************** NEXT ROUND *************************************");
		
		print ("************************************************************************");
		
		int carry;
		
		carry = round % totalPlayers;
		
		print ("|||||||||||||----------------->>> carry: "+carry);
		
		
		//   +++++++++++++ CARRY +++++++++++++++
		
		switch (totalPlayers) {
			
			
			//   +++++++++++++ ONE +++++++++++++++
			
		case 1:
			
			// Only carry 0 appears here, since any round % 1 is 0.
			switch (carry) {
				
			case 0:
				
				print ("Odd round. single player game!");
				
				whosTurn = announceWhosTurn (1, 0);
				
				checkCurrentPlayerIsHuman ();
				
				getDiceNumber (whosTurn);
				
				canRollDice = true;
				
				break;
				
			}
			
			break;
			
			
			
			//   +++++++++++++ TWO +++++++++++++++
			
		case 2:
			
			switch (carry) {
				
			case 1:
				
				
				whosTurn = announceWhosTurn (2, 1);
				
				checkCurrentPlayerIsHuman ();
				
				getDiceNumber (whosTurn);
				
				canRollDice = true;
				
				
				break;
				
			case 0:
				
				
				whosTurn = announceWhosTurn (2, 0);
				
				checkCurrentPlayerIsHuman ();
				
				getDiceNumber (whosTurn);
				
				canRollDice = true;
				
				
				break;
				
			}
			
			break;
			
			
			
			//   +++++++++++++ THREE +++++++++++++++
			
		case 3:
			
			switch (carry) {
				
			case 1:
				
				whosTurn = announceWhosTurn (3, 1);
				
				checkCurrentPlayerIsHuman ();
				
				getDiceNumber (whosTurn);
				
				canRollDice = true;
				
				break;
				
			case 2:
				
				whosTurn = announceWhosTurn (3, 2);
				
				checkCurrentPlayerIsHuman ();
				
				getDiceNumber (whosTurn);
				
				canRollDice = true;
				
				break;
				
			case 0:
				
				
				if(player_3 != player_3_type.NONE ) {
					print("Player 3's turn...");
					
					whosTurn = announceWhosTurn (3, 0);
					
					checkCurrentPlayerIsHuman ();
					
					getDiceNumber (whosTurn);
					
					canRollDice = true;
				}
				
				else {
					
					whosTurn = announceWhosTurn (3, 0);
					
					checkCurrentPlayerIsHuman ();
					
					getDiceNumber (whosTurn);
					
					canRollDice = true;
					
				}
				
				
				
				break;
				
			}
			
			break;
			
			
			
			//   +++++++++++++ FOUR +++++++++++++++
			
		case 4:
			
			switch (carry) {
				
			case 1:
				
				
				whosTurn = announceWhosTurn (4, 1);
				
				checkCurrentPlayerIsHuman ();
				
				getDiceNumber (whosTurn);
				
				canRollDice = true;
				
				
				
				break;
				
			case 2:
				
				
				whosTurn = announceWhosTurn (4, 2);
				
				checkCurrentPlayerIsHuman ();
				
				getDiceNumber (whosTurn);
				
				canRollDice = true;
				
			
				
				
				break;
				
			case 3:
				
				
				whosTurn = announceWhosTurn (4, 3);
				
				checkCurrentPlayerIsHuman ();
				
				getDiceNumber (whosTurn);
				
				canRollDice = true;
				
				break;
				
			case 0:
				
				whosTurn = announceWhosTurn (4, 0);
				
				checkCurrentPlayerIsHuman ();
				
				getDiceNumber (whosTurn);
				
				canRollDice = true;
				
				break;
				
			}
			
			break;
			
		}
		
		// Each case has set whosTurn and checked it, so this is the seat that rolls next.
		checkCurrentPlayerIsHuman ();
		
		if (isHumanPlaying)
			diceSliderController.justOneRollPerTurnFlag =false;
		
	}
	
	
	
	
	
	
	
	/// <summary>
	/// Maps a carry to a seat by listing every combination of active seats for the given count;
	/// when exactly that many seats are active, exactly one combination matches. Carry 1 gives the
	/// lowest active seat, 2 the next, and 0 the highest, so turns go up by seat number and wrap
	/// around. With seats 2 and 4 active, carry 1 gives PLAYER_2 and carry 0 gives PLAYER_4. If
	/// nothing matches, the default turns value is returned.
	/// </summary>
	public turns announceWhosTurn (int _totalPlayers, int _roundCarry) {
		
		turns localTurns = default(turns);
		
		//   +++++++++++++ For all players +++++++++++++++
		
		switch (_totalPlayers) {
			
			
			
		// Later tests overwrite earlier ones, so the highest active seat is chosen.
		case 1:
			
			if(player_1 != player_1_type.NONE)
				localTurns = turns.PLAYER_1;
			
			if(player_2 != player_2_type.NONE)
				localTurns = turns.PLAYER_2;
			
			if(player_3 != player_3_type.NONE)
				localTurns = turns.PLAYER_3;
			
			if(player_4 != player_4_type.NONE)
				localTurns = turns.PLAYER_4;
			
			
			break;
			
			
		case 2:
			
			switch (_roundCarry) {
				
			case 0:
				
				//  2​ ​versus​ ​1​ ​p0​ ​vs​ ​p1
				if (player_1 != player_1_type.NONE && player_2 != player_2_type.NONE)
					localTurns = turns.PLAYER_2;
				
				//  2​ ​versus​ ​2​ ​p0​ ​vs​ ​p2
				if (player_1 != player_1_type.NONE && player_3 != player_3_type.NONE)
					localTurns = turns.PLAYER_3;
				
				//  2​ ​versus​ ​3​ ​p0​ ​vs​ ​p3
				if (player_1 != player_1_type.NONE && player_4 != player_4_type.NONE)
					localTurns = turns.PLAYER_4;
				
				//  2​ ​versus​ ​4​ ​p1​ ​vs​ ​p2
				if (player_2 != player_2_type.NONE && player_3 != player_3_type.NONE)
					localTurns = turns.PLAYER_3;
				
				//  2​ ​versus​ ​5​ ​p1​ ​vs​ ​p3
				if (player_2 != player_2_type.NONE && player_4 != player_4_type.NONE)
					localTurns = turns.PLAYER_4;
				
				//  2​ ​VERSUS​ ​6​ ​p2​ ​vs​ ​p3
				if (player_3 != player_3_type.NONE && player_4 != player_4_type.NONE)
					localTurns = turns.PLAYER_4;
				
				
				
				
				break;
				
				
			case 1:
				
				//  2​ ​versus​ ​1​ ​p0​ ​vs​ ​p1
				if (player_1 != player_1_type.NONE && player_2 != player_2_type.NONE)
					localTurns = turns.PLAYER_1;
				
				//  2​ ​versus​ ​2​ ​p0​ ​vs​ ​p2
				if (player_1 != player_1_type.NONE && player_3 != player_3_type.NONE)
					localTurns = turns.PLAYER_1;
				
				//  2​ ​versus​ ​3​ ​p0​ ​vs​ ​p3
				if (player_1 != player_1_type.NONE && player_4 != player_4_type.NONE)
					localTurns = turns.PLAYER_1;
				
				//  2​ ​versus​ ​4​ ​p1​ ​vs​ ​p2
				if (player_2 != player_2_type.NONE && player_3 != player_3_type.NONE)
					localTurns = turns.PLAYER_2;
				
				//  2​ ​versus​ ​5​ ​p1​ ​vs​ ​p3
				if (player_2 != player_2_type.NONE && player_4 != player_4_type.NONE)
					localTurns = turns.PLAYER_2;
				
				//  2​ ​VERSUS​ ​6​ ​p2​ ​vs​ ​p3
				if (player_3 != player_3_type.NONE && player_4 != player_4_type.NONE)
					localTurns = turns.PLAYER_3;
				
				break;
				
				
			}
			
			break;
			
			
			
		case 3:
			
			switch (_roundCarry) {
				
			case 0:
				
				//   3​ versus​ ​1​ ​p0​ ​vs​ ​p1​ ​vs​ ​p2
				
				if (player_1 != player_1_type.NONE && player_2 != player_2_type.NONE && player_3 != player_3_type.NONE)
					localTurns = turns.PLAYER_3;
				
				//   3​ versus​ ​2​ ​p0​ ​vs​ ​p1​ ​vs​ ​p3
				if (player_1 != player_1_type.NONE && player_2 != player_2_type.NONE && player_4 != player_4_type.NONE)
					localTurns = turns.PLAYER_4;
				
				//   3​ versus​ ​3​ ​p1​ ​vs​ ​p2​ ​vs​ ​p3
				if (player_2 != player_2_type.NONE && player_3 != player_3_type.NONE && player_4 != player_4_type.NONE)
					localTurns = turns.PLAYER_4;
				
				//   3​ versus​ ​4​ ​p0​ ​vs​ ​p2​ ​vs​ ​p3
				if (player_1 != player_1_type.NONE && player_3 != player_3_type.NONE && player_4 != player_4_type.NONE)
					localTurns = turns.PLAYER_4;
				
				break;
				
			case 1:
				
				//   3​ versus​ ​1​ ​p0​ ​vs​ ​p1​ ​vs​ ​p2
				
				if (player_1 != player_1_type.NONE && player_2 != player_2_type.NONE && player_3 != player_3_type.NONE)
					localTurns = turns.PLAYER_1;
				
				//   3​ versus​ ​2​ ​p0​ ​vs​ ​p1​ ​vs​ ​p3
				if (player_1 != player_1_type.NONE && player_2 != player_2_type.NONE && player_4 != player_4_type.NONE)
					localTurns = turns.PLAYER_1;
				
				//   3​ versus​ ​3​ ​p1​ ​vs​ ​p2​ ​vs​ ​p3
				if (player_2 != player_2_type.NONE && player_3 != player_3_type.NONE && player_4 != player_4_type.NONE)
					localTurns = turns.PLAYER_2;
				
				//   3​ versus​ ​4​ ​p0​ ​vs​ ​p2​ ​vs​ ​p3
				if (player_1 != player_1_type.NONE && player_3 != player_3_type.NONE && player_4 != player_4_type.NONE)
					localTurns = turns.PLAYER_1;
				break;
				
			case 2:
				
				//   3​ versus​ ​1​ ​p0​ ​vs​ ​p1​ ​vs​ ​p2
				
				if (player_1 != player_1_type.NONE && player_2 != player_2_type.NONE && player_3 != player_3_type.NONE)
					localTurns = turns.PLAYER_2;
				
				//   3​ versus​ ​2​ ​p0​ ​vs​ ​p1​ ​vs​ ​p3
				if (player_1 != player_1_type.NONE && player_2 != player_2_type.NONE && player_4 != player_4_type.NONE)
					localTurns = turns.PLAYER_2;
				
				//   3​ versus​ ​3​ ​p1​ ​vs​ ​p2​ ​vs​ ​p3
				if (player_2 != player_2_type.NONE && player_3 != player_3_type.NONE && player_4 != player_4_type.NONE)
					localTurns = turns.PLAYER_3;
				
				//   3​ versus​ ​4​ ​p0​ ​vs​ ​p2​ ​vs​ ​p3
				if (player_1 != player_1_type.NONE && player_3 != player_3_type.NONE && player_4 != player_4_type.NONE)
					localTurns = turns.PLAYER_3;
				break;
				
				
			}
			
			break;
			
			
			
		case 4:
			
			//   4​ versus​ ​1​ ​p0​ ​vs​ ​p1​ ​vs​ ​p2​ ​vs​ ​p3
			switch (_roundCarry) {
				
			case 0:
				
				localTurns = turns.PLAYER_4;
				
				break;
				
			case 1:
				
				localTurns = turns.PLAYER_1;
				
				break;
				
				
			case 2:
				
				localTurns = turns.PLAYER_2;
				
				break;
				
			case 3:
				
				localTurns = turns.PLAYER_3;
				
				break;
				
			}
			
			break;
			
		}
		
		print ("Announcing whosTurn: " + localTurns);
		
		return localTurns;
		
	}
	
	
	
	/// <summary>
	/// Starts managePlayerTurn for the seat in whosTurn, with that seat's beans, final slots, index
	/// and tag. The camera index, which is the next active seat, is computed now.
	/// </summary>
	public void diceResponse () {
		
		//   +++++++++++++ For all players +++++++++++++++
		if (whosTurn == turns.PLAYER_1)
			StartCoroutine (managePlayerTurn (player_1_beans, player_1_finalCellPlace, findCamerasNewTarget(), 0, "p1Bean"));
		else if (whosTurn == turns.PLAYER_2)
			StartCoroutine (managePlayerTurn (player_2_beans, player_2_finalCellPlace, findCamerasNewTarget(), 1, "p2Bean"));
		else if (whosTurn == turns.PLAYER_3)
			StartCoroutine (managePlayerTurn (player_3_beans, player_3_finalCellPlace, findCamerasNewTarget(), 2, "p3Bean"));
		else if (whosTurn == turns.PLAYER_4)
			StartCoroutine (managePlayerTurn (player_4_beans, player_4_finalCellPlace, findCamerasNewTarget(), 3, "p4Bean"));
		
		
		
	}
	
	
	
	/// <summary>
	/// Checks every bean of the moving seat against diceNumber, sets canEnterTheGame or isMovable,
	/// and records whether any bean can play. If none can, the turn passes without input; otherwise
	/// beanInputEnabled opens so Update takes a tap or an AI choice.
	/// </summary>
	public IEnumerator managePlayerTurn (
		GameObject[] _playerBeans, 
		GameObject[] _playerfinalCellPlace, 
		int _cameraPosIndex, 
		int _playerIndex,
		string _friendlyTag) {
		
		int cnt = 0;
		
		bool canPlayFlag = false;
		
		int currentStandingCell, targetCell;
		
		
		//==============================================================================
		// [1] // Calculating Bean Movements
		//==============================================================================
		
		for (cnt = 0; cnt< 4; cnt++) {
			
			// Track beans use their board number and final-cell beans use their slot 0 to 3, so
			// targetCell means a board number or a slot depending on the bean.
			if (_playerBeans [cnt].GetComponent<beanManager> ().isInSafeCells == false)
				currentStandingCell = _playerBeans [cnt].GetComponent<beanManager> ().standingCell;
			else
				currentStandingCell = _playerBeans [cnt].GetComponent<beanManager> ().safeCellStanding;
			
			targetCell = currentStandingCell + diceNumber;
			
			
			// [1.1] First moving of any type of the beans
			
			if (_playerBeans [cnt].GetComponent<beanManager> ().isInGame == false &&  
				cellsFreeFlag [startIndexForPlayers[_playerIndex]] == null && 
			    diceNumber == 6) {
				
				// A home bean may enter only on a six, and only when the entry cell is free or
				// held by an enemy. On other values, home beans match no branch and keep their
				// flags.
				_playerBeans [cnt].GetComponent<beanManager> ().canEnterTheGame = true;
				canPlayFlag = true;
				
			}
			
			else if (_playerBeans [cnt].GetComponent<beanManager> ().isInGame == false &&  cellsFreeFlag [startIndexForPlayers[_playerIndex]] != null && 
				diceNumber == 6) {
				
				//only if it is not my own
				if( cellsFreeFlag [startIndexForPlayers[_playerIndex]].tag != _friendlyTag){
					_playerBeans [cnt].GetComponent<beanManager> ().canEnterTheGame = true;
					canPlayFlag = true;
				}
				
				
			}
			
			
			
			
			else if (_playerBeans [cnt].GetComponent<beanManager> ().isInGame == true &&
				_playerBeans [cnt].GetComponent<beanManager> ().isInSafeCells == false &&
				targetCell <= 40 + startIndexForPlayers[_playerIndex]) {
				
				
				// Main-track target: a free cell or an enemy-held cell is allowed (an enemy means
				// a capture), while a friendly bean there blocks.
				if (cellsFreeFlag [targetCell - 1] == null) {
					_playerBeans [cnt].GetComponent<beanManager> ().isMovable = true;
					canPlayFlag = true;
				}
				else
				if( cellsFreeFlag [targetCell - 1].tag != _friendlyTag){
					_playerBeans [cnt].GetComponent<beanManager> ().isMovable = true;
					canPlayFlag = true;
				}
				
				else
				_playerBeans [cnt].GetComponent<beanManager> ().isMovable = false;
				
			}
			
			
			
			
			
			else if (_playerBeans [cnt].GetComponent<beanManager> ().isInGame == true &&
				_playerBeans [cnt].GetComponent<beanManager> ().isInSafeCells == false &&
				targetCell >= 40 + startIndexForPlayers[_playerIndex]+1 &&
				targetCell <= 40 + startIndexForPlayers[_playerIndex]+4) {
				
				
				// Target inside the final stretch: targetCell - 1 - 40 - start gives slot 0 to 3
				// in this seat's final slots.
				if ( _playerfinalCellPlace[ targetCell -1 -40 - startIndexForPlayers[_playerIndex] ] == null) {
					_playerBeans [cnt].GetComponent<beanManager> ().isMovable = true;
					canPlayFlag = true;
				}
				else
				if( _playerfinalCellPlace[ targetCell -1 -40 - startIndexForPlayers[_playerIndex] ].tag != _friendlyTag){
					_playerBeans [cnt].GetComponent<beanManager> ().isMovable = true;
					canPlayFlag = true;
				}
				else
				_playerBeans [cnt].GetComponent<beanManager> ().isMovable = false;
				
			}
			
			
			
			
			else if (_playerBeans [cnt].GetComponent<beanManager> ().isInGame == true &&
				_playerBeans [cnt].GetComponent<beanManager> ().isInSafeCells == false &&
				targetCell >= 40 + startIndexForPlayers[_playerIndex]+5)
				_playerBeans [cnt].GetComponent<beanManager> ().isMovable = false;
			
			
			
			
			// [3.2.1.1] 
			
			else if (_playerBeans [cnt].GetComponent<beanManager> ().isInGame == true &&
				_playerBeans [cnt].GetComponent<beanManager> ().isInSafeCells == true &&
				_playerBeans [cnt].GetComponent<beanManager> ().isForeverAtRest == false &&
				diceNumber <= 3 - currentStandingCell) {
				
				
				// diceNumber ≤ 3 - current keeps the target within slot 3. From slot 1, a 2
				// reaches slot 3 and is allowed, while a 3 would mean slot 4 and falls to the next
				// branch.
				if ( _playerfinalCellPlace[ targetCell ] == null) {
					
					_playerBeans [cnt].GetComponent<beanManager> ().isMovable = true;
					canPlayFlag = true;
				}
				else
				_playerBeans [cnt].GetComponent<beanManager> ().isMovable = false;
				
			}
			
			
			
			
			// [3.2.1.2] 
			
			else if (_playerBeans [cnt].GetComponent<beanManager> ().isInGame == true &&
				_playerBeans [cnt].GetComponent<beanManager> ().isInSafeCells == true &&
				_playerBeans [cnt].GetComponent<beanManager> ().isForeverAtRest == false &&
				diceNumber > 3 - currentStandingCell)
				_playerBeans [cnt].GetComponent<beanManager> ().isMovable = false;
			
			
			
			
			
			
			
		}
		
		
		//==============================================================================
		// [2] // Checking for not available roll dice for the room
		//==============================================================================
		
		if (!canPlayFlag) {
			
			// No legal move: after a short pause and the camera turn, round advances, so a seat
			// with nothing to play is skipped without waiting for input.
			yield return new WaitForSeconds (0.5f);
			
			StartCoroutine (mainCameraHolder.GetComponent<cameraManager> ().turnCameraWithAnimation (cameraManager.directionIndex, _cameraPosIndex));
			
			yield return new WaitForSeconds (0.5f);
			
			round++;
			

			roundTurnManager ();
			
		} else
			beanInputEnabled = true;
	}
	
	
	
	
	
	
	
	
	/// <summary>
	/// Only logs that a bean of another seat was tapped; the turn and input state are left
	/// unchanged.
	/// </summary>
	public void beepWrongMove () {
		
		print ("You can't move other player's Beans !!!!");
		
	}
	
	
	
	
	/// <summary>
	/// Sends a captured bean home. It plays effect _fxIndex just in front of the bean (z - 0.75),
	/// waits _delay, resets the bean's beanManager to the not-in-game state with standingCell 0,
	/// and animates it to the starting cell chosen by its name. Its board slot is not cleared here;
	/// the capturing bean's makeCellOccupied call overwrites it.
	/// </summary>
	public IEnumerator shootEnemyBeanOut (GameObject _enemyBean, int _fxIndex, float _delay) {
		
		print ("shoot "+_enemyBean.name+" to it's starting position");
		
		
		GetComponent<specialEffects> ().runSpecialEffect (_fxIndex, _enemyBean.transform.position + new Vector3 (0, 0, -0.75f));
		
		yield return new WaitForSeconds (_delay);
		
		//set occupied cell free
		
		_enemyBean.GetComponent<beanManager> ().isInGame = false;
		_enemyBean.GetComponent<beanManager> ().isMovable = false;
		_enemyBean.GetComponent<beanManager> ().canEnterTheGame = false;
		_enemyBean.GetComponent<beanManager> ().standingCell = 0;		//*** Super VERY important
		
		
		//shoot out the enemyBean to its starting cell...
		switch (_enemyBean.name) {
			
		case "_player_1_1":
			StartCoroutine (AnimationClass.moveBeanOutside (_enemyBean, player_1_startingCells [0], 1));
			break;
			
		case "_player_1_2":
			StartCoroutine (AnimationClass.moveBeanOutside (_enemyBean, player_1_startingCells [1], 1));
			break;
			
		case "_player_1_3":
			StartCoroutine (AnimationClass.moveBeanOutside (_enemyBean, player_1_startingCells [2], 1));
			break;
			
		case "_player_1_4":
			StartCoroutine (AnimationClass.moveBeanOutside (_enemyBean, player_1_startingCells [3], 1));
			break;
			
		case "_player_2_1":
			StartCoroutine (AnimationClass.moveBeanOutside (_enemyBean, player_2_startingCells [0], 1));
			break;
			
		case "_player_2_2":
			StartCoroutine (AnimationClass.moveBeanOutside (_enemyBean, player_2_startingCells [1], 1));
			break;
			
		case "_player_2_3":
			StartCoroutine (AnimationClass.moveBeanOutside (_enemyBean, player_2_startingCells [2], 1));
			break;
			
		case "_player_2_4":
			StartCoroutine (AnimationClass.moveBeanOutside (_enemyBean, player_2_startingCells [3], 1));
			break;
			
		case "_player_3_1":
			StartCoroutine (AnimationClass.moveBeanOutside (_enemyBean, player_3_startingCells [0], 1));
			break;
			
		case "_player_3_2":
			StartCoroutine (AnimationClass.moveBeanOutside (_enemyBean, player_3_startingCells [1], 1));
			break;
			
		case "_player_3_3":
			StartCoroutine (AnimationClass.moveBeanOutside (_enemyBean, player_3_startingCells [2], 1));
			break;
			
		case "_player_3_4":
			StartCoroutine (AnimationClass.moveBeanOutside (_enemyBean, player_3_startingCells [3], 1));
			break;
			
		case "_player_4_1":
			StartCoroutine (AnimationClass.moveBeanOutside (_enemyBean, player_4_startingCells [0], 1));
			break;
			
		case "_player_4_2":
			StartCoroutine (AnimationClass.moveBeanOutside (_enemyBean, player_4_startingCells [1], 1));
			break;
			
		case "_player_4_3":
			StartCoroutine (AnimationClass.moveBeanOutside (_enemyBean, player_4_startingCells [2], 1));
			break;
			
		case "_player_4_4":
			StartCoroutine (AnimationClass.moveBeanOutside (_enemyBean, player_4_startingCells [3], 1));
			break;
			
		}
		
	}
	
	
	
	
	
	
	
	/// <summary>
	/// Returns the seat index 0 to 3 of the next active seat after whosTurn, in the order 1, 2, 3,
	/// 4, 1, falling back to the current seat when it is the only one. With PLAYER_2 to move, seat
	/// 3 empty and seat 4 active, it returns 3.
	/// </summary>
	public int findCamerasNewTarget () {
		
		int camPos=0;
		
		switch (whosTurn) {
		
		case turns.PLAYER_1:
			if( player_2 != player_2_type.NONE)
					camPos=1;
			else if( player_3 != player_3_type.NONE)
					camPos=2;
			else if( player_4 != player_4_type.NONE)
					camPos=3;
			else if( player_1 != player_1_type.NONE)
					camPos=0;
			break;
			
		case turns.PLAYER_2:
			if( player_3 != player_3_type.NONE)
					camPos=2;
			else if( player_4 != player_4_type.NONE)
					camPos=3;
			else if( player_1 != player_1_type.NONE)
					camPos=0;
			else if( player_2 != player_2_type.NONE)
					camPos=1;
			break;
			
		case turns.PLAYER_3:
			if( player_4 != player_4_type.NONE)
					camPos=3;
			else if( player_1 != player_1_type.NONE)
					camPos=0;
			else if( player_2 != player_2_type.NONE)
					camPos=1;
			else if( player_3 != player_3_type.NONE)
					camPos=2;
			break;
			
		case turns.PLAYER_4:
			if( player_1 != player_1_type.NONE)
					camPos=0;
			else if( player_2 != player_2_type.NONE)
					camPos=1;
			else if( player_3 != player_3_type.NONE)
					camPos=2;
			else if( player_4 != player_4_type.NONE)
					camPos=3;
			break;
			
		}
		
		
		return camPos;
	}
	
	
	/// <summary>
	/// Rolls 1 to 6, since the int overload of Random.Range excludes 7. Before a seat's first six
	/// it counts that seat's misses; once the count reaches limitForFirstSix the roll is forced to
	/// 6 and the count resets. A seat rolling 2, 3 and 5 has its fourth roll turned into a 6
	/// whatever it shows. After the first six, natural or forced, that seat's counting stops.
	/// </summary>
	public int getDiceNumber (turns _whosTurn) {
		
		diceNumber = UnityEngine.Random.Range (1, 7);
		
		
		characterMoodsObject.GetComponent<characterMoodController> ().adjustCharacterMoodTexture(false);
		
		//  This "Switch" is the Core of giving limitForFirstSix times to each player!
		
		switch (_whosTurn) {
			
		case turns.PLAYER_1:
			
			if(diceNumber == 6){
				
				countOfFirstSixForPlayer_1 =0;
				
				playersFirstSixFlag[0] = true;
				
			}
			
			else
				
				if(playersFirstSixFlag[0] ==false){
				
					countOfFirstSixForPlayer_1++;
					
				}
			
			
			// Checked after the miss count is updated, so the miss that reaches the limit is
			// itself replaced.
			if(countOfFirstSixForPlayer_1 >= limitForFirstSix) {
				
				diceNumber = 6 ;
				
				countOfFirstSixForPlayer_1 =0;
				
				playersFirstSixFlag[0] = true;
				
			}
			
			break;
			
		case turns.PLAYER_2:
			
			if(diceNumber == 6){
				
				countOfFirstSixForPlayer_2 =0;
				
				playersFirstSixFlag[1] = true;
				
			}
			
			
			else
				
				if(playersFirstSixFlag[1] ==false){
				
					countOfFirstSixForPlayer_2++;
					
				}
			

			if(countOfFirstSixForPlayer_2 >= limitForFirstSix) {
				
				diceNumber = 6 ;
				
				countOfFirstSixForPlayer_2 =0;
				
				playersFirstSixFlag[1] = true;
				
			}
			
			break;
			
		case turns.PLAYER_3:
			
			if(diceNumber == 6){
				
				countOfFirstSixForPlayer_3 =0;
				
				playersFirstSixFlag[2] = true;
				
			}
			
			
			else
				
				if(playersFirstSixFlag[2] ==false){
				
					countOfFirstSixForPlayer_3++;
					
				}
			
			
			if(countOfFirstSixForPlayer_3 >= limitForFirstSix) {
				
				diceNumber = 6 ;
				
				countOfFirstSixForPlayer_3 =0;
				
				playersFirstSixFlag[2] = true;
				
			}
			
			
			break;
			
		case turns.PLAYER_4:
			
			if(diceNumber == 6){
				
				countOfFirstSixForPlayer_4 =0;
				
				playersFirstSixFlag[3] = true;
				
			}
			
			
			else
				
				if(playersFirstSixFlag[3] ==false){
				
					countOfFirstSixForPlayer_4++;
					
				}
			
			if(countOfFirstSixForPlayer_4 >= limitForFirstSix) {
				
				diceNumber = 6 ;
				
				countOfFirstSixForPlayer_4 =0;
				
				playersFirstSixFlag[3] = true;
				
			}
			
			
			break;
			
		}
		
		print ("Dice Number: " + diceNumber);
		
		return diceNumber;
		
	}
	
	
	
	/// <summary>
	/// Sets the clip and looping on this object's AudioSource and starts playback only when nothing
	/// is already playing.
	/// </summary>
	public void playSfx (AudioClip _sfx, bool _loop) {
		
		audio.clip = _sfx;
		
		if (_loop)
			audio.loop = true;
		else
			audio.loop = false;
		
		if ( !audio.isPlaying) 
			audio.Play ();
		
		
	}
	
	
}
