/*
 * Scrolls a track object and uses its rounded x position as a timeline for spawning. Once
 * GameSceneObject has been active, Update raises the trees on entering Ready and steps this
 * transform during Play until it reaches -1700. While x is above -1590, it fires sea attacks and
 * Warnning coroutines when x hits computed marks; past that, it activates RollingMap. OnEnable
 * records the start position, and OnDisable restores it and zeroes three counters.
 */
using UnityEngine;

public class TreeMove : MonoSingleton<TreeMove> {
    /// <summary>
    /// Latched to true the first time GameSceneObject is active and never cleared here.
    /// </summary>
    private bool GameStart;

    public GameObject GameSceneObject;
    public ObjectManager M_Object;
	public GameObject RollingMap;
	public MoveActionScript[] Tree_Object;

    void OnEnable()
	{
        if(tMyTrans == null)
		{
			tMyTrans = this.transform;
		}
        Ori_Pos = tMyTrans.position;
	}

    void OnDisable()
    {
        ObjectCount = 0;
        SeaAttackCount = 0;
        Count = 0;
        tMyTrans.position = Ori_Pos;
    }

	void Update()
	{
        if (GameSceneObject.activeSelf == true)
        {
            if (GameStart == false)
                GameStart = true;
        }
        if (GameStart == true)
        {
            // The fTime check makes this run once per Ready: after the loop sets every fTime to
            // 0.2, the condition fails.
            if (MonoSingleton<GameScene>.inst.State == GameState.Ready && Tree_Object[0].fTime != 0.2f)
            {
                for (int a = 0; a < Tree_Object.Length; a++)
                {
                    Tree_Object[a].fTime = 0.2f;
                    Tree_Object[a].vMoveTargetPosition = Tree_Object[a].vMoveTargetPosition.sY(2);
                    Tree_Object[a].GetComponent<InterActionController>().Action();
                }
            }
            if (MonoSingleton<GameScene>.inst.State == GameState.Play)
            {
                // Every mark compares Mathf.Round of x. With pX(-0.125f) steps, the rounded value
                // stays on one integer for several frames, so each mark moves its counter on to
                // change the next target.
                if (Mathf.Round(tMyTrans.position.x) >= -1700)
                {
                    tMyTrans.position = tMyTrans.position.pX(-0.125f);
                }
            }
            if (Mathf.Round(tMyTrans.position.x) >= -1590f)
            {
                // Sea attacks fall at -90, -150, -210 and so on, 60 apart; incrementing
                // SeaAttackCount moves the target on, so each mark fires once.
                if (Mathf.Round(tMyTrans.position.x) == -90 - (60 * SeaAttackCount))
                {
                    MonoSingleton<ObjectManager>.inst.OnSeaAttack(new Vector3(50, -18f, 80f));
                    SeaAttackCount++;
                }
                // For ObjectCount 0, the marks run -520, -540, -560, -580 and -600 as Count goes
                // from 0 to 4. At Count 4, rich_in blocks further warnings until the reset below.
                if ((Mathf.Round(tMyTrans.position.x) == -520 - (120 * ObjectCount) + (-20 * Count)) && rich_in == false)
                {
                    if (Count < 4)
                        Count++;
                    else
                        rich_in = true;
                    // The first ten blocks pass ObjectCount + 2, giving 2 to 11. After that the
                    // argument is random from 0 to 11, because the int Random.Range excludes its
                    // maximum.
                    if (ObjectCount < 10)
                        M_Object.StartCoroutine("Warnning", ObjectCount + 2);
                    else
                        M_Object.StartCoroutine("Warnning", UnityEngine.Random.Range(0, 12));
                }
                // At -600 - 120 * ObjectCount, the same frame that fires the block's last warning
                // resets Count and rich_in and moves to the next block, whose first mark is 120
                // lower.
                if (Mathf.Round(transform.position.x) == -600 - (120 * ObjectCount))
                {
					Count = 0;
                    rich_in = false;
                    ObjectCount++;
                }
            }
            else if (RollingMap.activeSelf == false)
            {
                // RollingMap is activated once; afterwards the activeSelf check skips this branch.
                if (Mathf.Round(tMyTrans.position.x) <= -1590f)
                {
                    RollingMap.SetActive(true);
                }
            }
        }
	}

    int SeaAttackCount;
    int ObjectCount;
    Vector3 Ori_Pos;
    int Count;
    bool rich_in;

    Transform tMyTrans;
}
