/*
 * Scrolls the renderer's main texture sideways at ScrollSpeed per second while the main scene
 * object is active, wrapping to zero once past 1. At 0.5 one wrap takes about two seconds.
 */
using UnityEngine;

public class BG_Offset : MonoBehaviour {
    float Offset = 0;
    public float ScrollSpeed = 0.5f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (MonoSingleton<MainManager>.inst.Scene.activeSelf)
        {
            Offset = Offset + Time.deltaTime * ScrollSpeed;
            if (Offset > 1f)
            {
                renderer.material.mainTextureOffset = new Vector2(0, 0);
                Offset = 0;
            }
            else
                renderer.material.mainTextureOffset = new Vector2(Offset, 0);
        }
	}
    public void ResetOffset()
    {
        renderer.material.mainTextureOffset = new Vector2(0, 0);
        Offset = 0;
    }
}
