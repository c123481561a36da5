/*
 * A stage-select button that shows its stage number and locks itself unless that stage is at most
 * one past the saved highest cleared stage. When its chosen NGUI event fires, it sends
 * functionName with num to the target. Start sets the Cango flag that Send checks, so nothing is
 * sent before Start has run.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class Btn_Stage : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		OnDoubleClick,
	}
	public UILabel Label_StageNumber;
	public GameObject LockImg;

	public int num = 0;
	bool Cango;

	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren = false;

	bool mStarted = false;

	void Start()
	{
		Cango = false;
		Label_StageNumber.text =""+ num;
		// Example: with maxclearstage 3, num 4 opens (3+1 >= 4) and num 5 shows LockImg.
		if (DataManager.Instance.gameData.maxclearstage+1 >= num) {
			LockImg.SetActive(false);
			Cango = true;		
		}
		else {
			LockImg.SetActive(true);		
			Cango = false;
				}
		mStarted = true;
	}

	/// <summary>
	/// After Start, re-enabling replays the current hover state so the hover triggers stay in step
	/// with the pointer.
	/// </summary>
	void OnEnable() { if (mStarted) OnHover(UICamera.IsHighlighted(gameObject)); }

	void OnHover(bool isOver)
	{
		if (enabled)
		if ((isOver && trigger == Trigger.OnMouseOver) ||
		    (!isOver && trigger == Trigger.OnMouseOut))
		{
			Send();
		}
	}

	void OnPress (bool isPressed)
	{
		if (enabled) 
		if ((isPressed && trigger == Trigger.OnPress) ||
		    (!isPressed && trigger == Trigger.OnRelease))
		{
			Send();
		}
	}

	void OnSelect (bool isSelected)
	{
		// Deselection always counts as hover-out; selection counts as hover-in only under the
		// controller scheme.
		if (enabled)
		if (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller)
			OnHover(isSelected);
	}
	
	void OnClick () { if (enabled && trigger == Trigger.OnClick) Send(); }

	void OnDoubleClick () { if (enabled && trigger == Trigger.OnDoubleClick) Send(); }

	/// <summary>
	/// Send the notification.
	/// </summary>

	void Send ()
	{
		// A locked stage, or no function name, sends nothing, whatever the trigger.
		if (!Cango || string.IsNullOrEmpty(functionName)) return;
		// The fallback is stored in target, so later sends go straight to this object.
		if (target == null) target = gameObject;

		if (includeChildren)
		{
			// GetComponentsInChildren includes the target's own Transform, so the target gets the
			// message as well as its children.
			Transform[] transforms = target.GetComponentsInChildren<Transform>();
			for (int i = 0, imax = transforms.Length; i < imax; ++i)
			{
				Transform t = transforms[i];
				t.gameObject.SendMessage(functionName, num, SendMessageOptions.DontRequireReceiver);
			}
		}
		else target.SendMessage(functionName, num, SendMessageOptions.DontRequireReceiver);
	}
}
