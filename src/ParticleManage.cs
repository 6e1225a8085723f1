/*
 * Keeps up to 64 batches of quads, one child GameObject with a MeshRenderer per particle, and
 * hands out the slot index as the handle. CreateParticle fills a free slot and hides every quad.
 * UpdateParticle then places each quad from the caller's ParticleInfo array and a transform
 * matrix, and hides quads whose particles are missing, expired or transparent. DeleteParticle
 * destroys the batch's root and frees the slot. The infos array must be at least as long as the
 * count given at creation, because the update loop indexes it by quad.
 */
using UnityEngine;

//************************************************************
//! @brief	パーティクル管理
//! 	１エフェクト分のパーティクルを板（子オブジェクト＋MeshRenderer）の束で描く。
//! 	束の番号がハンドル。板１枚がパーティクル１粒で、材質の色で塗られる。
//************************************************************
public class ParticleManage
{
	//! @brief	束の最大数
	const int				g_Batch_Max		= 64;
	//! @brief	板の面（XY面：立てた板、XZ面：寝かせた板）
	static readonly Bounds	g_QuadXY		= new Bounds(Vector3.zero, new Vector3(1.0f, 1.0f, 0.0f));
	static readonly Bounds	g_QuadXZ		= new Bounds(Vector3.zero, new Vector3(1.0f, 0.0f, 1.0f));

	//! @brief	パーティクルの束
	class Batch
	{
		public GameObject		m_Root;			//!< 親
		public Transform[]		m_Quad;			//!< 板
		public MeshRenderer[]	m_Renderer;		//!< 板の描画（板毎の材質で色を持つ）
		public int[]			m_UVRotate;		//!< UV 90°単位ローテート数（0..3）
	}

	private static Batch[]	s_Batch = new Batch[g_Batch_Max];

	//! @brief	パーティクル生成：ハンドルを返す（空きが無い時は -1）
	public static int CreateParticle(GameObject owner, int count, Material material, bool uv_random_rotate)
	{
		for (int handle = 0;handle < g_Batch_Max;++handle)
		{
			// A slot counts as free if it was never used, was cleared by DeleteParticle, or its
			// root was destroyed elsewhere, because Unity's null test is true for destroyed
			// objects.
			if (null == s_Batch[handle] || null == s_Batch[handle].m_Root)
			{
				Batch	batch = new Batch();
				batch.m_Root		= new GameObject(owner.name + "_Particle");
				batch.m_Root.layer	= owner.layer;
				batch.m_Quad		= new Transform[count];
				batch.m_Renderer	= new MeshRenderer[count];
				batch.m_UVRotate	= new int[count];

				for (int cnt = 0;cnt < count;++cnt)
				{
					GameObject	quad = new GameObject("Particle" + cnt);
					quad.layer = owner.layer;
					quad.transform.parent = batch.m_Root.transform;

					batch.m_Renderer[cnt] = quad.AddComponent<MeshRenderer>();
					// Each quad gets its own copy of the material, so the colour set in
					// UpdateParticle tints only that particle.
					batch.m_Renderer[cnt].sharedMaterial = new Material(material);
					batch.m_Renderer[cnt].localBounds = g_QuadXY;
					// The integer Random.Range excludes its upper bound, so each quad gets 0 to 3
					// quarter turns, chosen once for the batch's life.
					batch.m_UVRotate[cnt] = uv_random_rotate ? Random.Range(0, 4) : 0;
					batch.m_Quad[cnt] = quad.transform;

					// 更新されるまで出さない
					quad.SetActive(false);
				}

				s_Batch[handle] = batch;
				return handle;
			}
		}

		// Returned when all 64 slots hold live batches; UpdateParticle and DeleteParticle do
		// nothing for -1.
		return -1;
	}

	//! @brief	パーティクル更新：１粒に板１枚
	//! 	位置 = m_EmissivePos + matrix * m_Position
	//! 	回転 = 行列の回転 * m_Rotation（Billboard はカメラに正対）
	//! 	スケール = 行列のスケール * m_Scale、色 = m_Color
	//! 	寿命が尽きた粒・透明な粒は隠す。
	public static void UpdateParticle(int handle, Matrix4x4 matrix, ParticleInfo[] infos, eSpriteType sprite_type)
	{
		if (handle < 0 || null == s_Batch[handle].m_Root)
		{
			return;
		}
		Batch	batch = s_Batch[handle];

		// 行列の軸から回転とスケール
		Vector3		axis_x = matrix.MultiplyVector(Vector3.right);
		Vector3		axis_y = matrix.MultiplyVector(Vector3.up);
		Vector3		axis_z = matrix.MultiplyVector(Vector3.forward);
		// Lengths of the transformed unit axes give the matrix's scale per axis; for example, a
		// matrix that doubles X gives mtx_scale.x = 2.
		Vector3		mtx_scale = new Vector3(axis_x.magnitude, axis_y.magnitude, axis_z.magnitude);
		Quaternion	mtx_rotate = Quaternion.identity;
		// LookRotation needs non-zero forward and up vectors, so a Y or Z axis scaled to zero
		// falls back to the identity rotation.
		if (0.0f < mtx_scale.y && 0.0f < mtx_scale.z)
		{
			mtx_rotate = Quaternion.LookRotation(axis_z, axis_y);
		}

		Camera		camera = GlobalDataManage.Camera;
		bool		horizontal = (eSpriteType.Horizontal == sprite_type);

		for (int cnt = 0;cnt < batch.m_Quad.Length;++cnt)
		{
			ParticleInfo	info = infos[cnt];
			// SetActive is called only when the visible state changes.
			bool			visible = (null != info) && !info.IsEnd() && (0.0f < info.m_Color.a);
			GameObject		quad = batch.m_Quad[cnt].gameObject;

			if (quad.activeSelf != visible)
			{
				quad.SetActive(visible);
			}
			if (!visible)
			{
				continue;
			}

			Quaternion	rotate;
			// Billboard copies the camera's rotation so the XY quad faces the view; with no camera
			// it uses the matrix rotation instead.
			if (eSpriteType.Billboard == sprite_type && null != camera)
			{
				rotate = camera.transform.rotation;
			}
			else
			{
				rotate = mtx_rotate * info.m_Rotation;
			}
			Vector3		scale = Vector3.Scale(mtx_scale, info.m_Scale);

			// UV の 90°回転：板を法線回りに回し縦横を入れ替える（覆う範囲は同じ）
			if (0 != batch.m_UVRotate[cnt])
			{
				float	angle = 90.0f * batch.m_UVRotate[cnt];
				if (horizontal)
				{
					rotate = rotate * Quaternion.Euler(0.0f, angle, 0.0f);
					// An odd count of quarter turns swaps the two in-plane scale axes so the quad
					// covers the same area; for example, (2,1,1) on an upright quad becomes
					// (1,2,1). Flat quads turn about Y and swap X and Z instead.
					if (1 == (batch.m_UVRotate[cnt] & 1))
					{
						scale = new Vector3(scale.z, scale.y, scale.x);
					}
				}
				else
				{
					rotate = rotate * Quaternion.Euler(0.0f, 0.0f, angle);
					if (1 == (batch.m_UVRotate[cnt] & 1))
					{
						scale = new Vector3(scale.y, scale.x, scale.z);
					}
				}
			}

			// MultiplyPoint3x4 includes the matrix's translation, which is added to the
			// world-space emission origin.
			batch.m_Quad[cnt].position		= info.m_EmissivePos + matrix.MultiplyPoint3x4(info.m_Position);
			batch.m_Quad[cnt].rotation		= rotate;
			batch.m_Quad[cnt].localScale	= scale;
			// The bounds follow the plane the quad lies in: XZ for Horizontal, XY otherwise.
			batch.m_Renderer[cnt].localBounds = horizontal ? g_QuadXZ : g_QuadXY;
			batch.m_Renderer[cnt].sharedMaterial.color = info.m_Color;
		}
	}

	//! @brief	パーティクル削除
	public static void DeleteParticle(int handle)
	{
		if (handle < 0)
		{
			return;
		}
		if (null != s_Batch[handle].m_Root)
		{
			Object.Destroy(s_Batch[handle].m_Root);
		}
		s_Batch[handle] = null;
	}
}
