/*
 * Captures screen photos and manages their files through a single scene instance that Awake stores
 * in s_Instance, with static methods in front of it. CheckSave reserves twelve file names and
 * writes a noise PNG and thumbnail to each of them, which tests storage before any shooting.
 * ReadSequence then captures the finished frame into the next reserved name. SaveOrDelete
 * registers the kept photos with SaveData and deletes the rest. Callers poll IsEndCheckSequence,
 * IsCheckSaveResult and IsEndSequence to learn when each step has finished. AddLogo blends a logo
 * into a saved photo and writes a copy with a "Photo_" prefix.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class PhotoManage : StateBehaviour
{
	public static int GetPhotoNum()
	{
		return SaveData.GetPhotoNum();
	}

	public static int GetLocalPhotoNum()
	{
		return LocalPhotoNum;
	}

	public static int GetLocalPhotoMax()
	{
		return LocalPhotoMax;
	}
	/// <summary>
	/// Photos are the full screen width, but the banner height is taken off unless the banner is
	/// locked; for example, a 1136-pixel screen with a 100-pixel banner gives 1036.
	/// </summary>
	public static int GetPhotoHeight()
	{
		int height = Screen.height;
		if(	!SaveData.CheckBannerLock() )
		{
			height -= (int)CameraAdjuster.GetBannerRect().height;

		}
		return height;
	}

	/// <summary>
	/// The index selects a name reserved by CheckSave, so CheckSave must have run first, or
	/// LocalPhotoName is still null.
	/// </summary>
	public static Texture2D GetLocalPhoto(int tmp_idx)
	{
		return FileManage.LoadPhoto(LocalPhotoName[tmp_idx],false);
	}

	public static Texture2D GetLocalThumb(int thumb_idx)
	{
		return FileManage.LoadPhoto(LocalPhotoName[thumb_idx],true);
	}





	/// <summary>
	/// Does nothing when no instance exists, and in that case IsCheckSaveResult keeps its previous
	/// value.
	/// </summary>
	public static void CheckSaveSequence()
	{
		if(null!=s_Instance)
		{
			s_Instance.CheckSave();
		}
	}
	public static bool IsEndCheckSequence()
	{
		return !IsCheckSequence;
	}
	public static bool IsCheckSaveResult()
	{
		return IsCheckResult;
	}

	/// <summary>
	/// Runs synchronously, so IsCheckSequence is already false again when this returns. The noise
	/// images use the same dimensions as real captures, so a write that fails here should also fail
	/// for a real photo.
	/// </summary>
	void CheckSave()
	{
		IsCheckSequence = true;
		IsCheckResult = false;
		int photo_width		= Screen.width;
		int photo_height	= GetPhotoHeight();
		// Integer division by ThumbSizeRatio, so a 640x1036 photo gets an 80x129 thumbnail.
		int thumb_width		= photo_width / ThumbSizeRatio;
		int thumb_height	= photo_height / ThumbSizeRatio;

		if(null == LocalPhotoName)
		{
			// Allocated only once and reused on later checks, which overwrite the names.
			LocalPhotoName 	= new string[LocalPhotoMax];
		}

		Color[] tmp_colors = null;
		Texture2D tmp_photo	= new Texture2D( photo_width, photo_height, TextureFormat.RGB24, false );
		tmp_colors = tmp_photo.GetPixels();
		for(int i=0;i<tmp_colors.Length;i++)
		{
			tmp_colors[i] = new Color(UnityEngine.Random.value,0.0f,0.0f);
		}
		tmp_photo.SetPixels(tmp_colors);
		tmp_photo.Apply();

		Texture2D tmp_thumb	= new Texture2D( thumb_width, thumb_height, TextureFormat.RGB24, false );
		tmp_colors = tmp_thumb.GetPixels();
		for(int i=0;i<tmp_colors.Length;i++)
		{
			tmp_colors[i] = new Color(UnityEngine.Random.value,0.0f,0.0f);
		}
		tmp_thumb.SetPixels(tmp_colors);
		tmp_thumb.Apply();

		byte[] photo_bytes	= tmp_photo.EncodeToPNG();
		byte[] thumb_bytes	= tmp_thumb.EncodeToPNG();
		// Only the encoded bytes are needed after this point, so the textures can be freed.
		Destroy(tmp_photo);
		Destroy(tmp_thumb);

		for(int set=0;set<LocalPhotoMax;set++)
		{
			// Names count up from the saved photo index; for example, index 37 reserves
			// RealWhales0037.png through RealWhales0048.png.
			LocalPhotoName[set] = string.Format("RealWhales{0:0000}.png",SaveData.GetPhotoIndex()+set);
			if(!FileManage.SavePhotoFast(photo_bytes,LocalPhotoName[set],false))
			{
			    // Stops at the first failed write, so files already written for earlier slots stay
			    // on disk.
			    IsCheckResult = false;
			    IsCheckSequence = false;
			    return;
			}

			if(!FileManage.SavePhotoFast(thumb_bytes,LocalPhotoName[set],true))
			{
			    IsCheckResult = false;
			    IsCheckSequence = false;
			    return;
			}
		}

		// The next capture goes into slot 0.
		LocalPhotoNum = 0;
		photo_bytes = null;
		thumb_bytes = null;
		tmp_photo = null;
		tmp_thumb = null;
		IsCheckSequence = false;
		IsCheckResult = true;
	}

	//Main
	public static void ReadSequence()
	{
		if(null!=s_Instance)
		{
			s_Instance.StartCoroutine(s_Instance.ReadScreen());
		}
	}
	public static bool IsEndSequence()
	{
		return !IsReadSequence;
	}
	/// <summary>
	/// Waiting for the end of the frame lets ReadPixels copy the fully rendered frame. The read
	/// starts at the bottom-left, so the reduced height leaves out rows at the top of the screen.
	/// </summary>
	private IEnumerator ReadScreen()
	{
		IsReadSequence = true;
		yield return new WaitForEndOfFrame();

		// With no reserved names there is nowhere to save, so the sequence ends at once.
		if(null==LocalPhotoName)
		{
			IsReadSequence = false;
			yield break;
		}

		int photo_width		= Screen.width;
		int photo_height	= GetPhotoHeight();
		int thumb_width		= photo_width / ThumbSizeRatio;
		int thumb_height	= photo_height / ThumbSizeRatio;

		Texture2D tmp_photo	= new Texture2D( photo_width, photo_height, TextureFormat.RGB24, false );
		tmp_photo.ReadPixels( new Rect (0, 0, photo_width, photo_height), 0, 0 );
		tmp_photo.Apply();

		Texture2D tmp_thumb	= new Texture2D( thumb_width, thumb_height, TextureFormat.RGB24, false );
		// Nearest-neighbour downsample: thumbnail pixel (x,y) copies photo pixel (8x,8y).
		for(int x=0;x<thumb_width;x++)
		{
			for(int y=0;y<thumb_height;y++)
			{
				tmp_thumb.SetPixel(x,y,tmp_photo.GetPixel(x*ThumbSizeRatio,y*ThumbSizeRatio));
			}
		}
		tmp_thumb.Apply();

		// Save
		FileManage.SavePhoto( tmp_photo, LocalPhotoName[LocalPhotoNum],false );
		FileManage.SavePhoto( tmp_thumb, LocalPhotoName[LocalPhotoNum],true );
		Destroy(tmp_photo);
		Destroy(tmp_thumb);
		tmp_photo = null;
		tmp_thumb = null;
		LocalPhotoNum++;
		IsReadSequence = false;
	}


	/// <summary>
	/// Slots at or beyond is_save.Length count as not kept. max_counter becomes the highest kept
	/// slot plus one, and the photo index advances by that amount. For example, keeping slots 0 and
	/// 4 advances it by 5, so the next check reserves names after the last kept photo.
	/// </summary>
	public static void SaveOrDelete(bool[] is_save)
	{
		int max_counter = 0;
		for(int i=0;i<LocalPhotoMax;i++)
		{
			if(i < is_save.Length && is_save[i])
			{
				SaveData.AddPhoto(LocalPhotoName[i]);
				max_counter = i + 1;
			}else{
				FileManage.DeletePhoto(LocalPhotoName[i],false);
				FileManage.DeletePhoto(LocalPhotoName[i],true);
			}
		}
		SaveData.AddPhotoIndex(max_counter);
		SaveData.Save();
	}

	/// <summary>
	/// The logo scale is the photo height divided by 1536, so a 768-pixel-tall photo draws the logo
	/// at half size. The logo sits against the right edge in the lowest rows, because texture y
	/// counts up from the bottom. Each pixel is blended toward the logo colour by the logo's alpha.
	/// The return value is the new "Photo_" path when the save succeeds, and the original document
	/// path in every other case.
	/// </summary>
	public static string AddLogo(string photo_name, Texture2D logo_tex)
	{
		string dir_path	= FileManage.GetDocumentDirectory();
		if(null!=logo_tex)
		{
			Texture2D	tmp_photo	= new Texture2D(2, 2, TextureFormat.RGB24, false);
			if(FileManage.LoadPhoto(tmp_photo,photo_name,false))
			{
				float scale				= (float)tmp_photo.height/1536.0f;
				int logo_width		= (int)(logo_tex.width*scale);
				int logo_height		= (int)(logo_tex.height*scale);
				int logo_x			= tmp_photo.width-logo_width;
				// Every pixel is visited, but only pixels inside the logo rectangle are changed.
				for(int x=0;x<tmp_photo.width;x++)
				{
					for(int y=0;y<tmp_photo.height;y++)
					{
						if((logo_x<=x)&&(y<logo_height))
						{
							float rate_width	= (float)(x-logo_x)/(float)logo_width;
							float rate_height	= (float)y/(float)logo_height;
							Color backcolor		= tmp_photo.GetPixel(x,y);
							Color fontcolor		= logo_tex.GetPixelBilinear(rate_width,rate_height);
							tmp_photo.SetPixel(x,y,Color.Lerp(backcolor,fontcolor,fontcolor.a));
						}
					}
				}

				tmp_photo.Apply();
				string file_name		= "Photo_"+photo_name;
				if(FileManage.SavePhoto(tmp_photo,file_name,false))
				{
					Destroy(tmp_photo);
					return dir_path+file_name;
				}
			}
			Destroy(tmp_photo);
		}
		return dir_path+photo_name;
	}

	/// <summary>
	/// The photo is still loaded by photo_name alone, and only the output path uses dir. Returns
	/// null when there is no logo, the load fails or the save fails.
	/// </summary>
	public static string AddLogo(string dir,string photo_name, Texture2D logo_tex)
	{
		if(null!=logo_tex)
		{
			Texture2D	tmp_photo	= new Texture2D(2, 2, TextureFormat.RGB24, false);
			if(FileManage.LoadPhoto(tmp_photo,photo_name,false))
			{
				float scale				= (float)tmp_photo.height/1536.0f;
				int logo_width		= (int)(logo_tex.width*scale);
				int logo_height		= (int)(logo_tex.height*scale);
				int logo_x			= tmp_photo.width-logo_width;
				for(int x=0;x<tmp_photo.width;x++)
				{
					for(int y=0;y<tmp_photo.height;y++)
					{
						if((logo_x<=x)&&(y<logo_height))
						{
							float rate_width	= (float)(x-logo_x)/(float)logo_width;
							float rate_height	= (float)y/(float)logo_height;
							Color backcolor		= tmp_photo.GetPixel(x,y);
							Color fontcolor		= logo_tex.GetPixelBilinear(rate_width,rate_height);
							tmp_photo.SetPixel(x,y,Color.Lerp(backcolor,fontcolor,fontcolor.a));
						}
					}
				}

				tmp_photo.Apply();
				string file_path		= dir+"Photo_"+photo_name;
				if(FileManage.SavePhotoPath(tmp_photo,file_path,false))
				{
					Destroy(tmp_photo);
					return file_path;
				}
				WDebug.Log(file_path);
			}
			Destroy(tmp_photo);
		}
		return null;
	}

	//Portal
	public static string GetPutName(string photo_name)
	{
		return "Photo_"+photo_name;
	}

	/// <summary>
	/// Default save data is created and written on first run, so Load has data to read. Registering
	/// here makes this instance the target of the static sequences. The name list is cleared, so
	/// CheckSave has to run again before any capture.
	/// </summary>
	private void Awake()
	{
		if(!SaveData.IsExist())
		{
			SaveData.Init();
			SaveData.Save();
		}
		SaveData.Load();
		s_Instance			= this;

		IsReadSequence		= false;
		LocalPhotoNum		= 0;
		LocalPhotoName		= null;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

    /// <summary>
    /// Used by both CheckSave and ReadScreen, so the noise thumbnails and the real thumbnails have
    /// matching sizes.
    /// </summary>
    private const int ThumbSizeRatio	= 8;
	/// <summary>
	/// The number of slots reserved per check, and the size of LocalPhotoName.
	/// </summary>
	private const int LocalPhotoMax 	= 12;

    private static PhotoManage s_Instance	= null;
    private static bool IsReadSequence		= false;
    private static bool IsCheckSequence		= false;
    private static bool IsCheckResult		= false;
    /// <summary>
    /// Index of the slot that ReadScreen writes next.
    /// </summary>
    private static int LocalPhotoNum	= 0;
    private static string[] LocalPhotoName	= null;
}
