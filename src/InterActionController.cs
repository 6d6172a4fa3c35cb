using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs the Move, Rotate and Scale actions of its object in Index order: the lowest Index first, the
/// next one when all those before have stopped. isEnableAction runs them each time the object is enabled.
/// </summary>
public class InterActionController : MonoBehaviour
{
	public Vector3 InitPosition;
	public bool isEnableAction;

	public event System.Action OnInit;
	public event System.Action OnStop;

	MoveActionScript[] MoveAction;
	RotateActionScript[] RotateAction;
	ScaleActionScript[] ScaleAction;
	List<int> Indexes = new List<int>();
	int m_iStep;
	int m_iPlaying;

	/// <summary>
	/// The actions get their controller here, before their own OnEnable subscribes to it.
	/// </summary>
	void Awake()
	{
		InitPosition = transform.position;
		MoveAction = GetComponents<MoveActionScript>();
		RotateAction = GetComponents<RotateActionScript>();
		ScaleAction = GetComponents<ScaleActionScript>();
		for(int i=0; i<MoveAction.Length; i++) {
			MoveAction[i].controller = this;
			AddIndex(MoveAction[i].Index);
		}
		for(int i=0; i<RotateAction.Length; i++) {
			RotateAction[i].controller = this;
			AddIndex(RotateAction[i].Index);
		}
		for(int i=0; i<ScaleAction.Length; i++) {
			ScaleAction[i].controller = this;
			AddIndex(ScaleAction[i].Index);
		}
		Indexes.Sort();
	}

	void AddIndex(int index)
	{
		if(!Indexes.Contains(index)) {
			Indexes.Add(index);
		}
	}

	void OnEnable()
	{
		if(isEnableAction) {
			Action();
		}
	}

	public void Action()
	{
		m_iStep = 0;
		Play();
	}

	/// <summary>
	/// Starts every action whose Index is that of the current step.
	/// </summary>
	void Play()
	{
		if(m_iStep >= Indexes.Count) {
			return;
		}
		int index = Indexes[m_iStep];
		m_iPlaying = 0;
		for(int i=0; i<MoveAction.Length; i++) {
			if(MoveAction[i].Index == index) {
				m_iPlaying++;
				MoveAction[i].OnAction(0);
			}
		}
		for(int i=0; i<RotateAction.Length; i++) {
			if(RotateAction[i].Index == index) {
				m_iPlaying++;
				RotateAction[i].OnAction(0);
			}
		}
		for(int i=0; i<ScaleAction.Length; i++) {
			if(ScaleAction[i].Index == index) {
				m_iPlaying++;
				ScaleAction[i].OnAction(0);
			}
		}
	}

	/// <summary>
	/// An action reports its stop; with isInit the object goes back to InitPosition. When the last of
	/// the step has stopped, the next Index starts.
	/// </summary>
	public void OnActionStop(bool isInit)
	{
		if(isInit) {
			transform.position = InitPosition;
		}
		if(m_iPlaying > 0 && --m_iPlaying == 0) {
			m_iStep++;
			Play();
		}
	}
}
