using UnityEngine;

//************************************************************
//! @brief	入力：one finger on the touch screen read as a button with a position
//!
//! Worked out once per frame from Input's touches (by Time.frameCount): the first call
//! of a frame reads the touches, later calls of the same frame give the same answers.
//! GlobalDataManage calls UpdateFrame every frame so that no press goes unseen.
//! Positions are screen pixels with the origin at the bottom left, like Touch.position.
//************************************************************
public static class InputManage
{
	//! @brief	Share of the way the filtered position moves toward the finger each frame
	const float g_PosFilter		= 0.5f;
	//! @brief	Share of this frame's movement taken into the flick speed each frame
	const float g_AccFilter		= 0.5f;
	//! @brief	A press that strays farther than this share of the screen's shorter side is a drag, not a tap
	const float g_DragRange		= 0.03f;

	//! @brief	Frame the state was last worked out in
	static int		m_Frame			= -1;
	//! @brief	Finger followed as the button; -1 when none is down
	static int		m_FingerId		= -1;
	//! @brief	Button states of this frame
	static bool		m_Hold			= false;
	static bool		m_Trigger		= false;
	static bool		m_Release		= false;
	static bool		m_Click			= false;
	//! @brief	The press has strayed beyond the tap range
	static bool		m_Drag			= false;
	//! @brief	A second finger touched during the press while multi-touch was on
	static bool		m_Gesture		= false;
	//! @brief	Multi-touch on: a second finger makes the press a gesture (pinch), never a tap
	static bool		m_MultiTouch	= false;
	//! @brief	Finger position, filtered position, touch-down position, flick speed
	static Vector3	m_PosRaw		= Vector3.zero;
	static Vector3	m_Pos			= Vector3.zero;
	static Vector3	m_ClickPos		= Vector3.zero;
	static Vector3	m_AccVec		= Vector3.zero;


	//! @brief	Held: true from the frame the finger touches down until the frame before it lifts
	public static bool GetButtonHold()
	{
		UpdateFrame();
		return m_Hold;
	}

	//! @brief	Pressed: true only in the frame the finger touches down
	public static bool GetButtonTrigger()
	{
		UpdateFrame();
		return m_Trigger;
	}

	//! @brief	Released: true only in the frame the finger lifts (hold is false then)
	public static bool GetButtonRelease()
	{
		UpdateFrame();
		return m_Release;
	}

	//! @brief	Tapped: true in the release frame of a press that stayed within the tap range
	//! (and, with multi-touch on, had no second finger)
	public static bool GetButtonClick()
	{
		UpdateFrame();
		return m_Click;
	}

	//! @brief	Filtered finger position in screen pixels: follows the finger halfway each frame,
	//! starts at the touch-down point, stays where it was after the release
	public static Vector3 GetScreenPos()
	{
		UpdateFrame();
		return m_Pos;
	}

	//! @brief	Finger position in screen pixels as the touch gives it (the release point in the
	//! release frame, kept after it)
	public static Vector3 GetScreenPosRaw()
	{
		UpdateFrame();
		return m_PosRaw;
	}

	//! @brief	Touch-down point of the current or last press in screen pixels
	public static Vector3 GetClickPosRaw()
	{
		UpdateFrame();
		return m_ClickPos;
	}

	//! @brief	Flick speed in screen pixels per frame (x to the right, y up): the finger's
	//! movement per frame, filtered; in the release frame it is the speed the finger left with
	public static Vector3 GetAccVec()
	{
		UpdateFrame();
		return m_AccVec;
	}

	//! @brief	Multi-touch on or off (off at first). Off: other fingers are ignored.
	//! On: a second finger during a press makes it a gesture, so its release is no tap.
	public static void SetMultiTouchEnable(bool enable)
	{
		m_MultiTouch = enable;
	}

	//! @brief	Works out this frame's state once; later calls in the same frame do nothing
	public static void UpdateFrame()
	{
		int frame = Time.frameCount;
		if (frame == m_Frame) {
			return;
		}
		// The frame count went back: a fresh world, so nothing is held any more.
		if (frame < m_Frame) {
			Clear();
		}
		m_Frame		= frame;
		m_Trigger	= false;
		m_Release	= false;
		m_Click		= false;

		Touch[] touches = Input.touches;

		if (m_Hold) {
			int idx = FindFinger(touches, m_FingerId);
			if (idx < 0) {
				// The finger is gone without an end phase: released where it was last seen.
				Release(true);
			}
			else {
				Touch touch = touches[idx];
				bool ended = (TouchPhase.Ended == touch.phase || TouchPhase.Canceled == touch.phase);
				Move(ToVector3(touch.position), ended);
				if (m_MultiTouch && touches.Length >= 2) {
					m_Gesture = true;
				}
				if (ended) {
					Release(TouchPhase.Ended == touch.phase);
				}
			}
		}
		else {
			// A press starts only with a finger touching down now.
			for (int i = 0; i < touches.Length; i++) {
				if (TouchPhase.Began == touches[i].phase) {
					Press(touches[i], touches.Length);
					break;
				}
			}
		}
	}

	//! @brief	Touch-down of the followed finger
	static void Press(Touch touch, int touch_count)
	{
		m_FingerId	= touch.fingerId;
		m_Hold		= true;
		m_Trigger	= true;
		m_Drag		= false;
		m_Gesture	= m_MultiTouch && touch_count >= 2;
		m_PosRaw	= ToVector3(touch.position);
		m_Pos		= m_PosRaw;
		m_ClickPos	= m_PosRaw;
		m_AccVec	= Vector3.zero;
	}

	//! @brief	Movement of the followed finger
	static void Move(Vector3 pos, bool is_release)
	{
		Vector3 delta	= pos - m_PosRaw;
		m_PosRaw		= pos;
		m_Pos			+= (m_PosRaw - m_Pos) * g_PosFilter;
		// A lift where the finger last stood keeps the speed it moved with until then.
		if (!is_release || delta.sqrMagnitude > 0f) {
			m_AccVec	+= (delta - m_AccVec) * g_AccFilter;
		}
		float range		= Mathf.Min(Screen.width, Screen.height) * g_DragRange;
		if ((m_PosRaw - m_ClickPos).sqrMagnitude > range * range) {
			m_Drag		= true;
		}
	}

	//! @brief	Lift of the followed finger; a cancelled touch is never a tap
	static void Release(bool can_click)
	{
		m_Hold		= false;
		m_Release	= true;
		m_Click		= can_click && !m_Drag && !m_Gesture;
		m_FingerId	= -1;
	}

	//! @brief	Everything back to no finger down
	static void Clear()
	{
		m_FingerId	= -1;
		m_Hold		= false;
		m_Trigger	= false;
		m_Release	= false;
		m_Click		= false;
		m_Drag		= false;
		m_Gesture	= false;
		m_MultiTouch	= false;
		m_PosRaw	= Vector3.zero;
		m_Pos		= Vector3.zero;
		m_ClickPos	= Vector3.zero;
		m_AccVec	= Vector3.zero;
	}

	static int FindFinger(Touch[] touches, int finger_id)
	{
		for (int i = 0; i < touches.Length; i++) {
			if (finger_id == touches[i].fingerId) {
				return i;
			}
		}
		return -1;
	}

	static Vector3 ToVector3(Vector2 pos)
	{
		return new Vector3(pos.x, pos.y, 0f);
	}
}
