/*
 * Tweens a transform's local scale from its value when OnAction runs to vTargetScale over fTime
 * seconds, eased by EaseType. Update takes progress from scaled frame time or, with
 * isAffectTimeScale set, from the real-time clock. At each cycle end it stops, restarts or
 * reverses according to looptype. OnActionStop ends playback, reports isInit to the
 * InterActionController and, with isOffActive, deactivates the controller's GameObject.
 */
using UnityEngine;
using System;


[Serializable]
public class ScaleActionScript: MonoBehaviour
{
	public int Index;
	
	public LOOPTYPE looptype;
     public float fEndTime;
	public Transform tTargetTransform;
	
	public bool isInit = false;
	
	public bool isAffectTimeScale;

	public bool isOffActive;
	[HideInInspector]
	public InterActionController controller;
	
	private bool isPlay;
	
	public float fTime = 1f;
	
	public AnimationCurve EaseType = AnimationCurve.Linear(0, 0, 1, 1);
	
	public Vector3 vTargetScale = Vector3.one;
     // Local time Variables
     private Vector3 vStartScale;
     private Vector3 vEndScale;
     private float m_fTimer;
     /// <summary>
     /// Rises from 0 to 1 each cycle even in reverse passes, so it alone decides when a cycle ends.
     /// </summary>
     private float m_fCurrentTime;
     /// <summary>
     /// Seconds across all cycles, checked against fEndTime; an fEndTime of -1 never stops the
     /// tween.
     /// </summary>
     private float m_fTotalTimer;
     private float m_fStartTime;
     private float m_fTotalStartTime;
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
		if (tTargetTransform == null)
        {
            tTargetTransform = transform;
		}
        vEndScale = vTargetScale;
        isPlay = true;
        isReverse = false;
        m_fTimer = 0;
        m_fCurrentTime = 0;
		m_fTotalTimer = 0;
        // Read at call time, so a second OnAction starts from whatever scale is current.
        vStartScale = tTargetTransform.localScale; 
        m_fDelay = delay;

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
				if(m_fDelay > Time.realtimeSinceStartup - m_fStartTime)
				{
					return;
				}
				
				// -1 marks the delay as elapsed so the base time resets only once; later frames
				// measure from that moment.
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
			
	
			// Zero or negative fTime ends the cycle at once, overwriting the division result.
			if(fTime <= 0)
	        {
				m_fTimer = 1;
	            m_fCurrentTime = 1;
	        }
				
			
			
			float f = EaseType.Evaluate(m_fTimer);
			tTargetTransform.localScale = Scale(vStartScale, vEndScale, f);
		
			
	        if (m_fCurrentTime >= 1f)
	        {			   
				if(looptype == LOOPTYPE.oneShot)
				{
					OnActionStop();
				}
				else if(looptype == LOOPTYPE.loop)
				{
					// Restarting at 0 snaps back to vStartScale on the next frame. With fTime 1
					// and fEndTime 2, the tween stops after about two cycles.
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
					// The assignment flips direction inside the test; reversing restarts at 1 and
					// runs back toward the start scale.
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
    /// Unclamped linear interpolation. Start (1,1,1), end (2,2,2) and timer 0.5 give (1.5,1.5,1.5),
    /// and curve values above 1 overshoot.
    /// </summary>
    private Vector3 Scale(Vector3 start, Vector3 end, float timer)
    {
        return (end - start) * timer + start;
    }
}
