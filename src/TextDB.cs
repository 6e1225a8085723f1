/*
 * Holds a static table of UI strings. Each entry is an array with one text per language: index 0
 * is English and index 1 is Japanese. GetText returns the element for the language number last
 * given to ChangeLanguage, so every array must have an element at that index. An out-of-range
 * number makes GetText throw IndexOutOfRangeException. Entries with placeholders are composite
 * format strings for string.Format.
 */
using UnityEngine;

//************************************************************
//! @brief	テキスト
//************************************************************
public class TextDB
{
	static private int g_Text_Language = 0;
	/// <summary>
	/// The number is stored without a range check, and the error only appears when GetText is next
	/// called.
	/// </summary>
	static public void ChangeLanguage(int language_no) { g_Text_Language = language_no; }
	static public string GetText(string[] str_array) { return str_array[g_Text_Language]; }


	/// <summary>
	/// {0} takes the point value; for example, 250 gives "250 pts.".
	/// </summary>
	static public string[] g_Common_Point_Format = {
		"{0} pts.",
		"{0} pts."
	};

	static public string[] g_Common_Button_OK = {
		"OK",
		"OK"
	};

	static public string[] g_Common_Button_Cancel = {
		"Cancel",
		"Cancel"
	};

	static public string[] g_Setting_Button_ON = {
		"ON",
		"オン"
	};

	static public string[] g_Setting_Button_OFF = {
		"OFF",
		"オフ"
	};

	static public string[] g_Setting_Button_SignIN = {
		"Sign In",
		"サインイン"
	};

	/// <summary>
	/// The two languages use different argument lists. English reads {0} to {3}, while Japanese
	/// reads {0} to {4} with an extra name at {1}. Callers must pass the list that matches the
	/// current language.
	/// </summary>
	static public string[] g_IllustBook_Detail_Message = {
		"Binomial name : {0}\nlength : {1:0.0} ～ {2:0.0}m\narea : {3}",
		"学術名：{0} (和名：{1})\n体長：{2:0.0} ～ {3:0.0} m\n生息地域：{4}"
	};

	static public string[] g_Album_Delete_Confirm = {
		"Are you sure you want to delete the photo?",
		"この写真を削除しますか？"
	};

	static public string[] g_StageSelect_NonPoint = {
		"- pts.",
		"- pts."
	};

	static public string[] g_StageSelect_NeedGamePoint = {
		"Required game pts.",
		"必要ゲームポイント"
	};

	static public string[] g_StageSelect_GoWatching = {
		"Go watching!",
		"ツアーへ行く"
	};

	static public string[] g_StageSelect_UseGamePts = {
		"Unlock with pts.",
		"ポイントで開放"
	};

	/// <summary>
	/// This store variant and the next one differ only in the store named in the message.
	/// </summary>
	static public string[] g_StageSelect_AppStore = {
		"Not enough pts. Purchase in the Store?",
		"ポイントが足りません。AppStoreで購入しますか？"
	};

	static public string[] g_StageSelect_PlayStore = {
		"Not enough pts. Purchase in the GooglePlay Store?",
		"ポイントが足りません。GooglePlay Storeで購入しますか？"
	};

	static public string[] g_StageSelect_SaveError = {
		"Album is full. Please delete some photos.",
		"アルバムがいっぱいです。写真を削除してください。"
	};

	static public string[] g_StageSelect_PtsEmpty = {
		"Not enough pts.",
		"ポイントが足りません。"
	};

	static public string[] g_Tutorial_Page01 = {
		"Swipe the scene and look for whales.\nHint: Listen carefully to the captain's voice.",
		"視界をフリックしてクジラを探します。\nヒント：船長の声を注意深く聞いてみましょう。"
	};

	static public string[] g_Tutorial_Page02 = {
		"If you find one, touch it.",
		"見つけたらタッチしてください。"
	};

	static public string[] g_Tutorial_Page03 = {
		"If you touch a second time, you'll take a photo.",
		"もう一度タッチすると、写真が撮れます。"
	};

	static public string[] g_Result_NameJP_Format = {
		"Japanese Name {0}",
		"和名：{0}"
	};

	static public string[] g_Result_Action_Format = {
		"Action Name   {0}",
		"アクション名：{0}"
	};

	/// <summary>
	/// {0:0.00} prints two decimals; for example, 12.3 becomes "12.30".
	/// </summary>
	static public string[] g_Result_Size_Format = {
		"Length   {0:0.00} m",
		"体長：{0:0.00} m"
	};

	static public string[] g_Result_Save_Confirm = {
		"Do you want to save this photo?",
		"この写真を保存しますか？"
	};

	static public string[] g_Stage_Exit_Confirm = {
		"Are you sure you want to quit this tour?",
		"ツアーを終了しますか？"
	};

	static public string[] g_Stage_Finish_Point = {
		"Total this tour: {0} pts.",
		"今回は、{0} pts.取得しました。"
	};

	static public string[] g_SaveSel_Title = {
		"Please select the photos you want to save in the album.",
		"アルバムに保存する写真を選択してください。"
	};

	static public string[] g_SaveSel_Confirm = {
		"Do you want to delete the photos you didn't select?",
		"選択されていない写真は破棄されます。よろしいですか？"
	};

	static public string[] g_ParentalGate_Title = {
		"Parental Gate !",
		"パパママチェック！"
	};

	static public string[] g_ParentalGate_Message = {
		"Please enter the answer to the calculation.",
		"ここから先は以下の計算の答えを入力してください。"
	};

	static public string[] g_Review_Title = {
		"Let's review the \"RealWhales\"",
		"RealWhalesをレビューしよう！"
	};
	/// <summary>
	/// This iOS variant and the Android one below both promise 30000 pts, which matches the
	/// AddScore(30000) in the SeqTitle review branch. SeqTitle uses the Android message.
	/// </summary>
	static public string[] g_Review_Message_iOS = {
		"Do you enjoy \"RealWhales\" ?\nPlease evaluate this app in the App Store.\n\nAfter evaluation the \"30000pts\" gift!",
		"RealWhalesを楽しんで頂いてますか？\nApp Storeでこのアプリの評価をお願い致します。\n\n評価頂いたお客様に「30000pts」をプレゼント！"
	};
	static public string[] g_Review_Message_Android = {
		"Do you enjoy RealWhales?\nPlease evaluate this app in the Google Play.\n\nAfter evaluation the \"30000pts\" gift!",
		"RealWhalesを楽しんで頂いてますか？\nGoogle Playでこのアプリの評価をお願い致します。\n\n評価頂いたお客様に「30000pts」をプレゼント！"
	};
	/// <summary>
	/// Used as the confirm label of the review prompt, paired with g_Common_Button_Cancel.
	/// </summary>
	static public string[] g_Review_OK = {
		"Review",
		"レビュー"
	};

}
