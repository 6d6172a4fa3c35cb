/*
 * Rotates a transform's Euler angles by Amount degrees along AxisVec over fTime seconds, eased by
 * EaseType. Progress comes from scaled frame time or, with isAffectTimeScale set, from the
 * real-time clock. At each cycle end looptype decides whether to stop, restart or reverse.
 * OnActionStop ends playback, reports isInit to the InterActionController and, with isOffActive,
 * deactivates the controller's GameObject.
 */
using UnityEngine;
using System;

[Serializable]
public class RotateActionScript: MonoBehaviour
{
	public float fTime = 1f;
	public float Amount = 360;
	public Vector3 AxisVec = Vector3.forward;
	public AnimationCurve EaseType = AnimationCurve.Linear(0, 0, 1, 1);
	
	public int Index;
    public float fEndTime;
	public LOOPTYPE looptype;
	public Transform tTargetTransform;
	public bool isInit = false;
	public bool isColliderOff = true;
	
	public bool isAffectTimeScale;
	
	public bool isOffActive;
	[HideInInspector]
	public InterActionController controller;
	
	private bool isPlay;
    // Local time Variables
    private float m_fTimer;
    private float m_fCurrentTime;
    private float m_fTotalTimer;
    private float m_fAmount;
    private float m_fStartTime;
    private float m_fTotalStartTime;
    private Vector3 startEulerAngle;
    private float easeTime;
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
		
	/// <summary>
	/// The target is resolved before its angles are read. Amount is copied here, so changing it
	/// mid-run has no effect until the next call.
	/// </summary>
	public void OnAction(float _delay)
    {
		if (tTargetTransform == null)
        {
            tTargetTransform = transform;
		}
		
        isPlay = true;
        isReverse = false;
		m_fTimer = 0;
		m_fTotalTimer = 0;
        m_fAmount = Amount;
        startEulerAngle = tTargetTransform.eulerAngles;
        m_fDelay = _delay;
        m_fCurrentTime = 0;

		// At Time.time 0 the base is 0, so a real-time delay is measured from zero and not from
		// now.
		if(Time.time == 0)
		{
			m_fStartTime = Time.time;
		}
		else
		{
			m_fStartTime = Time.realtimeSinceStartup;
		}
    }
	
    public void OnActionStop()
    {
        isPlay = false;
		controller.OnActionStop(isInit);
        if (isOffActive == true)
        {
            controller.gameObject.SetActive(false);
        }
    }
    
    bool isReverse;

    void Update()
    {
        if (isPlay == true)
		{
			if(isAffectTimeScale == false)
			{
				if( m_fDelay > 0)
				{
					m_fDelay -= Time.deltaTime;
					return;
				}
				
				
				if(!isReverse)
				{
					m_fTimer += Time.deltaTime / fTime;
				}
				else
				{
					m_fTimer -= Time.deltaTime / fTime;
				}
				
				m_fCurrentTime += Time.deltaTime / fTime;
				
				m_fTotalTimer += Time.deltaTime ;
			}
			else
			{
				// Real-time mode waits until m_fDelay seconds have passed since the base. It then
				// sets m_fDelay to -1 so the base is reset only once.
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
			
	
			// Zero or negative fTime completes the cycle in the same frame, replacing the result
			// of dividing by it.
			if(fTime <= 0)
	        {
				m_fTimer = 1;
	            m_fCurrentTime = 1;
	        }
				
							
			easeTime = EaseType.Evaluate(m_fTimer);
			
			// Angles are set absolutely from the start. With Amount 360, AxisVec forward and an
			// eased value of 0.5, z becomes the start z plus 180.
			tTargetTransform.eulerAngles = AxisVec * (m_fAmount * easeTime) + startEulerAngle;


			
			
	        if (m_fCurrentTime >= 1f)
	        {				
				if(looptype == LOOPTYPE.oneShot)
				{
					OnActionStop();
				}
				else if(looptype == LOOPTYPE.loop)
				{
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
					// The assignment inside the test flips direction. A reverse pass restarts at
					// 1, so the rotation unwinds back toward the start.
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
					
					
					// Total time counts the whole run, so fEndTime can span many cycles.
					if( m_fTotalTimer >= fEndTime && fEndTime != -1)
					{
						OnActionStop();
					}
				}
			}
		}
    }
}
