using UnityEngine;

//************************************************************
//! @brief	フレームレート
//************************************************************
public class FrameRate : MonoBehaviour
{
	//! @brief	開始
	void Start()
	{
	}

	//! @brief	更新
	void Update()
	{
	}
}
