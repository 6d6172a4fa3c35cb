/*
 * Holds references to the scenes and the shared audio source, and in Awake caps the frame rate at
 * 60 and turns off multitouch. On pause it calls Character.Btn_Pause when both the game scene and
 * the character are active; otherwise it shows the Stop overlay. In both cases it freezes time,
 * and Play hides Stop and sets the time scale back to 1.
 */
using UnityEngine;
public class MainManager : MonoSingleton<MainManager> {
	public GameObject PrologScene;
	public GameObject Scene;
	public GameObject TitleScene;
	public GameObject GameScene;
	public GameObject GameOverScene;
	public Transform TreeObject;
	public GameObject RollingMap;
	public AudioSource AudioManager;
	public GameObject Ending;
	public BGScript BG;
	public GameObject Stop;
	public int ContinueCount;
	public int GameOverCount;

    void Awake()
    {
        Application.targetFrameRate = 60;
        Input.multiTouchEnabled = false;
    }
	// Use this for initialization
	void Start () {
        VungleAndroid.init("YOUR_VUNGLE_APP_ID");
	}
	
	// Update is called once per frame
	void Update () {
	}
	void Btn_Ending() {
		GameOverScene.SetActive(true);
		Ending.SetActive(false);
	}
	void Play() {
		Stop.SetActive(false);
		Time.timeScale = 1f;
	}
	void OnApplicationPause() {
		if(!GameScene.activeSelf){
			Stop.SetActive(true);
		}else{
			if(MonoSingleton<Character>.inst.gameObject.activeSelf) {
				MonoSingleton<Character>.inst.Btn_Pause();
			}else {
				Stop.SetActive(true);
			}
		}
		Time.timeScale = 0f;
	}
	void Ranking() {
		MonoSingleton<GoogleRank>.inst.ShowLeaderboardView();
		
	}
}
