/*
 * Holds static helpers for strict point-in-rectangle tests, degree-angle wrapping and stepping,
 * picking a random item, finding a named child, and setting text. NormalizeAngDeg wraps an angle
 * into [0, 360) and SignHalfAngDeg shifts a difference into roughly [-180, 180]. The approach and
 * difference helpers combine the two to get the shortest signed turn. SetText converts a text
 * sprite to a SysFontText child on its first call and only updates that child afterwards.
 */
using System;
using UnityEngine;

/// @brief	汎用ユーティリティ
public class Utility
{
	/// @brief 矩形判定
	public static bool CheckRect(float x, float y, Rect r)
	{
		float sx = x - r.x;
		float sy = y - r.y;
		// The test is strict, so a point exactly on an edge counts as outside.
		return 0 < sx && sx < r.width && 0 < sy && sy < r.height;
	}
	/// @brief 矩形判定
	public static bool CheckRect(Vector2 v, Rect r)
	{
		float sx = v.x - r.x;
		float sy = v.y - r.y;
		return 0 < sx && sx < r.width && 0 < sy && sy < r.height;
	}

	//! @param	deg	計算目標角度
	//! @return	正規化角度
	const float ANG_DEG_FULL = 360.0f;
	const float ANG_DEG_HALF = 180.0f;

	public static float NormalAngle(float deg)
	{ 
		// Shifts only once, so the result is in range only for input in (-540, 540]; for example,
		// 350 becomes -10.
		if ( ANG_DEG_HALF < deg ) {
			deg -= ANG_DEG_FULL;
		}
		else if ( deg < -ANG_DEG_HALF ) {
			deg += ANG_DEG_FULL;
		}
		return deg;
	}

	//! @brief	ランダム選択
	public static int RandomSelect(params int[] items)
	{
		// The int Range excludes its maximum, so every index is reachable. An empty array throws
		// because index 0 does not exist.
		return items[ UnityEngine.Random.Range(0, items.Length) ];
	}

	//! @brief	子オブジェクトから指定された名前のオブジェクトを取得
	public static GameObject SearchChild(GameObject parent, string name)
	{
		if (null == parent) {
			return null;
		}

		// Direct children are checked first, then each subtree is searched in turn. Names must
		// match exactly.
		foreach(Transform child in parent.transform) 
		{
			if (name == child.name) {
				return child.gameObject;
			}
		}
		foreach(Transform child in parent.transform) 
		{
			GameObject ret = SearchChild(child.gameObject, name);
			if (null != ret) {
				return ret;
			}
		}
	
		return null;
	}

	//! @brief	テキストコンポーネントへのセット
	public static void SetText(GameObject obj, string str)
	{
		if (null == obj) {
			return;
		}

		// The original active state is saved here and set back once the text is applied.
		bool active = obj.activeSelf;
		obj.SetActive(true);

		SysFontText sys_font_text = null;
		GameObject sys_font_obj = SearchChild(obj, "SysFontText");
		if (null != sys_font_obj) {
			sys_font_text = sys_font_obj.GetComponent<SysFontText>();
		}
		
		if (null == sys_font_text) {
			Easy2DTextSprite text_sprite = obj.GetComponent<Easy2DTextSprite>();
			if (null == text_sprite) {
				obj.SetActive(active);
				return;
			}
			TextMesh text_mesh = obj.GetComponent<TextMesh>();
			if (null == text_mesh) {
				obj.SetActive(active);
				return;
			}
			// The SysFontText child is created only on the first call; later calls find it through
			// SearchChild and just set Text.
			GameObject font_obj = new GameObject("SysFontText");
			sys_font_text = font_obj.AddComponent<SysFontText>();
			if (null == sys_font_text) {
				return;
			}
			font_obj.transform.parent = obj.transform;
			font_obj.layer = LayerMask.NameToLayer("GUI");
			font_obj.transform.localPosition = new Vector3(0, 5, 0);
			font_obj.transform.localRotation = Quaternion.identity;
			font_obj.transform.localScale = Vector3.one;

			sys_font_text.Text = str;
			sys_font_text.FontSize = 32;
			sys_font_text.IsBold = false;
			sys_font_text.IsItalic = false;
			sys_font_text.Alignment = text_mesh.alignment;
			sys_font_text.Pivot = text_mesh.anchor;
			sys_font_text.FontColor = text_mesh.color;

			// The scale is applied only when the child is created, so repeated calls do not
			// compound it.
			obj.transform.localScale *= Easy2DTextSprite.BASE_FONT_SCALE;
			text_sprite.enabled = false;
			obj.GetComponent<MeshRenderer>().enabled = false;
		}
		else {
			sys_font_text.Text = str;
		}

		obj.SetActive(active);
	}

	//************************************************************
	//! @brief	角度
	
	//! @brief	角度の正規化
	// 角度の正規化
	public static float NormalizeAngDeg(float deg_ang)
	{
		if ( 0.0f <= deg_ang && deg_ang < ANG_DEG_FULL ) {
			return deg_ang;
		}
		// C# % keeps the sign, so -30 gives -30, and adding 360 makes it 330.
		float ret = deg_ang % ANG_DEG_FULL;
		if ( ret < 0.0f ) {
			ret += ANG_DEG_FULL;
		}
		else if ( ret > ANG_DEG_FULL ) {
			ret -= ANG_DEG_FULL;
		}
		return ret;
	}

	//! @brief	角度の正負反転処理
	public static float SignHalfAngDeg(float deg_ang)
	{
		if ( deg_ang > ANG_DEG_HALF ) {
			deg_ang -= ANG_DEG_FULL;
		}
		else if ( deg_ang < -ANG_DEG_HALF ) {
			deg_ang += ANG_DEG_FULL;
		}
		return deg_ang;
	}

	//! @brief	現在値から目標値に速度分だけ近づける
	public static float ApproachAngDeg(float start_deg, float aim_deg, float app_spd_deg)
	{
		// 角度を正規化しておく
		start_deg = NormalizeAngDeg(start_deg);
		aim_deg = NormalizeAngDeg(aim_deg);
		// 角度の差
		float sub_ang = aim_deg - start_deg;
		// Takes the shortest signed difference; for example, start 350 and aim 10 give -340, which
		// becomes +20.
		sub_ang = SignHalfAngDeg(sub_ang);
		// 方向、範囲チェック
		if ( sub_ang < 0.0f ) {
			float work = -sub_ang;
			if ( work < app_spd_deg ) {
				return aim_deg;
			}
			// 目標値に近づける
			start_deg -= app_spd_deg;
		}
		else {
			float work = sub_ang;
			if ( work < app_spd_deg ) {
				return aim_deg;
			}
			// 目標値に近づける
			start_deg += app_spd_deg;
		}
		return start_deg;
	}

	//! @brief	現在値から目標値に割合分近づける
	public static float ApproachLerpDeg(float start_deg, float aim_deg, float app_rate)
	{
		// 角度を正規化しておく
		start_deg = NormalizeAngDeg(start_deg);
		aim_deg = NormalizeAngDeg(aim_deg);
		// 角度の差
		float sub_ang = aim_deg - start_deg;
		sub_ang = SignHalfAngDeg(sub_ang);
		// 目標値に近づける
		return start_deg + sub_ang * app_rate;
	}

	//************************************************************
	//! @brief	角度の特殊演算

	//! @brief	角度の差を計算
	public static float SubAngDeg(float src_ang_deg, float dst_ang_deg)
	{
		src_ang_deg = NormalizeAngDeg(src_ang_deg);
		dst_ang_deg = NormalizeAngDeg(dst_ang_deg);
		// Returns the signed shortest turn from src to dst; for example, 10 to 350 gives -20.
		return SignHalfAngDeg(dst_ang_deg - src_ang_deg);
	}


}
