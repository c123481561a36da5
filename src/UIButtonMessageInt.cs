/*
 * An NGUI button component that calls functionName through SendMessage, passing num, when the
 * trigger set in the Inspector fires. It sends either to the target alone or to the target and all
 * of its children. Unlike Btn_Stage it has no lock, so every enabled instance sends.
 */
using UnityEngine;

/// <summary>
/// Sends the specified message with an integer argument to the target when the chosen trigger fires.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class UIButtonMessageInt : MonoBehaviour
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
	
	public int num = 0;

		public GameObject target;
		public string functionName;
		public Trigger trigger = Trigger.OnClick;
		public bool includeChildren = false;

	bool mStarted = false;

	void Start() { mStarted = true; }

	/// <summary>
	/// mStarted keeps this from firing before Start; later enables replay the current hover state.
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
	// Deselection always acts as hover-out; selection acts as hover-in only under the controller
	// scheme.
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
		if (string.IsNullOrEmpty(functionName)) return;
		// The fallback is kept in target, so later sends skip this check.
		if (target == null) target = gameObject;

		if (includeChildren)
		{
			Transform[] transforms = target.GetComponentsInChildren<Transform>();
			for (int i = 0, imax = transforms.Length; i < imax; ++i)
			{
				Transform t = transforms[i];
				// DontRequireReceiver means objects without the method are passed over without an
				// error.
				t.gameObject.SendMessage(functionName, num, SendMessageOptions.DontRequireReceiver);
			}
		}
		else target.SendMessage(functionName, num, SendMessageOptions.DontRequireReceiver);
	}
}
