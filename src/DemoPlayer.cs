/*
 * Plays a prefab's camera animation on a given camera and puts the camera back afterwards. Create
 * makes an empty GameObject carrying this component and stores the camera and prefab. Unity then
 * calls Start, which saves the camera pose, clones the prefab and plays the clip of the first
 * Animation in it. While that clip plays, each Update copies a node under the clone's DemoCam
 * child onto the camera, and OnDestroy restores the saved pose and destroys the clone.
 */
using UnityEngine;

public class DemoPlayer : MonoBehaviour
{
    private Camera			m_Camera;
    private GameObject		m_Prefab;
    private GameObject		m_Demo_Obj       = null;
    private Animation		m_Demo_Anime     = null;
    private GameObject		m_Attach_Camera  = null;
    private GameObject		m_Attach_CameraRev = null;
    private Vector3         m_Backup_Pos = Vector3.zero;
    private Quaternion      m_Backup_Rot = new Quaternion( 0,0,0,0 );
    private float		    m_Backup_Fov = 0f;

    // ---------------------------------------
    static public DemoPlayer Create( Camera camera, GameObject demo_prefab )
    {
		// The name joins the prefab's string form. The clone made in Start is not parented under
		// this root, so OnDestroy has to delete it separately.
		GameObject root = new GameObject("DemoPlayer "+demo_prefab);
		if( null != root )
		{
			root.transform.localPosition = Vector3.zero;
			root.transform.localRotation = Quaternion.identity;
			root.transform.localScale    = Vector3.one;

			DemoPlayer player = root.AddComponent<DemoPlayer>();
			if( null != player )
			{
				player.m_Camera      = camera;
				player.m_Prefab      = demo_prefab;
				return player;
			}
		}

		return null;
	}

    /// <summary>
    /// The animation field stays null until Start has run, so this reports true in the same frame
    /// as Create.
    /// </summary>
    public bool IsEnd() { return (null == m_Demo_Anime) || !m_Demo_Anime.isPlaying; }

    // ---------------------------------------
    private void Start()
    {
        if( null != m_Camera )
        {
            m_Backup_Pos = m_Camera.transform.position;
            m_Backup_Rot = m_Camera.transform.rotation;
            m_Backup_Fov = m_Camera.fieldOfView;
        }

        GameObject obj = Object.Instantiate(m_Prefab) as GameObject;
        m_Demo_Obj         = obj;
        m_Demo_Anime       = obj.GetComponentInChildren(typeof(Animation)) as Animation;
        m_Demo_Anime.Play( m_Demo_Anime.clip.name );

        m_Attach_Camera    = Utility.SearchChild( obj, "DemoCam" );
        m_Attach_CameraRev = new GameObject("Camera Revert");
        m_Attach_CameraRev.transform.parent        = m_Attach_Camera.transform;
        m_Attach_CameraRev.transform.localPosition = Vector3.zero;
        // The helper node is turned 180 degrees about Y under DemoCam, so the camera faces
        // opposite to DemoCam's forward axis.
        m_Attach_CameraRev.transform.localRotation = Quaternion.Euler(0, 180, 0);
        m_Attach_CameraRev.transform.localScale    = Vector3.one;
    }

    private void Update()
    {
        if( null != m_Camera && null != m_Demo_Anime && m_Demo_Anime.isPlaying )
        {
            m_Camera.transform.position = m_Attach_CameraRev.transform.position;
            m_Camera.transform.rotation = m_Attach_CameraRev.transform.rotation;
            // DemoCam's animated X scale is read as the field of view in degrees.
            m_Camera.fieldOfView = m_Attach_Camera.transform.localScale.x;
        }
    }
    
    private void OnDestroy()
    {
        // Restores the pose saved in Start and destroys the demo it made; if Start never ran, there
        // is neither.
        if( null != m_Camera && null != m_Demo_Obj )
        {
            m_Camera.transform.position = m_Backup_Pos;
            m_Camera.transform.rotation = m_Backup_Rot;
            m_Camera.fieldOfView = m_Backup_Fov;
        }
        if( null != m_Demo_Obj )
        {
            Object.Destroy( m_Demo_Obj );
        }
    }
}
