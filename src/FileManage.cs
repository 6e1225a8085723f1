using UnityEngine;
using System;
using System.IO;

//************************************************************
//! @brief	ファイル管理
//! Two halves, both under Application.persistentDataPath:
//! - the save file: one sequential binary file, opened, read or written value by value in a
//!   fixed order (ints as 4 bytes little endian, strings length-prefixed UTF-8), then closed;
//! - the photos: PNG files named by the caller in the document directory, each with its
//!   thumbnail under the same name in the thumbnail folder beside it.
//************************************************************
public class FileManage
{
	//! @brief	サムネイルのフォルダ名
	private static string			g_ThumbDirName = "Thumbnail";

	//! @brief	読み込み中のファイル
	private static BinaryReader		m_Reader = null;
	//! @brief	書き込み中のファイル
	private static BinaryWriter		m_Writer = null;

	//------------------------------------------------------------
	// Save file
	//------------------------------------------------------------

	//! @brief	ファイルのパス
	private static string GetFilePath(string file_name)
	{
		return Path.Combine(Application.persistentDataPath, file_name);
	}

	//! @brief	ファイルの存在チェック
	public static bool CheckExistFile(string file_name)
	{
		return File.Exists(GetFilePath(file_name));
	}

	//! @brief	読み込み開始
	public static bool OpenFileLoad(string file_name)
	{
		string path = GetFilePath(file_name);
		if (!File.Exists(path))
		{
			return false;
		}

		m_Reader = new BinaryReader(new MemoryStream(File.ReadAllBytes(path)));
		return true;
	}

	//! @brief	int 読み込み（ファイルの終わりを越えたら 0）
	public static int FileLoadInt()
	{
		try
		{
			return m_Reader.ReadInt32();
		}
		catch (EndOfStreamException)
		{
			return 0;
		}
	}

	//! @brief	文字列読み込み（ファイルの終わりを越えたら空文字）
	public static string FileLoadString()
	{
		try
		{
			return m_Reader.ReadString();
		}
		catch (EndOfStreamException)
		{
			return string.Empty;
		}
	}

	//! @brief	読み込み終了
	public static void CloseFileLoad()
	{
		m_Reader.Close();
		m_Reader = null;
	}

	//! @brief	書き込み開始
	public static bool OpenFileSave(string file_name)
	{
		m_Writer = new BinaryWriter(File.Create(GetFilePath(file_name)));
		return true;
	}

	//! @brief	int 書き込み
	public static void FileSaveInt(int value)
	{
		m_Writer.Write(value);
	}

	//! @brief	文字列書き込み
	public static void FileSaveString(string value)
	{
		m_Writer.Write(value);
	}

	//! @brief	書き込み終了
	public static void CloseFileSave()
	{
		m_Writer.Close();
		m_Writer = null;
	}

	//------------------------------------------------------------
	// Photo
	//------------------------------------------------------------

	//! @brief	写真のフォルダ（区切り文字で終わる）
	public static string GetDocumentDirectory()
	{
		return Application.persistentDataPath + "/";
	}

	//! @brief	写真のパス（サムネイルは同じ名前でサムネイルのフォルダに置く）
	private static string GetPhotoPath(string file_name, bool is_thumb)
	{
		if (is_thumb)
		{
			return GetDocumentDirectory() + g_ThumbDirName + "/" + file_name;
		}
		return GetDocumentDirectory() + file_name;
	}

	//! @brief	フォルダの存在チェック
	public static bool CheckExistDirectory(string dir_path)
	{
		return Directory.Exists(dir_path);
	}

	//! @brief	写真の保存（PNG）
	public static bool SavePhoto(Texture2D tex, string file_name, bool is_thumb)
	{
		return SavePhotoPath(tex, GetPhotoPath(file_name, is_thumb), is_thumb);
	}

	//! @brief	PNG にしたデータをそのまま保存
	public static bool SavePhotoFast(byte[] png_bytes, string file_name, bool is_thumb)
	{
		return WriteBytes(GetPhotoPath(file_name, is_thumb), png_bytes);
	}

	//! @brief	パスを指定して写真の保存（PNG）
	//! The path is taken as given, so is_thumb changes nothing here.
	public static bool SavePhotoPath(Texture2D tex, string file_path, bool is_thumb)
	{
		return WriteBytes(file_path, tex.EncodeToPNG());
	}

	//! @brief	写真の読み込み（無い時は null）
	public static Texture2D LoadPhoto(string file_name, bool is_thumb)
	{
		Texture2D tex = new Texture2D(2, 2, TextureFormat.RGB24, false);
		if (LoadPhoto(tex, file_name, is_thumb))
		{
			return tex;
		}
		return null;
	}

	//! @brief	写真をテクスチャに読み込む（大きさはファイルに合わせる）
	public static bool LoadPhoto(Texture2D tex, string file_name, bool is_thumb)
	{
		string path = GetPhotoPath(file_name, is_thumb);
		return File.Exists(path) && tex.LoadImage(File.ReadAllBytes(path));
	}

	//! @brief	写真の削除（もう無いファイルも削除できたとする）
	public static bool DeletePhoto(string file_name, bool is_thumb)
	{
		string path = GetPhotoPath(file_name, is_thumb);
		if (File.Exists(path))
		{
			File.Delete(path);
		}
		return true;
	}

	//! @brief	ファイル書き込み（フォルダが無ければ作る）
	private static bool WriteBytes(string file_path, byte[] bytes)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(file_path));
		File.WriteAllBytes(file_path, bytes);
		return true;
	}
}
