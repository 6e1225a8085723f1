/*
 * Runs the whale picture-book scene: a fade-in, a paged grid of whale icons, a detail view with a
 * 3D model the user can turn and zoom, and a fade-out back to the title scene. Start builds the UI
 * from prefabs, finds the 3D camera, marks icons as locked or unlocked and registers the five
 * states with the base state machine. Each frame Update runs the current state and then eases the
 * icon strip toward the selected page, so list states only change m_ListPage and the strip
 * follows. The selected index in m_WhaleType and the handles in m_WhaleLosdID link the list to the
 * detail view, whose exit undoes what its init created.
 */
using UnityEngine;

public class SeqIllustBook : StateBehaviour
{
	public GameObject	Prefab_IllustBookUI;
	public GameObject	Prefab_IllustIconUI;
	public GameObject	Prefab_Scale1m;

	/// <summary>
	/// Local positions of the six icon slots on one page, a three-by-two grid; slot k of every page
	/// uses entry k.
	/// </summary>
	private static Vector3[]	g_IllustIcon_Pos = new Vector3[]
	{
		new Vector3(-0.6f,  0.25f, -0.1f),
		new Vector3( 0.0f,  0.25f, -0.1f),
		new Vector3( 0.6f,  0.25f, -0.1f),
		new Vector3(-0.6f, -0.3f,  -0.1f),
		new Vector3( 0.0f, -0.3f,  -0.1f),
		new Vector3( 0.6f, -0.3f,  -0.1f),
	};
	/// <summary>
	/// End points for placing the one-metre scale marker; StateInit_Detail lerps between them by
	/// the whale's maximum size.
	/// </summary>
	private Vector3		g_Scale1m_Min_Pos = new Vector3(0.5f, -0.5f, 1.5f);
	private Vector3		g_Scale1m_Max_Pos = new Vector3(1f, -0.4f, 1.5f);


	private Easy2DButton	m_BtnBack;
	private GameObject		m_ListRoot;
	private GameObject		m_DetailRoot;
	private Camera			m_GUICamera;

	private GameObject		m_IconRoot;
	private Easy2DButton	m_BtnLeft;
	private Easy2DButton	m_BtnRight;
	private Easy2DButton[]	m_BtnIcon;
	private int				m_ListPage;
	private float			m_ListRate;
	/// <summary>
	/// Page width in list units, negative so that moving the strip by m_ListPage times it brings
	/// that page to the centre; Start replaces this default from the screen shape.
	/// </summary>
	private float			m_ListPosX = -3f;
	private float			m_ListStartPosX;

	/// <summary>
	/// Resource handle per whale type, -1 until that whale has been loaded; StateInit_Detail reads
	/// the handle of the selected type.
	/// </summary>
	private int[]			m_WhaleLosdID;
	private int				m_WhaleType;
	private GameObject		m_WhaleObject;
	private Animation		m_WhaleAnime;
	private GameObject		m_ScaleObject;
	private GameObject		m_DetailText;

	private Easy2DSprite	m_WhaleName;
	private Easy2DButton	m_BtnVoice;
	private GameObject		m_ClickVoice;

	private Camera			m_Camera;
	private Vector3			m_OldInputPos = Vector3.zero;
	/// <summary>
	/// Finger distance from the previous frame of a pinch; -1 means no pinch was going on.
	/// </summary>
	private float			m_OldDist = -1f;
	/// <summary>
	/// Per-frame rotation in degrees from the last drag, shrunk every frame so the model keeps
	/// turning for a while after release.
	/// </summary>
	private Vector2			m_RotateSpeed = Vector2.zero;
	


	private enum eState : int
	{
		FadeIn = 0,
		Tutorial,
		List,
		Detail,
		FadeOut,
	}
	
	
	void Start()
	{
		MelletiaAd.SetClickState("Zukan");
		
		// For example, a screen 1.5 times as wide as the photo height gives -3; page 2 is then
		// placed at x = 6 while the strip's target for it is -6.
		m_ListPosX = ((float)Screen.width / PhotoManage.GetPhotoHeight()) * -2f;
		
		// UI.
		GameObject IllustBookUI_obj = GameObject.Instantiate(Prefab_IllustBookUI, Vector3.zero, Quaternion.identity) as GameObject;
		if (null != IllustBookUI_obj)
		{
			m_GUICamera = Utility.SearchChild(IllustBookUI_obj, "GUICamera").GetComponent<Camera>();

			GameObject tmp_obj = Utility.SearchChild(IllustBookUI_obj, "Btn_Back");
			if (null != tmp_obj)
			{
				m_BtnBack = tmp_obj.GetComponent<Easy2DButton>();
			}

			m_ListRoot = Utility.SearchChild(IllustBookUI_obj, "ListPage");
			if (null != m_ListRoot)
			{
				m_IconRoot = Utility.SearchChild(IllustBookUI_obj, "IconRoot");
				m_BtnLeft  = Utility.SearchChild(m_ListRoot, "Btn_Left").GetComponent<Easy2DButton>();
				m_BtnRight = Utility.SearchChild(m_ListRoot, "Btn_Right" ).GetComponent<Easy2DButton>();
				// The list opens on page 0, so there is no page to the left.
				m_BtnLeft.gameObject.SetActive( false );

				m_BtnIcon = new Easy2DButton[24];
				// Four pages of six icons: j counts across pages, so page 2 slot 4 becomes button
				// 16, and j also picks that icon's whale picture.
				for( int i=0,j=0; i<4; ++i )
				{
					GameObject pageRoot = Utility.SearchChild( m_IconRoot, string.Format("IconRoot{0:00}", i+1) );
					for( int k=0; k<6; ++k )
					{
						GameObject icon_obj = GameObject.Instantiate(Prefab_IllustIconUI) as GameObject;
						icon_obj.transform.parent = pageRoot.transform;
						icon_obj.transform.localPosition = g_IllustIcon_Pos[k];
						icon_obj.transform.localRotation = Quaternion.identity;
						icon_obj.transform.localScale = Vector3.one;

						m_BtnIcon[j] = icon_obj.GetComponent<Easy2DButton>();
						m_BtnIcon[j].m_GUICamera = m_GUICamera;
						
						Utility.SearchChild(icon_obj, "Whale").GetComponent<Easy2DSprite>().SetTexture(j);

						++j;
					}

					// Pages sit side by side to the right, one page width apart.
					pageRoot.transform.localPosition = new Vector3( (-m_ListPosX * i), 0f, 0f );
				}

				m_ListPage = 0;
				m_ListRate = 1f;
				m_ListRoot.SetActive(true);
			}

			m_DetailRoot = Utility.SearchChild(IllustBookUI_obj, "DetailPage");
			if (null != m_DetailRoot)
			{
				m_DetailText = Utility.SearchChild(m_DetailRoot, "DetailText" );
				m_WhaleName = Utility.SearchChild(m_DetailRoot, "Label").GetComponent<Easy2DSprite>();
				m_BtnVoice = Utility.SearchChild(m_DetailRoot, "Btn_Voice" ).GetComponent<Easy2DButton>();
				m_ClickVoice = Utility.SearchChild(m_BtnVoice.gameObject, "click");
				m_DetailRoot.SetActive(false);
			}
		}

		// ç°âfÇÒÇøÇ·ÅB
		int layerMask = 1 << LayerMask.NameToLayer("Default");
		// Keeps the last camera the loop meets that draws the Default layer; the detail view zooms
		// its field of view and turns the model about its axes.
		Camera[] cameras = GameObject.FindObjectsOfType(typeof(Camera)) as Camera[];
		foreach( Camera camera in cameras )
		{
			if (0 != (layerMask & camera.cullingMask))
			{
				m_Camera = camera;
			}
		}

		// ç∆ó†ÉäÉXÉgÅB
		UpdateIconBtn();

		m_ScaleObject = GameObject.Instantiate( Prefab_Scale1m, Vector3.zero, Quaternion.identity ) as GameObject;
		m_ScaleObject.SetActive(false);

		GlobalDataManage.ClearLoading();
		
		// Detail is the only state with an exit step; the machine starts at FadeIn.
		SetStateFuncs(new StateFuncs[]
		{
			new StateFuncs((int)eState.FadeIn,		StateInit_FadeIn,		StateExec_FadeIn,		null),
			new StateFuncs((int)eState.Tutorial,	StateInit_Tutorial,		StateExec_Tutorial,		null),
			new StateFuncs((int)eState.List,		StateInit_List,			StateExec_List,			null),
			new StateFuncs((int)eState.Detail,		StateInit_Detail,		StateExec_Detail,		StateExit_Detail),
			new StateFuncs((int)eState.FadeOut,		StateInit_FadeOut,		StateExec_FadeOut,		null),
		}, (int)eState.FadeIn);
	}
	

	void Update()
	{
		// State logic runs first, so a drag position written this frame is already pulled 17.5%
		// back toward the page by UpdateListPos; the shown offset is 82.5% of the finger's travel.
		UpdateState();
		UpdateListPos();
	}

	
	private void UpdateIconBtn()
	{
		if (null != m_BtnIcon)
		{
			// Allocated once and filled with -1 so each whale is loaded at most one time.
			if (null == m_WhaleLosdID)
			{
				m_WhaleLosdID = new int[(int)eWhaleType.None];
				for (int i = 0; i < (int)eWhaleType.None; ++ i)
				{
					m_WhaleLosdID[i] = -1;
				}
			}

			for (int i = 0; i < (int)eWhaleType.None; ++ i)
			{
				if (null != m_BtnIcon[i])
				{
					// A true result is treated as unlocked: the icon gets the A background, shows
					// its whale picture and its model is loaded ahead of the detail view.
					bool bUnlocked = SaveData.CheckWhaleLock((eWhaleType)i);
		
					Easy2DSprite sp = m_BtnIcon[i].gameObject.GetComponent<Easy2DSprite>();
					if (null != sp)
					{
						sp.SetTexture((bUnlocked)? "Btn_WhaleA" : "Btn_WhaleB");
					}
		
					GameObject whale = Utility.SearchChild(m_BtnIcon[i].gameObject, "Whale");
					whale.SetActive(bUnlocked);

					if (bUnlocked)
					{
						if (-1 == m_WhaleLosdID[i])
						{
							m_WhaleLosdID[i] = ResourceManage.LoadWhale((eWhaleType)i);
						}
					}

				}
			}
		}
	}
	
	
	private void UpdateListPos()
	{
		if (null != m_IconRoot)
		{
			Vector3 pos = m_IconRoot.transform.localPosition;

			// Target position of the strip for the current page.
			float page_pos = (m_ListPage * m_ListPosX);
			float val = page_pos - pos.x;
			
			if (0.1f >= Mathf.Abs(val))
			{
				m_ListRate = 1;
			}

			// Moves 17.5% of the remaining gap each frame, so a gap of 3 becomes 2.475, then about
			// 2.04, easing out without reaching it exactly; m_ListRate returns to 1 once within
			// 0.1.
			pos.x += (val * 0.175f);
			
			m_IconRoot.transform.localPosition = pos;
		}
	}
	

	private void StateInit_FadeIn()
	{
		Fader.SetFadeIn(0.8f);
	}
	private void StateExec_FadeIn()
	{
		if (Fader.IsEnd())
		{
			// The tutorial state is entered only until the IllustBook tutorial is recorded as
			// done.
			if (SaveData.CheckTutorial(eTutorial.IllustBook))
			{
				ChangeState((int)eState.List);
			}
			else
			{
				ChangeState((int)eState.Tutorial);
			}
		}
	}

	private void StateInit_Tutorial()
	{
		// Records and saves the tutorial as seen; the Exec step then goes straight to the list on
		// the next update.
		SaveData.SetTutorialDone(eTutorial.IllustBook);
		SaveData.Save();
	}
	private void StateExec_Tutorial()
	{
		ChangeState((int)eState.List);
	}

	private void StateInit_List()
	{
		m_ListRoot.SetActive(true);
		m_DetailRoot.SetActive(false);
	}
	private void StateExec_List()
	{
		bool isTouch = InputManage.GetButtonHold();
		Vector3 touchPoint = InputManage.GetScreenPosRaw();

		// Å§ÉNÉäÉbÉNÇ≥ÇÍÇΩÅBÅiñﬂÇÈæÒÇÊÅcÅBÅj
		if (null != m_BtnBack && m_BtnBack.IsClick(isTouch, touchPoint))
		{
			// SE
			SoundManage.SE_MenuBack();
			ChangeState( (int)eState.FadeOut );
			return;
		}

		// Å§ÉüÅ[ÉgÅiç∂Åj
		if (null != m_BtnLeft)
		{
			// Arrows are shown only when a page exists on that side; a press moves one page and
			// leaves the strip to ease over in Update.
			bool bCanLeftSheet = (0 < m_ListPage);
			m_BtnLeft.gameObject.SetActive( bCanLeftSheet );
			if (bCanLeftSheet && m_BtnLeft.IsClick(isTouch, touchPoint))
			{
				m_ListPage = Mathf.Clamp(m_ListPage - 1, 0, 4);
				m_ListRate = 0f;
				SoundManage.SE_MenuDecide();
				return;
			}
		}

		// Å§ÉüÅ[ÉgÅiâEÅj
		if (null != m_BtnRight)
		{
			bool bCanRightSheet = (3 > m_ListPage);
			m_BtnRight.gameObject.SetActive( bCanRightSheet );
			if (bCanRightSheet && m_BtnRight.IsClick(isTouch, touchPoint))
			{
				m_ListPage = Mathf.Clamp(m_ListPage + 1, 0, 4);
				m_ListRate = 0f;
				SoundManage.SE_MenuDecide();
				return;
			}
		}

		// Å§ÉìÅBÇªÇÃëºÅiÉVÅ[ÉgëÄçÏÅj
		if (InputManage.GetButtonTrigger())
		{
			// The first frame of a touch only records where the drag began.
			m_ListStartPosX = InputManage.GetScreenPos().x;
		}
		else if (isTouch)
		{
			Vector3 pos = m_IconRoot.transform.localPosition;

			float screenX = InputManage.GetScreenPos().x;
			float scWidth = Screen.width;
			float scHeight = Screen.height;
			float Aspect = scWidth / scHeight;
			// Drag distance as a fraction of screen width, turned into list units: on a 1920x1080
			// screen a 480-pixel drag gives 0.25 × 1.78 × 2 ≈ 0.89.
			float move = ((screenX - m_ListStartPosX) / scWidth) * Aspect * 2f;
			// Dragging past the first or last page moves at half speed, giving resistance at the
			// ends.
			if ((0 == m_ListPage && 0 < move) ||
				(3 == m_ListPage && 0 > move))
			{
				move *= 0.5f;
			}
			pos.x = (m_ListPage * m_ListPosX) + move;
			
			m_IconRoot.transform.localPosition = pos;
		}
		else if (InputManage.GetButtonRelease())
		{
			float accelVal = InputManage.GetAccVec().x;
			Vector3 pos = m_IconRoot.transform.localPosition;
			float posVal = pos.x - (m_ListPage * m_ListPosX);
			
			
			// A horizontal value from GetAccVec beyond ±8 decides the page by its sign alone,
			// positive going to the previous page; otherwise the strip must sit more than 0.8
			// units from the page, a positive offset also going to the previous page.
			if (8f < accelVal)
			{
				// Å©ï˚å¸Ç…êUÇÈÅB
				-- m_ListPage;
			}
			else if (-8f > accelVal)
			{
				// Å®ï˚å¸Ç…êUÇÈÅB
				++ m_ListPage;
			}
			else
			{
				if (0.8f < posVal)
				{
					-- m_ListPage;
				}
				else if (-0.8f > posVal )
				{
					++ m_ListPage;
				}
			}

			// Keeps the page within the four pages even after a flick at either end.
			m_ListPage = Mathf.Clamp(m_ListPage, 0, 3);
			m_ListRate = 0f;
		}

		if (null != m_BtnIcon)
		{
			// Only unlocked icons react; locked ones ignore touches. The chosen index is kept in
			// m_WhaleType for the detail view.
			for (int i = 0; i < (int)eWhaleType.None; ++ i)
			{
				if (null != m_BtnIcon[i])
				{
					bool bUnlocked = SaveData.CheckWhaleLock((eWhaleType)i);
					if (bUnlocked && m_BtnIcon[i].IsClick(isTouch, touchPoint))
					{
						m_WhaleType = i;
						SoundManage.SE_MenuDecide();
						ChangeState( (int)eState.Detail );
						return;
					}
				}
			}
		}
	}

	
	private void StateInit_Detail()
	{
		// Pinch zoom in StateExec_Detail needs two touches.
		InputManage.SetMultiTouchEnable(true);
		
		m_ListRoot.SetActive(false);
		m_DetailRoot.SetActive(true);

		// ÉJÉÅÉâÉäÉZÉbÉgÅB
		m_Camera.fieldOfView = 45f;
		
		if (null != m_WhaleName)
		{
			// Whale names are textures numbered from 1, so type 0 uses WhaleName_001.
			m_WhaleName.SetTexture(string.Format("WhaleName_{0:000}", m_WhaleType + 1));
		}

		// Relies on UpdateIconBtn having loaded every whale that was unlocked, since only unlocked
		// icons can be clicked.
		GameObject whaleObject = ResourceManage.GetData(m_WhaleLosdID[m_WhaleType]);
		if (null != whaleObject)
		{
			m_WhaleObject = GameObject.Instantiate(whaleObject, Vector3.zero, Quaternion.Euler(10f, -110f, 15f)) as GameObject;
			if (null != m_WhaleObject)
			{
				// ÿO≤
				Renderer rend = m_WhaleObject.GetComponentInChildren<SkinnedMeshRenderer>();
				if (null != rend)
				{
					// Reading materials gives the renderer its own copies, so the shader swap does
					// not touch the shared asset; StateExit_Detail destroys these copies.
					Material[] mat_list = rend.materials;
					
					for (int i = 0; i < mat_list.Length; i ++)
					{
						if ("WhaleSkin" == mat_list[i].shader.name)
						{
							mat_list[i].shader = Shader.Find("Specular");
							mat_list[i].SetColor("_SpecColor", Color.gray);
							mat_list[i].SetFloat("_Shininess", 0.15f);
						}
					}
					
					rend.materials = mat_list;	
				}
				
				// ±ºﬁﬁ∞±›¸≤
				m_WhaleAnime = m_WhaleObject.GetComponentInChildren<Animation>();
				if (null != m_WhaleAnime)
				{
					// Starts the album clip looping, samples its first pose and sets speed 0, so
					// the model is shown still until a tap sets it going.
					m_WhaleAnime.Stop();
					m_WhaleAnime.Play("album");
					m_WhaleAnime.wrapMode = WrapMode.Loop;
					m_WhaleAnime.Sample();
					m_WhaleAnime["album"].speed = 0f;
				}
			}
		}

		if (null != m_ScaleObject)
		{
			// ï…ÇªÇÃëÂÇ´Ç≥ÇÃÉXÉPÅ[Éã
			float max_size = WhaleDB.GetWhaleSize_Max((eWhaleType)m_WhaleType);
			// The marker is scaled by the inverse of the whale's size and shifted along the
			// min-max line: a maximum size of 26 gives scale about 0.038 and t = 0.5, placing it
			// at (0.75, -0.45, 1.5); Vector3.Lerp clamps t, so sizes of 51 or more stay at the max
			// end.
			float scale = 1f / max_size;
			m_ScaleObject.SetActive(true);
			m_ScaleObject.transform.localScale = new Vector3(scale, scale, scale);
			m_ScaleObject.transform.localPosition = Vector3.Lerp( g_Scale1m_Min_Pos, g_Scale1m_Max_Pos, (max_size - 1f) / 50f );
		}

		
		if( null != m_DetailText )
		{
			string sWhaleDetail = TextDB.GetText(TextDB.g_IllustBook_Detail_Message);
			
			// The Japanese message takes five arguments, including the Japanese name; the other
			// takes four, so each format string's placeholders must match its list.
			if( GlobalDataManage.IsLanguageJP() )
			{
				sWhaleDetail = string.Format(sWhaleDetail, WhaleDB.GetWhaleName_Binomial((eWhaleType)m_WhaleType), WhaleDB.GetWhaleName_JP((eWhaleType)m_WhaleType), WhaleDB.GetWhaleSize_Min((eWhaleType)m_WhaleType), WhaleDB.GetWhaleSize_Max((eWhaleType)m_WhaleType), WhaleDB.GetWhaleHabitat_JP((eWhaleType)m_WhaleType));
			}
			else
			{
				sWhaleDetail = string.Format(sWhaleDetail, WhaleDB.GetWhaleName_Binomial((eWhaleType)m_WhaleType), WhaleDB.GetWhaleSize_Min((eWhaleType)m_WhaleType), WhaleDB.GetWhaleSize_Max((eWhaleType)m_WhaleType), WhaleDB.GetWhaleHabitat((eWhaleType)m_WhaleType));
		
			}

			Utility.SetText( m_DetailText, sWhaleDetail );

		}

		if (null != m_BtnVoice)
		{
			// The whale type index is also used as the voice index; the button stays hidden when
			// that voice doesn't exist.
			m_BtnVoice.gameObject.SetActive(SoundManage.IsExistVoice((SoundManage.eVoice)m_WhaleType));
		}
		


		// No pinch is carried over from an earlier visit.
		m_OldDist = -1f;
	}

	private void StateExec_Detail()
	{
		bool isTouch = InputManage.GetButtonHold();
		Vector3 touchPoint = InputManage.GetScreenPosRaw();

		// Å§ÉNÉäÉbÉNÇ≥ÇÍÇΩÅBÅiñﬂÇÈæÒÇÊÅcÅBÅj
		if (null != m_BtnBack && m_BtnBack.IsClick(isTouch, touchPoint))
		{
			//SE
			SoundManage.SE_MenuBack();

			ChangeState( (int)eState.List );
			return;
		}

		// Å§ÉNÉäÉbÉNÇ≥ÇÍÇΩÅBÅiÉèÅ[ÉãÉhÅ^É{ÉCÉXÅB
		if (null != m_BtnVoice && m_BtnVoice.gameObject.activeSelf && !SoundManage.IsPlayVoice())
		{
			// Checked only while no voice is playing, so the click marker stays visible until
			// playback ends and a later frame hides it.
			if (m_BtnVoice.IsClick(isTouch, touchPoint))
			{
				SoundManage.PlayVoice((SoundManage.eVoice)m_WhaleType);
				m_ClickVoice.SetActive(true);
				return;
			}
			else
			{
				m_ClickVoice.SetActive(false);
			}
		}

		
		// The previous distance is taken and cleared each frame; only a frame with two touches
		// stores a new one, so a pinch that stops and restarts does not jump.
		float oldDist = m_OldDist;
		m_OldDist = -1f;
		
		if (null != m_Camera && null != m_WhaleObject)
		{
			bool isCameraMove = false;
			if (2 <= Input.touchCount)
			{
				// ç°âfÇÒÇøÇ·ÅB
				Touch[] touches = Input.touches;
				float dist = Vector2.Distance( touches[0].position, touches[1].position );
				
				if (0f <= oldDist)
				{
					float fov = m_Camera.fieldOfView;
					// Spreading the fingers lowers the field of view to zoom in: 100 pixels wider
					// turns 45 into 40, kept between 10 and 60.
					float val = (dist - oldDist) * 0.05f;
					fov = Mathf.Clamp(fov - val, 10f, 60f);
					
					m_Camera.fieldOfView = fov;
					
					isCameraMove = true;
				}
				
				m_OldDist = dist;
			}
			else if (InputManage.GetButtonTrigger())
			{
				m_OldInputPos = InputManage.GetScreenPos();
			}
			else if (InputManage.GetButtonHold())
			{
				Vector3 nowPos = InputManage.GetScreenPos();
				// A drag of 50 pixels in one frame gives a speed of 5 degrees.
				Vector3 vec = (nowPos - m_OldInputPos) * 0.1f;
				m_OldInputPos = nowPos;
				
				m_RotateSpeed.x = vec.x;
				m_RotateSpeed.y = vec.y;
				isCameraMove = true;
			}

			// Only the larger component is applied, so each frame turns the model about the
			// camera's up or right axis, never both.
			if (Mathf.Abs( m_RotateSpeed.x ) > Mathf.Abs( m_RotateSpeed.y ))
			{
				m_WhaleObject.transform.Rotate(m_Camera.transform.up, -m_RotateSpeed.x, Space.World);
			}
			else
			{
				m_WhaleObject.transform.Rotate(m_Camera.transform.right, -m_RotateSpeed.y, Space.World);
			}
			
			// Decay of 15% per frame gives the spin its inertia.
			m_RotateSpeed *= 0.85f;

			// A frame spent zooming or dragging must not also count as a tap that toggles the
			// animation.
			if (isCameraMove)
			{
				return;
			}
		}

		
		if (InputManage.GetButtonClick() && null != m_WhaleAnime)
		{
			const string aniName = "album";
			// Speed is either 0 or 1, so the 0.5 test toggles play and pause.
			if (0.5f <= m_WhaleAnime[aniName].speed)
			{
				m_WhaleAnime[aniName].speed = 0f;
			}
			else
			{
				m_WhaleAnime[aniName].speed = 1f;
			}
		}
	}
	
	/// <summary>
	/// This undoes StateInit_Detail: it stops the call, hides the marker, destroys the model and
	/// its material copies, restores the field of view and turns multi-touch off again. It runs
	/// before the list comes back.
	/// </summary>
	private void StateExit_Detail()
	{
		SoundManage.StopVoice();
		
		if (null != m_ScaleObject)
		{
			m_ScaleObject.SetActive(false);
		}
		
		m_WhaleAnime = null;
		
		// Checks for a model, since StateInit_Detail creates one only when the resource lookup
		// returned an object.
		Renderer rend = (null != m_WhaleObject) ? m_WhaleObject.GetComponentInChildren<SkinnedMeshRenderer>() : null;
		if (null != rend)
		{
			foreach (Material mat in rend.materials)
			{
				GameObject.Destroy(mat);
			}
		}
		GameObject.Destroy(m_WhaleObject);
		m_WhaleObject = null;
		
		m_Camera.fieldOfView = 45f;

		InputManage.SetMultiTouchEnable(false);
	}
	
	
	private void StateInit_FadeOut()
	{
		Fader.SetFadeOut(0.7f);
	}
	private void StateExec_FadeOut()
	{
		if( Fader.IsEnd() )
		{
			// Shows the loading display before switching to the Title scene once the fade has
			// finished.
			GlobalDataManage.DrawLoading();
			GlobalDataManage.LoadScene("Title");
		}
	}
}
