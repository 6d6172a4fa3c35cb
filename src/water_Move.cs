/*
 * Scrolls this object along x each frame and wraps it once x reaches -55.998; it freezes only
 * while the game scene is active and paused.
 */
using UnityEngine;

public class water_Move : MonoBehaviour {
    public GameObject GameSceneObject;

	public float Speed = 0.05f;
	float fSpeed;

	void Start () 
	{
	
	}

	Transform tMyTrans;

	void OnEnable()
	{
		if(tMyTrans == null)
		{
			tMyTrans = this.transform;
		}
	}

	void Update ()
	{
        if (GameSceneObject.activeSelf == true)
		{
			if (MonoSingleton<GameScene>.inst.State != GameState.Pause) 
			{
				fSpeed = Speed;
			}
			else
				fSpeed = 0;
		}
        else
        {
            fSpeed = Speed;
        }
		// With the default Speed of 0.05, the argument is -0.005 per frame.
		tMyTrans.position = tMyTrans.position.pX(-fSpeed * 0.1f);

        if (tMyTrans.position.x <= -55.998f)
        {
            // The wrap adds twice 55.998: for example, x = -56.0 becomes 55.996.
            tMyTrans.position = tMyTrans.position.sX(tMyTrans.position.x + 55.998f + 55.998f);
        }
	}
}
