/*
 * Tweens a transform's position from where it stands when OnAction runs to vMoveTargetPosition
 * over fTime seconds, shaping progress with the EaseType curve. Update takes progress from scaled
 * frame time, or from the real-time clock when isAffectTimeScale is set. It applies the eased
 * value and then ends, restarts or reverses each cycle according to looptype. Stopping goes
 * through OnActionStop, which reports to the InterActionController, and the controller's OnInit
 * and OnStop events also call it while the component is enabled.
 */
using UnityEngine;
using System;



[Serializable]
public class MoveActionScript: MonoBehaviour
{
	public float fTime = 1f;
	
	public AnimationCurve EaseType = AnimationCurve.Linear(0, 0, 1, 1);
	
	public Vector3 vMoveTargetPosition = Vector3.zero;
	
	public int Index;
	
	public LOOPTYPE looptype;
	
	public float fEndTime;
	
	public bool isLocalSpace;
	
	public Transform tTargetTransform;
	
	public bool isInit = false;
	
	public bool isAffectTimeScale;
	
	public bool isOffActive;
	
	[HideInInspector]
	public InterActionController controller;
	
	public bool isPlay;
    // Local time Variables
    private Vector3 vStartPosition;
    private Vector3 vEndPosition;
    /// <summary>
    /// Input to the ease curve; in a pingpong reverse pass it counts down from 1.
    /// </summary>
    private float m_fTimer;
    /// <summary>
    /// Cycle progress that only rises, so reaching 1 ends the cycle whichever way m_fTimer runs.
    /// </summary>
    private float m_fCurrentTime;
    /// <summary>
    /// Seconds since the run began; loop and pingpong stop once it reaches fEndTime, and fEndTime
    /// of -1 means never.
    /// </summary>
    private float m_fTotalTimer;
    private float m_fStartTime;
    private float m_fTotalStartTime;
    private float easeTime;
    /// <summary>
    /// In scaled mode, the seconds still to wait. In real-time mode it is compared with elapsed
    /// time, then set to -1 to mark the wait as over.
    /// </summary>
    private float m_fDelay;


    #region Event
    private void OnEnable()
    {
		controller.OnInit += OnActionStop;
        controller.OnStop += OnActionStop;
    }

	private void OnDisable()
	{
		controller.OnInit -= OnActionStop;
		controller.OnStop -= OnActionStop;
	}
    #endregion

    public void OnAction(float delay)
    {	
		
        isPlay = true;
        isReverse = false;
		m_fTimer = 0;
		m_fTotalTimer = 0;
        vEndPosition = vMoveTargetPosition;
        m_fDelay = delay;
        m_fCurrentTime = 0;

		// With Time.time at 0 the base is 0, so a real-time delay is measured from zero and not
		// from now.
		if(Time.time == 0)
		{
			m_fStartTime = Time.time;
		}
		else
		{
			m_fStartTime = Time.realtimeSinceStartup;
		}

        if (tTargetTransform == null)
        {
            tTargetTransform = transform;

            // The start is read from the transform at call time, so a second OnAction tweens from
            // the current position.
            if (isLocalSpace == false)
            {
                vStartPosition = tTargetTransform.position;
            }
            else
            {
                vStartPosition = tTargetTransform.localPosition;
            }
        }
        else
        {
            if (isLocalSpace == false)
            {
                vStartPosition = tTargetTransform.position;
            }
            else
            {
                vStartPosition = tTargetTransform.localPosition;
            }
        }
    }

    public void OnActionStop()
    {
        isPlay = false;
        controller.OnActionStop(isInit);

        if (isOffActive)
        {
            controller.gameObject.SetActive(false);
        }
    }
    
    
    bool isReverse;
	
	void Update()
	{
		if(isPlay)
		{
			if(isAffectTimeScale == false)
			{
				if( m_fDelay > 0)
				{
					m_fDelay -= Time.deltaTime;
					return;
				}
				
				if(isReverse)
				{
					m_fTimer -= Time.deltaTime / fTime;
				}
				else
				{
					m_fTimer += Time.deltaTime / fTime;
				}
				
				m_fCurrentTime += Time.deltaTime / fTime;
				
				m_fTotalTimer += Time.deltaTime ;
			}
			else
			{
				if(m_fDelay > Time.realtimeSinceStartup - m_fStartTime)
				{
					return;
				}
				
				if(m_fDelay != -1)
				{
					m_fDelay = -1;
					m_fStartTime = Time.realtimeSinceStartup;
					m_fTotalStartTime = m_fStartTime;
				}
				
				if(!isReverse)
				{
					m_fTimer = (Time.realtimeSinceStartup - m_fStartTime) / fTime;
				}
				else
				{
					m_fTimer = 1f - ((Time.realtimeSinceStartup - m_fStartTime) / fTime);
				}
				
				m_fCurrentTime = (Time.realtimeSinceStartup - m_fStartTime) / fTime;
				
				m_fTotalTimer = Time.realtimeSinceStartup - m_fTotalStartTime ;
			}
			
			
			
			// Zero or negative fTime finishes the cycle in one frame, overwriting the result of
			// dividing by it above.
			if(fTime <= 0)
			{
				m_fCurrentTime = 1;
				m_fTimer = 1;
			}
			
			
			easeTime = EaseType.Evaluate(m_fTimer);


            if (isLocalSpace == false)
            {

                tTargetTransform.position = Move(vStartPosition, vEndPosition, easeTime);
            }
            else
            {
                tTargetTransform.localPosition = Move(vStartPosition, vEndPosition, easeTime);
            }


			
			
			if(m_fCurrentTime >= 1f)
			{
					
				if(looptype == LOOPTYPE.oneShot)
				{
                    OnActionStop();
				}
				else if(looptype == LOOPTYPE.loop)
				{
					// Restarting at 0 snaps back to the start position on the next frame. With
					// fTime 1 and fEndTime 3, the tween stops after about three cycles.
					m_fTimer = 0;
					m_fCurrentTime = 0;
					m_fStartTime = Time.realtimeSinceStartup;
					
					if( m_fTotalTimer >= fEndTime && fEndTime != -1)
					{
						OnActionStop();
					}
				}
				else if(looptype == LOOPTYPE.pingpong)
				{		
					// The assignment flips the direction and tests the new value. Entering a
					// reverse pass restarts m_fTimer at 1, and leaving one restarts it at 0.
					if(isReverse = !isReverse)
					{
						m_fTimer = 1;
					}
					else
					{
						m_fTimer = 0;
					}
					
					m_fCurrentTime = 0; 
					m_fStartTime = Time.realtimeSinceStartup;
					
					
					if( m_fTotalTimer >= fEndTime && fEndTime != -1)
					{
						OnActionStop();
					}
				}
			}
		}
	}

	/// <summary>
	/// Unclamped linear interpolation, so curve values outside 0 to 1 overshoot. Start (0,0,0), end
	/// (10,0,0) and timer 0.25 give (2.5,0,0).
	/// </summary>
	private Vector3 Move(Vector3 start, Vector3 end, float timer)
	{
		return (end - start) * timer + start;
	}



}
