/*
 * Animates the title screen's three controls and hands over to the game scene. OnEnable hides AD
 * and resets the banner when AppJumpManager reports another app installed, then gives each control
 * a fixed move target. Play sends all three back toward their InitPosition, runs their actions,
 * and after one second activates MainManager's GameScene, deactivates TitleScene and restores the
 * fixed targets. AppJump opens that app's store page if it is missing and otherwise jumps to it;
 * OnDisable closes the banner.
 */
using UnityEngine;
using System.Collections;

public class TitleScene : MonoBehaviour 
{
	public InterActionController TitleBtn;
	public InterActionController CopyRight;
	public InterActionController AD;

	void Start () 
	{
		// Two plugin calls, each tagged with the scene name, run once, on the first frame this
		// component is active.
		IgaworksUnityPluginAOS.Adbrix.firstTimeExperience("TitleScene");
		IgaworksUnityPluginAOS.Adbrix.retention("TitleScene");
	}

	void OnEnable()
	{
        if (AppJumpManager.isInstalledApplication("com.zenlalix.ddungpang"))
        {
            AD.gameObject.SetActive(false);
            MonoSingleton<AdmobManager>.inst.BannerReset();
        }
		AD.GetComponent<MoveActionScript>().vMoveTargetPosition = new Vector3(0,-10f,-55f);
		CopyRight.GetComponent<MoveActionScript>().vMoveTargetPosition = new Vector3(0,-19f,-60f);
		TitleBtn.GetComponent<MoveActionScript>().vMoveTargetPosition = new Vector3(0,7.5f,0);
	}

	IEnumerator Play()
	{
		// Targets are swapped before Action so that each control moves toward its InitPosition.
		TitleBtn.GetComponent<MoveActionScript>().vMoveTargetPosition = TitleBtn.InitPosition;
		AD.GetComponent<MoveActionScript>().vMoveTargetPosition = AD.InitPosition;
		CopyRight.GetComponent<MoveActionScript>().vMoveTargetPosition = CopyRight.InitPosition;

		TitleBtn.Action();
		AD.Action();
		CopyRight.Action();

		yield return new WaitForSeconds(1.0f);

		MonoSingleton<MainManager>.inst.GameScene.SetActive(true);
		MonoSingleton<MainManager>.inst.TitleScene.SetActive(false);
        // These are the same fixed targets OnEnable sets, so they are in place again for the next
        // showing.
        AD.GetComponent<MoveActionScript>().vMoveTargetPosition = new Vector3(0, -10f, -55f);
        CopyRight.GetComponent<MoveActionScript>().vMoveTargetPosition = new Vector3(0, -19f, -60f);
        TitleBtn.GetComponent<MoveActionScript>().vMoveTargetPosition = new Vector3(0, 7.5f, 0);
	}

    void AppJump()
    {
        if (!AppJumpManager.isInstalledApplication("com.zenlalix.ddungpang"))
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.zenlalix.ddungpang");
        }
        else
            AppJumpManager.anotherAppJump("com.zenlalix.ddungpang");
    }

	void OnDisable()
	{
		MonoSingleton<AdmobManager>.inst.BannerClose ();
	}
}
