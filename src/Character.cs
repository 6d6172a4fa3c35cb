/*
 * Runs the player character of a tap-to-fly game. Each mouse press in Update kicks the rigidbody
 * upward, while a time gauge fills every frame and drains the Life bar; eating fish empties the
 * gauge again. Collision and trigger callbacks switch the character between water, cloud, super
 * and attack states, and the death paths set the shared GameScene state to Die. Drop, or a delayed
 * GO after a shark catch, then calls GameStateDie, which spends a life through Rank or shows the
 * game-over scene. OnEnable resets the flags, physics and position that Update reads, and Start
 * builds the pooled effects used by OnTouch, OnScore, SharkIn and the attack shots.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Character : MonoSingleton<Character>
{
	/// <summary>
	/// Shown as 1 minus TimeGage/30; Update treats a value of exactly 0 as death unless a cloud hit
	/// is in progress.
	/// </summary>
	public tk2dUIProgressBar Life;
	/// <summary>
	/// Set while touching a collider tagged water; while it is set, Update grows EnterWater and
	/// starts SharkIn.
	/// </summary>
	bool b_Water = false; 
	/// <summary>
	/// Seconds of the current stay in water; Update adds EnterWater/5 to TimeGage every frame, so
	/// after 2 s in water the gauge gains an extra 0.4 per frame.
	/// </summary>
	float EnterWater = 0;
	/// <summary>
	/// Animator on this same GameObject, fetched in Start.
	/// </summary>
	tk2dSpriteAnimator Duck;
	/// <summary>
	/// Two splash animators shown only while in water; indexes 0 and 1 are used directly, so at
	/// least two entries are required.
	/// </summary>
	public tk2dSpriteAnimator[] Swimming;
	public GameObject UI_Touch;
	public GameObject SuperModeObject;
	public GameObject CanCrashObject;
	/// <summary>
	/// Seconds since super mode began or was refreshed; the aura shrinks from scale 1 to 0 over 5 s
	/// and super mode ends at 0.
	/// </summary>
	float f_SuperTime = 0;
	public GameObject GameOverScene;
	public Transform WarnningPos;

	public bool SuperMode = false;
	bool AttackMode = false;
	float f_AttackTime = 0;
	/// <summary>
	/// Time since the last fire shot; a shot spawns once it passes 0.3 s.
	/// </summary>
	float f_AttackCoolTime = 0;
	public Transform AttackPoint;

	float TiltSpeed = 3;
    
	/// <summary>
	/// The pools are built once here rather than in OnEnable, so re-enabling the character reuses
	/// the same pools; anything that calls nextFree must run after Start.
	/// </summary>
	void Start()
	{
		Duck = this.gameObject.GetComponent<tk2dSpriteAnimator>();
		rc_touch = new ObjectRecycler(pf_touch, 10, tObjectParent);
		rc_superman = new ObjectRecycler(pf_superman, 1, tObjectParent);
		rc_shark = new ObjectRecycler(pf_shark, 2, tObjectParent);
		rc_fireAttack = new ObjectRecycler(pf_fireAttack, 10, tObjectParent);
		rc_one = new ObjectRecycler(pf_one, 10, tObjectParent);
	}
	
    /// <summary>
    /// A timeScale of 0 also halts physics and the WaitForSeconds coroutines; Btn_Play restores 1
    /// and returns the state to Play.
    /// </summary>
    public void Btn_Pause()
    {
		Time.timeScale = 0;
		MonoSingleton<GameScene>.inst.State = GameState.Pause;
		PlayBtn.SetActive(true);
    }
    void Btn_Play()
    {
		UI_Touch.SetActive(false);
		PlayBtn.SetActive(false);
        Time.timeScale = 1;
        MonoSingleton<GameScene>.inst.State = GameState.Play;
    }
    
    /// <summary>
    /// True from hitting a cloud until leaving it; while set, an empty Life bar does not kill in
    /// Update, and the attack animation is not restarted.
    /// </summary>
    bool b_Cloud = false;
    /// <summary>
    /// Gauge from 0 to 30 that grows with time and with time spent in water, jumps on cloud hits
    /// and is emptied by FishEat; 30 means death.
    /// </summary>
    float TimeGage = 0;
    float LifePercent = 0;
    void OnEnable()
	{
		this.rigidbody.isKinematic = false;
		// State none makes the first tap in Update start play.
		MonoSingleton<GameScene>.inst.State = GameState.none;
		TimeGage = 0;
		LifePercent = 0;
		b_Shark = false;
		EnterWater = 0;
		f_SuperTime = 0;
		f_AttackTime = 0;
		f_AttackCoolTime = 0;
		AttackMode = false;
		b_Cloud = false;
		b_Water = false;
		SuperModeObject.SetActive(false);
		SuperMode = false;
		this.transform.localRotation =  Quaternion.identity;
		this.collider.enabled = true;
		this.collider.isTrigger = false;
		this.rigidbody.velocity = Vector3.zero;
		this.rigidbody.useGravity = false;
        Life.Value = 1;
		UI_Touch.SetActive(true);
		// x = -15 is the column that Update pins the character to during play.
		this.transform.localPosition = new Vector3(-15, -0.57f,-0.1f);
		if(!MonoSingleton<AdmobManager>.inst.interstitial.IsLoaded())
		{
			MonoSingleton<AdmobManager>.inst.ResetAD();
		}
    }
    
	/// <summary>
	/// Clears the gauge, water effects and state, but leaves physics and modes for OnEnable to
	/// reset.
	/// </summary>
	void OnDisable()
	{
		TimeGage = 0;
		LifePercent = 0;
		b_Water = false;
		b_Cloud = false;
		CanCrashObject.SetActive(false);
        Swimming[0].gameObject.SetActive(false);
		Swimming[1].gameObject.SetActive(false);
        Life.Value = 1;
		MonoSingleton<GameScene>.inst.State = GameState.none;
	}
	bool b_Shark = false;
	/// <summary>
	/// Solid contacts arrive here only while the collider is not a trigger, which means outside
	/// super mode and before Drop switches it to a trigger.
	/// </summary>
	void OnCollisionEnter(Collision Other)
	{
		if (Other.collider.tag == "water")
		{
			// While attacking, touching water neither sets b_Water nor plays the splash, so no
			// sharks come and the gauge gets no water bonus.
			if(!AttackMode)
			{
				Duck.Play("flying");
				b_Water = true;
				Swimming[0].gameObject.SetActive(true);
				Swimming[1].gameObject.SetActive(true);
				Swimming[0].PlayFromFrame(0);
				Swimming[1].PlayFromFrame(0);
				this.audio.clip = MonoSingleton<audiomanager>.inst.waterin;
				this.audio.loop = true;
				this.audio.Play();
			}
		}
		if (Other.collider.tag == "cloud")
		{
			// The cloud size sets the penalty: scale x of 0.3, 0.5, 0.7 or 1 adds 3, 5, 8 or 12,
			// and any other scale adds nothing. For example, a gauge at 20 hit by a cloud of scale
			// 1 reaches 32, and leaving the cloud then kills.
			if(Other.transform.localScale.x == 0.3f)
			{
				TimeGage += 3;
				
			}
			if(Other.transform.localScale.x == 0.5f)
			{
				TimeGage += 5;
			}
			if(Other.transform.localScale.x == 0.7f)
			{
				TimeGage += 8;
			}
			if(Other.transform.localScale.x == 1f)
			{
				TimeGage += 12;
			}
			// Random.Range with int bounds 0 and 2 returns 0 or 1, so the thunder array needs two
			// clips.
			MonoSingleton<MainManager>.inst.AudioManager.audio.PlayOneShot(MonoSingleton<audiomanager>.inst.thunder[UnityEngine.Random.Range(0, 2)]);
			
			b_Cloud = true;
			this.StopCoroutine("FishEat");
			Duck.Play("dead");
			// Holds the character still until OnCollisionExit; while kinematic, taps in Update are
			// ignored.
			this.rigidbody.isKinematic = true;
			this.transform.localRotation = Quaternion.identity;
		}
	}
	
	ObjectRecycler rc_touch;
	ObjectRecycler rc_superman;
	ObjectRecycler rc_one;
	ObjectRecycler rc_shark;
	ObjectRecycler rc_fireAttack;
	
	
	public GameObject PlayBtn;
    public GameObject pf_touch;
	public GameObject pf_superman;
    public GameObject pf_one;
	public GameObject pf_shark;
	public GameObject pf_fireAttack;
	public Transform tObjectParent;
	public void OnTouch(Vector3 _pos)
	{
		Transform t = rc_touch.nextFree.transform;
		t.position = _pos;
		StartCoroutine("TouchON",t);
	}
	IEnumerator TouchON(Transform _target)
	{
		yield return new WaitForSeconds(0.2f);
		_target.gameObject.SetActive(false);
	}
	
    public void OnScore(Vector3 _pos)
	{
		Transform t =  rc_one.nextFree.transform;
		t.position = _pos;
		StartCoroutine("ScoreON",t);
	}
	IEnumerator ScoreON(Transform _target)
	{
		yield return new WaitForSeconds(0.4f);
		_target.gameObject.SetActive(false);
	}
	/// <summary>
	/// The cloud penalty is judged on leaving: at 30 or more the character dies through Drop,
	/// otherwise it is released and the cloud hidden. Either way the cloud's collider is disabled
	/// so it cannot hit twice.
	/// </summary>
	void OnCollisionExit(Collision Other)
	{
        if (MonoSingleton<GameScene>.inst.State == GameState.Die)
            return;
		if (Other.collider.tag == "cloud")
		{
            OnTouch(Other.transform.position);
            if (TimeGage >= 30f)
			{
                // On this path b_Cloud and isKinematic stay true; Drop releases the body after one
                // second.
                MonoSingleton<GameScene>.inst.State = GameState.Die;
				
				this.transform.localRotation = Quaternion.identity;
				SuperMode = false;
				AttackMode = false;
                Duck.Play("dead");
				StartCoroutine("Drop");
			}else
			{
				b_Cloud = false;
				this.rigidbody.isKinematic = false;
				this.rigidbody.velocity = Vector3.zero;
				Other.transform.renderer.enabled = false;
			}
			Other.collider.enabled = false;
		}
		if (Other.collider.tag == "water")
		{
			b_Water = false;
			this.audio.loop = false;
			EnterWater = 0;
			
	        Swimming[0].gameObject.SetActive(false);
			Swimming[1].gameObject.SetActive(false);
		}
	}
	
    /// <summary>
    /// Handles obstacles, items, sharks and fish; in super mode the character's own collider is a
    /// trigger, so clouds arrive here too.
    /// </summary>
    void OnTriggerEnter(Collider Other)
    {
        if (MonoSingleton<GameScene>.inst.State == GameState.Die)
            return;
		
		if (Other.collider.tag == "can")
		{
			if(!SuperMode)
				
			{
	            MonoSingleton<MainManager>.inst.AudioManager.audio.PlayOneShot(MonoSingleton<audiomanager>.inst.die);
                MonoSingleton<GameScene>.inst.State = GameState.Die;
				
				Other.collider.enabled = false;
				AttackMode = false;
				StopCoroutine("FishEat");
				Duck.PlayFromFrame("dead", 14);
				CanCrashObject.SetActive(true);
				// Stays kinematic through the first second of Drop before the fall starts.
				this.rigidbody.isKinematic=true;
				this.transform.localRotation = Quaternion.identity;
				StartCoroutine("Drop");
				
			}
			else
			{
	            StartCoroutine("SuperCrash", Other.gameObject);
			}
			
		}
		// Same as can, but in super mode the parent is crashed, so the whole can shrinks instead
		// of one piece.
		if (Other.collider.tag == "canChild")
		{
			GameObject g =  Other.transform.parent.gameObject;
			if(!SuperMode)
				
			{
				MonoSingleton<MainManager>.inst.AudioManager.audio.PlayOneShot(MonoSingleton<audiomanager>.inst.die);
                MonoSingleton<GameScene>.inst.State = GameState.Die;
				
				Other.collider.enabled = false;
				AttackMode = false;
				StopCoroutine("FishEat");
				Duck.PlayFromFrame("dead", 14);
				CanCrashObject.SetActive(true);
				this.rigidbody.isKinematic=true;
				this.transform.localRotation = Quaternion.identity;
				StartCoroutine("Drop");
				
			}
			else
			{
	            StartCoroutine("SuperCrash", g);
			}
			
		}
		// Picking up another one while super mode is active only refreshes the 5-second timer and
		// the aura scale.
		if (Other.tag == "super")
		{
            MonoSingleton<MainManager>.inst.AudioManager.audio.PlayOneShot(MonoSingleton<audiomanager>.inst.ItemEat);
            Other.gameObject.SetActive(false);
			if(!SuperMode)
			{
				StopCoroutine("FishEat");
	            MonoSingleton<MainManager>.inst.AudioManager.audio.PlayOneShot(MonoSingleton<audiomanager>.inst.fire);
				
				SuperMode = true;
				SuperModeObject.transform.localScale = Vector3.one;
				Duck.PlayFromFrame("flying2", 2);
				f_SuperTime = 0;
				// Turning the collider into a trigger sends solid hits to this method, where they
				// become crashes.
				this.collider.isTrigger = true;
				SuperModeObject.SetActive(true);
			}else
			{
	            MonoSingleton<MainManager>.inst.AudioManager.audio.PlayOneShot(MonoSingleton<audiomanager>.inst.fire);
				SuperModeObject.transform.localScale = Vector3.one;
				
				f_SuperTime = 0;
			}
		}
		if (Other.tag == "supermanItem")
		{
            MonoSingleton<MainManager>.inst.AudioManager.audio.PlayOneShot(MonoSingleton<audiomanager>.inst.ItemEat);
			Other.gameObject.SetActive(false);
			rc_superman.nextFree.transform.position = pf_superman.transform.position;
		}
		if (Other.tag == "attackItem")
		{
            MonoSingleton<MainManager>.inst.AudioManager.audio.PlayOneShot(MonoSingleton<audiomanager>.inst.ItemEat);
			Other.gameObject.SetActive(false);
			
			// Restarts the 5-second attack window; the shot cooldown keeps its current value.
			AttackMode = true;
			f_AttackTime = 0;
			Duck.Play("flyingfire");
		}
		if (Other.tag == "shark")
		{
			// A shark kills without Drop: the character is hidden and made kinematic, and
			// GameStateDie runs 3 s later through the invoked GO.
			if(!SuperMode && MonoSingleton<GameScene>.inst.State != GameState.Die)
                // 일반 모드에서 상어에게 잡혔을 때( -> die)
			{
                MonoSingleton<GameScene>.inst.State = GameState.Die;
				this.collider.enabled = false;
				this.renderer.enabled = false;
				this.rigidbody.isKinematic = true;
				b_Water = false;
				Invoke("GO", 3);
			}
			else
			{
                if (MonoSingleton<GameScene>.inst.State == GameState.Die)
                    return;
                StartCoroutine("SuperCrash", Other.gameObject);
				Other.transform.localRotation = Quaternion.identity;
			}
		}
		if (Other.tag == "fish")
		{
            if (MonoSingleton<GameScene>.inst.State == GameState.Die)
                return;
			// Stopping by name and starting again restarts FishEat, so a second fish within 0.3 s
			// restarts the animation timer instead of running two copies.
			StopCoroutine("FishEat");
	        StartCoroutine("FishEat");
	        Other.gameObject.SetActive(false);
		}
		
		//superman
		if (SuperMode && Other.tag == "cloud")
		{
            // In super mode a cloud is crashed for a point instead of holding the character.
            StartCoroutine("SuperCrash", Other.gameObject);
		}
		// Y축 정지
		if (Other.tag == "water")
		{
			this.rigidbody.velocity = Vector3.zero;
		}
	}
	void GO()
	{
        GameStateDie();
	}
	/// <summary>
	/// Disables the target's collider first so it scores only once, adds a point, then scales the
	/// target from 1.0 down to 0.1 of its size in ten steps of at least 0.01 s each, and finally
	/// hides its renderer.
	/// </summary>
	IEnumerator SuperCrash(GameObject Obj)
	{
		Obj.collider.enabled = false;
		MonoSingleton<Rank>.inst.Score++;
		OnScore(transform.position.pXYZ(3, 3, -0.1f));
		MonoSingleton<MainManager>.inst.AudioManager.audio.PlayOneShot(MonoSingleton<audiomanager>.inst.crash);
		Vector3 OriScale = Obj.transform.localScale;
		for(int i=10; i > 0; i--)
		{
			Obj.transform.localScale = OriScale * (i / 10.0f);
			
			yield return new WaitForSeconds(0.01f);
		}
		OnTouch(Obj.transform.position);
		if(Obj.renderer != null)
			Obj.renderer.enabled = false;
	}
	/// <summary>
	/// Scores a point and empties the gauge, which refills Life, then after 0.3 s of fisheat
	/// returns to the attack or normal flying animation.
	/// </summary>
	IEnumerator FishEat()
	{
        if (MonoSingleton<GameScene>.inst.State == GameState.Die)
			yield break;
		
		MonoSingleton<MainManager>.inst.AudioManager.audio.PlayOneShot(MonoSingleton<audiomanager>.inst.eat);
		
		MonoSingleton<Rank>.inst.Score++;
		OnScore(transform.position.pXYZ(3, 3, -0.1f));
		TimeGage = 0;
		Duck.Play("fisheat");
		MonoSingleton<MainManager>.inst.AudioManager.audio.PlayOneShot(MonoSingleton<audiomanager>.inst.pointUp);
		yield return new WaitForSeconds(0.3f);
        if (AttackMode)
        {
            Duck.Play("flyingfire");
        }
        else
        {
            Duck.Play("flying2");
        }
	}
	/// <summary>
	/// b_Shark stops Update from starting this every frame in water: the warning shows at once, the
	/// shark 0.5 s later, and the next run can start 1 s after that, giving one shark every 1.5 s
	/// while in water.
	/// </summary>
	IEnumerator SharkIn()
	{
		b_Shark = true;
		MonoSingleton<ObjectManager>.inst.OnWarnning(new Vector3(WarnningPos.position.x,-16f,0));
		yield return new WaitForSeconds(0.5f);
		rc_shark.nextFree.transform.position = pf_shark.transform.position;
		yield return new WaitForSeconds(1);
		b_Shark = false;
	}
	
	/// <summary>
	/// Death fall: the character is frozen for 1 s, then given an upward velocity of 50 with a
	/// trigger collider so it passes through everything, and GameStateDie runs 2 s later.
	/// </summary>
	IEnumerator Drop()
	{
		StopCoroutine("FishEat");
		StopCoroutine("SuperCrash");
		yield return new WaitForSeconds(1);
		
		this.rigidbody.isKinematic = false;
		this.rigidbody.velocity = Vector3.zero;
		
		this.rigidbody.AddForce(Vector3.up * 50, ForceMode.VelocityChange);
		this.collider.isTrigger = true;
		MonoSingleton<MainManager>.inst.AudioManager.audio.PlayOneShot(MonoSingleton<audiomanager>.inst.drop);
		yield return new WaitForSeconds(2);
		GameStateDie();
	}
	
    bool b_touch = false;
	IEnumerator TouchDown()
	{
		b_touch = true;
        this.rigidbody.isKinematic = true;
		yield return new WaitForSeconds(0.2f);
        this.rigidbody.isKinematic = false;
		b_touch = false;
	}
	/// <summary>
	/// Order matters: animation upkeep, the ceiling, input, x pinning and tilt, the gauge, then
	/// water and mode timers. A tap and a gauge death can both happen in the same frame.
	/// </summary>
	void Update ()
	{
        // Restarts flying2 from frame 2 whenever another clip such as fisheat has finished, so
        // super mode keeps its flying animation.
        if (Duck.IsPlaying("flying2") == false && SuperMode && MonoSingleton<GameScene>.inst.State != GameState.Die)
        {
            Duck.PlayFromFrame("flying2", 2);
        }
        if (Duck.IsPlaying("flyingfire") == false && AttackMode && b_Cloud == false && MonoSingleton<GameScene>.inst.State != GameState.Die )
        {
            Duck.Play("flyingfire");
        }

		
        if (b_touch)
        {
            this.transform.position = this.transform.position.pY(0.7f);
        }
		if (transform.position.y > 20)
		{
			transform.position = transform.position.sY(20);
		}
		if (Input.GetMouseButtonDown(0))
		{
            // Taps are ignored while kinematic: during a cloud hit, after death, and in the first
            // second of Drop.
            if (this.rigidbody.isKinematic)
                return;

			// The first tap after OnEnable moves the state from none to Play and then falls
			// through to the flap below in the same frame.
			if (MonoSingleton<GameScene>.inst.State == GameState.none)
			{
                MonoSingleton<GameScene>.inst.State = GameState.Play;
                UI_Touch.SetActive(false);
			}
			if (MonoSingleton<GameScene>.inst.State == GameState.Play)
            {
                this.audio.Play();
                this.rigidbody.useGravity = true;
                this.rigidbody.velocity = Vector3.zero;
                // Velocity was just zeroed, so VelocityChange sets the upward speed to exactly 44
                // whatever the mass.
                this.rigidbody.AddForce(Vector3.up * 44, ForceMode.VelocityChange);
				if(!SuperMode)
				{
					this.transform.localRotation = Quaternion.Euler(Vector3.forward * 15);
		            if (!Duck.IsPlaying("fisheat"))
		            {
		                Duck.StopAndResetFrame();
		                Duck.Play("flying2");

		                this.audio.clip = MonoSingleton<audiomanager>.inst.fly[UnityEngine.Random.Range(0, 2)];
		                this.audio.Play();

		            }
				}
				
                if (AttackMode)
                {
                    if (!Duck.IsPlaying("flyingfire"))
                    {
                        Duck.StopAndResetFrame();
                        Duck.Play("flyingfire");
                        
                    }
                }
                

			}
			
		}
		
		
        if (MonoSingleton<GameScene>.inst.State == GameState.Play)
		{

            // Pins x each Play frame so collisions cannot push the character sideways.
            if (this.transform.position.x != -15)
			{
				this.transform.position = new Vector3(-15, this.transform.position.y, this.transform.position.z);

			}
			if(!AttackMode && !SuperMode)
			{
	            // Above -10 the rotation snaps back to 15 degrees, so the downward tilt only
	            // builds up during a fast fall; a speed of exactly -10 changes nothing.
	            if (this.rigidbody.velocity.y > -10)
				{
	                this.transform.localRotation = Quaternion.Euler(Vector3.forward * 15);
	                this.rigidbody.useGravity = true;
				}
	            else if (this.rigidbody.velocity.y < -10)
				{
		                // When falling faster than 10 units/s the nose tilts down by TiltSpeed
		                // degrees per frame.
		                this.transform.localRotation = Quaternion.Euler(this.transform.eulerAngles - Vector3.forward * TiltSpeed);
				}
				// Keeps the tilt out of 20 to 340 degrees: anything between is snapped to 340, so
				// the nose drops at most 20 degrees.
				if (this.transform.localRotation.eulerAngles.z < 340)
				{
					if (this.transform.localRotation.eulerAngles.z > 20)
						this.transform.localRotation = Quaternion.Euler(Vector3.forward * 340);
				}
			}else
			{
				// In super or attack mode, y is clamped to the range -15 to 20 and the body is
				// kept level.
				if(this.transform.position.y < -15)
					this.transform.position = this.transform.position.sY(-15);
				if(this.transform.position.y > 20)
					this.transform.position = this.transform.position.sY(20);
				this.transform.localRotation = Quaternion.identity;
			}
		}

		if(MonoSingleton<GameScene>.inst.State == GameState.Play)
		{
	        // Super mode freezes the gauge. Once the gauge passes 30 it is set to exactly 30, so
	        // Life reaches exactly 0, which the death check relies on. For example, a gauge of 15
	        // out of water gives Life 0.5, and it empties in about 15 more seconds.
	        if (TimeGage < 30f)
			{
				if(!SuperMode)
					TimeGage += Time.deltaTime + EnterWater / 5.0f;
			}
	        else
			{
	            TimeGage = 30f;
			}
			LifePercent = TimeGage / 30f;

			
			Life.Value = 1 - LifePercent;

			// During a cloud hit this death is left to the check in OnCollisionExit.
			if (Life.Value == 0 && b_Cloud == false)
			{
				AttackMode = false;
	            MonoSingleton<GameScene>.inst.State = GameState.Die;

	            b_Water = false;
				Swimming[0].gameObject.SetActive(false);
				Swimming[1].gameObject.SetActive(false);
				
				this.transform.localRotation = Quaternion.identity;
				this.rigidbody.isKinematic = true;
	            Duck.PlayFromFrame("dead", 14);
				StartCoroutine("Drop");
				
			}
		}

		if (b_Water)
		{
			EnterWater += Time.deltaTime;
			if (!b_Shark)
			{
				StartCoroutine("SharkIn");
			}
		}
		//super
		if (SuperMode)
		{
			// The timer stops just past 5, so scaleup reaches 1, Lerp yields scale 0 and super
			// mode ends; at 2.5 s the aura is at half size.
			if(f_SuperTime <= 5)
	        	f_SuperTime += Time.deltaTime;
			float scaleup = f_SuperTime/5;
			SuperModeObject.transform.localScale = Vector3.Lerp(Vector3.one, Vector3.zero, scaleup);
			if(SuperModeObject.transform.localScale.x <= 0 )
			{
				SuperMode = false;
				this.collider.isTrigger = false;
				SuperModeObject.SetActive(false);
				if(this.rigidbody.isKinematic == false)
				{
					this.rigidbody.velocity = Vector3.zero;
				}
			}
		}
		if (AttackMode)
		{
            
			// For 5 s a fire shot spawns at AttackPoint whenever the cooldown passes 0.3 s; after
			// that the mode ends and flying2 resumes.
			if (f_AttackTime <= 5)
			{
				f_AttackTime += Time.deltaTime;
				f_AttackCoolTime += Time.deltaTime;
				if (f_AttackCoolTime > 0.3f)
				{
					f_AttackCoolTime = 0;
					rc_fireAttack.nextFree.transform.position = AttackPoint.position;
				}
			}
			else
			{
				AttackMode = false;
				f_AttackTime = 0;
				f_AttackCoolTime = 0;
				Duck.Play("flying2");
			}

		}
	}
    /// <summary>
    /// With LifeCount 3, the icon Life[2] is hidden, 2 lives remain and Rank.ReRun is called; at 1
    /// or less the game-over scene is shown instead.
    /// </summary>
    private void GameStateDie()
    {
        if (MonoSingleton<Rank>.inst.LifeCount > 1)
        {
            MonoSingleton<GameScene>.inst.Life[MonoSingleton<Rank>.inst.LifeCount - 1].SetActive(false);
            MonoSingleton<Rank>.inst.LifeCount--;
            MonoSingleton<Rank>.inst.ReRun();
        }
		else
		{
            // show endingscene
            GameOverScene.SetActive(true);
		}
    }
}
