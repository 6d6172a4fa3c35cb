/*
 * Pools pickups, warnings, fish, sea attacks and obstacles through ObjectRecycler, and places them
 * at x 40 on timers while State is Play. The timers reset on enable and disable. Each fish spawn
 * rerolls ItemNum, the row that the three height tables share, so the three item kinds come out at
 * different heights. RotationCity starts Warnning with an obstacle index; Warnning moves
 * Rich_Object, shows a warning marker, and then places that obstacle at the marker's height.
 */
using UnityEngine;
using System.Collections;

public class ObjectManager : MonoSingleton<ObjectManager> {
	public Transform WarnningPos;
	public GameObject Warnning_Object;
	public GameObject pf_Super;
	public GameObject pf_Superman;
	public GameObject pf_Attack;
	public GameObject [] pf_Object;
	public GameObject pf_Warning;
	public GameObject pf_Fish;
	public GameObject pf_SeaAttack;
	public Transform tObjectParent;// 발생시킨 GameObject가 속으로 들어갈 곳입니다.
	
	
	private ObjectRecycler rc_Super;
	private ObjectRecycler rc_Superman;
	private ObjectRecycler rc_Attack;
	private ObjectRecycler[] rc_Object;
	private ObjectRecycler rc_Warning;
	private ObjectRecycler rc_Fish;
	private ObjectRecycler rc_SeaAttack;

	float FishCoolTime;
	float CloudCoolTime;
	float WarnningTime;
	float SuperTime;
	float AttackItemTime;
	public Transform Rich_Object;
	public MoveActionScript[] MoveAction;
	bool Attack;
	float SuperManTime;
	int ItemNum;
	/// <summary>
	/// ItemNum comes from Range(0,5), so it is 0 to 4, matching the five entries in each table.
	/// </summary>
	int[] ItemPos0 = {16,8,4,-2,-8};
	int[] ItemPos1 = {4,16,-8,8,16};
	int[] ItemPos2 = {-8,-2,14,16,4};
	void Start() {
		MoveAction = Rich_Object.GetComponents<MoveActionScript>();
		rc_Super = new ObjectRecycler(pf_Super,1,tObjectParent);
		rc_Superman = new ObjectRecycler(pf_Superman,1,tObjectParent);
		rc_Attack = new ObjectRecycler(pf_Attack,1,tObjectParent);
		rc_Warning = new ObjectRecycler(pf_Warning,1,tObjectParent);
		rc_Fish = new ObjectRecycler(pf_Fish,1,tObjectParent);
		rc_SeaAttack = new ObjectRecycler(pf_SeaAttack,2,tObjectParent);
		rc_Object = new ObjectRecycler[pf_Object.Length];
		for(int i=0; i<pf_Object.Length; i++) {
			rc_Object[i] = new ObjectRecycler();
			// Each obstacle pool is set up through its own coroutine with a count of 3, unlike the
			// direct constructors above.
			StartCoroutine(rc_Object[i].ObjectRecyclerThreading(pf_Object[i],3,tObjectParent));
		}
	}
	void OnEnable () {
		WarnningTime = 0f;
		FishCoolTime = 0f;
		SuperTime = 0f;
		AttackItemTime = 0f;
		SuperManTime = 0f;
		for(int i=0; i<transform.childCount; i++) {
			transform.GetChild(i).gameObject.SetActive(false);
		}
	}
	void OnDisable () {
		WarnningTime = 0f;
		FishCoolTime = 0f;
		SuperTime = 0f;
		AttackItemTime = 0f;
		SuperManTime = 0f;
	}
	void Update() {
		if(MonoSingleton<GameScene>.inst.State == GameState.Play) {
			WarnningTime +=Time.deltaTime;
			FishCoolTime +=Time.deltaTime;
			SuperTime +=Time.deltaTime;
			SuperManTime +=Time.deltaTime;
			AttackItemTime+=Time.deltaTime;
			// A fish appears every ten seconds of play; the same tick rerolls ItemNum, so item
			// heights change only when a fish spawns.
			if(FishCoolTime > 10f ) {
				rc_Fish.nextFree.transform.position 
	        		= new Vector3(40, Random.Range(-14,20), 79.9f);
				FishCoolTime = 0;
				ItemNum = Random.Range(0,5);
			}
			if(WarnningTime>3.8f) {
				// Heart warnings stop once TreeMove's x is at or below -520; restarting the
				// coroutine cancels any run still waiting.
				if(MonoSingleton<TreeMove>.inst.transform.position.x>-520f) {
					WarnningTime = 0f;
					StopCoroutine("Warnning_Heart");
					StartCoroutine("Warnning_Heart");
				}
			}
			
			// Exact float equality, so the timers reset only on a frame where Distance is exactly
			// 25.
			if(MonoSingleton<Rank>.inst.Distance == 25f) {
				SuperTime = 0;
				SuperManTime = 0;
				AttackItemTime = 0;
			}
			if(MonoSingleton<Rank>.inst.Distance<25f) {
				// The negative resets give each item a 25 s cycle: Super fires at 8 s and resets
				// to -17, the attack item fires at 15 s and resets to -10, and Superman fires at
				// 24.5 s and resets to -0.5.
				if(SuperTime>8f) {
					rc_Super.nextFree.transform.position 
		        		= new Vector3(40, ItemPos0[ItemNum], 80);
					SuperTime = -17;
				}
				if(SuperManTime>24.5f) {
					rc_Superman.nextFree.transform.position 
		        		= new Vector3(40, ItemPos1[ItemNum], 80);
					SuperManTime = -0.5f;
				}
				if(AttackItemTime>15f) {
					AttackItemTime = -10;
		         	rc_Attack.nextFree.transform.position 
		        		= new Vector3(40, ItemPos2[ItemNum], 80);
				}
			}else {
				if(SuperTime>20f) {
		         	rc_Super.nextFree.transform.position 
		        		= new Vector3(40, ItemPos0[ItemNum], 80);
					SuperTime = 0;
				}
				if(SuperManTime>20f) {
		         	rc_Superman.nextFree.transform.position 
		        		= new Vector3(40, ItemPos1[ItemNum], 80);
					SuperManTime =0f;
				}
				// Once TreeMove's x is at or below -800, the attack item interval shrinks from 20
				// to 12 seconds.
				if(MonoSingleton<TreeMove>.inst.transform.position.x>-800f) {
					if(AttackItemTime>20f) {
			         	rc_Attack.nextFree.transform.position 
			        		= new Vector3(40, ItemPos2[ItemNum], 80);
						AttackItemTime = 0f;
					}
				}else {
					if(AttackItemTime>12f) {
			         	rc_Attack.nextFree.transform.position 
			        		= new Vector3(40, ItemPos2[ItemNum], 80);
						AttackItemTime = 0f;
					}
				}
			}
		}
	}
    public void OnWarnning( Vector3 _pos) {
		Transform Tr = rc_Warning.nextFree.transform;
        Tr.position = _pos;
		// String-form StartCoroutine, so WarningON hides this marker 0.8 s later.
		StartCoroutine("WarningON", Tr);
    }
	IEnumerator WarningON ( Transform _target ) {
		yield return new WaitForSeconds(0.8f);
		_target.gameObject.SetActive(false);
	}
	IEnumerator Warnning_Heart () {
		int Height = Random.Range(-7, 15);
        OnWarnning(new Vector3(WarnningPos.position.x, Height, 0));
		yield return new WaitForSeconds(1f);
		// Fixed index 11, so pf_Object needs at least twelve prefabs.
		rc_Object[11].nextFree.transform.position 
	        		= new Vector3(40, Height, 79.9f);
	}
	public IEnumerator Warnning(int ObjNum) {
		int Height = Random.Range(-7, 15);
		Rich_Object.position = Rich_Object.position.sY(Height);
		// Targets for Rich_Object's two MoveActionScripts: first next to the warning position at
		// the chosen height, then back to its own spot at z 70.
		MoveAction[0].vMoveTargetPosition = WarnningPos.position.pX(-1f).sYZ(Height,78);
		MoveAction[1].vMoveTargetPosition = Rich_Object.position.sZ (70);
		Rich_Object.GetComponent<InterActionController>().Action();
		MonoSingleton<MainManager>.inst.AudioManager.audio.PlayOneShot(MonoSingleton<audiomanager>.inst.airplane);
		yield return new WaitForSeconds(1f);
        OnWarnning(new Vector3(WarnningPos.position.x, Height, 0));
		yield return new WaitForSeconds(1f);
        rc_Object[ObjNum].nextFree.transform.position 
	        		= new Vector3(WarnningPos.position.x, Height, 79.8f);
		yield return new WaitForSeconds(0.3f);
		// With a 7 in 10 chance, a second obstacle with index 0 or 1 follows 0.3 s later at the
		// same spot.
		if(Random.Range(0,10)<7) {
        	rc_Object[Random.Range(0,2)].nextFree.transform.position 
	        		= new Vector3(WarnningPos.position.x, Height, 79.8f);
		}
	}
	
    public void OnSeaAttack( Vector3 _pos) {
		Transform Tr = rc_SeaAttack.nextFree.transform;
        Tr.position = _pos;
    }
}
