/*
 * Runs the ultrasound step from a child collider of a dragged parent, with press and release
 * arriving through OnParentPressed and OnParentRelease. Entering a trigger tagged "UltraSound"
 * locks the tool and glides it to the target, and 0.5 s later the green circle shows. One second
 * after that, the UltraSoundScene panel is pushed on GameNavigationController. At two seconds, the
 * tool returns to the table and "MeasurementTap" is enabled.
 */
using UnityEngine;

public class ApplyUltraSoundTool : MonoBehaviour
{
	private void Start()
	{
		this.ultraSoundDone = false;
	}

	public void OnParentPressed()
	{
		if (!this.ultraSoundDone)
		{
			this.gesture.SetActive(false);
		}
		this.ultraSoundToolOnTable.SetActive(false);
		this.ultraSoundToolOnScreen.SetActive(true);
		base.transform.parent.gameObject.GetComponent<TweenScale>().enabled = false;
		this.gesture.SetActive(false);
		this.pressed = true;
	}

	public void OnParentRelease()
	{
		if (!this.ultraSoundDone)
		{
			this.gesture.SetActive(true);
			this.ultraSoundToolOnTable.SetActive(true);
			this.ultraSoundToolOnScreen.SetActive(false);
		}
		this.pressed = false;
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "UltraSound")
		{
			this.ultraSoundDone = true;
			base.gameObject.GetComponent<BoxCollider>().enabled = false;
			base.transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
			base.transform.parent.gameObject.GetComponent<UIDragObject>().enabled = false;
			base.transform.parent.gameObject.GetComponent<ToolController>().enabled = false;
			// The destination is 0.01 left of and 0.2 below the trigger, with z forced to 0.
			Vector3 vector = new Vector3(other.transform.position.x - 0.01f, other.transform.position.y - 0.2f, 0f);
			TweenPosition.Begin(base.transform.parent.gameObject, 0.7f, vector, true);
			base.Invoke("ActiveGreenCircle", 0.5f);
		}
	}

	private void ActiveGreenCircle()
	{
		this.greenCircle.SetActive(true);
		// Both timers start together, so the tool resets one second after the panel push, 2.5 s
		// after contact overall.
		base.Invoke("PushThePanel", 1f);
		base.Invoke("DisableUltraSound", 2f);
	}

	private void PushThePanel()
	{
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.UltraSoundScene);
	}

	private void DisableUltraSound()
	{
		this.greenCircle.SetActive(false);
		this.ultraSoundToolOnTable.SetActive(true);
		this.ultraSoundToolOnScreen.SetActive(false);
		base.transform.parent.gameObject.GetComponent<ToolController>().enabled = true;
		base.SendMessageUpwards("EnableNextItem", "MeasurementTap");
	}

	public GameObject gesture;

	private bool pressed;

	private bool ultraSoundDone;

	public GameObject ultraSoundToolOnTable;

	public GameObject ultraSoundToolOnScreen;

	public GameObject greenCircle;
}
