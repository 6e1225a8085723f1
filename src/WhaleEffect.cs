/*
 * Spawns, positions and removes particle effects and 3D sounds in step with a whale model's legacy
 * Animation. Play picks the EffectDB entries for one whale type and motion and stores them in
 * three index-aligned arrays: entry data, effect handles and the child nodes they attach to.
 * LateUpdate turns animation time into frames at 30 per second and creates an effect when its
 * start frame lies in the window since the previous LateUpdate. While the effect is alive,
 * LateUpdate keeps it on its node when needed and deletes it once its end frame is crossed. Stop
 * releases all live handles and clears the arrays; Play calls it first, and OnDestroy calls it
 * too.
 */
using UnityEngine;

//-------------------------------------------------------------

public class WhaleEffect : MonoBehaviour
{
    private Animation m_Animation;
    /// <summary>
    /// State of the clip that is playing, read each LateUpdate to get the current frame.
    /// </summary>
    private AnimationState m_AnimeState;
    /// <summary>
    /// None means nothing is scheduled, and LateUpdate returns at once.
    /// </summary>
    private eWhaleMotion m_MotionID = eWhaleMotion.None;
    private EffectDB.EffectInfo[] m_EffectInfo;
    /// <summary>
    /// EffectManage handles, aligned by index with m_EffectInfo; -1 marks a slot with no live
    /// effect.
    /// </summary>
    private int[] m_EffectInst;
    /// <summary>
    /// Child found by node name when the effect spawns; it is reused later to follow that node.
    /// </summary>
    private GameObject[] m_EffectNode;
    /// <summary>
    /// Frame seen at the last LateUpdate; with the current frame it forms the half-open window in
    /// which start and end frames fire.
    /// </summary>
    private float m_PrevFrame;
    /// <summary>
    /// Counts blows during Rise so that only the first one is shown; set to zero in Start and in
    /// each Play.
    /// </summary>
    private int m_RiseBlowCount;
    private float m_Speed = 1.0f;

    //---------------------------------------------------------

    public void Play(eWhaleType whale_type, eWhaleMotion mtn_id)
    {
        // Clears the previous motion's effects so that handles from the old arrays are not lost.
        Stop();
        m_RiseBlowCount = 0;

        // Play can run before Start, so the Animation is fetched here as well.
        if (null == m_Animation)
        {
            m_Animation = GetComponentInChildren<Animation>();
        }

        EffectDB.EffectInfo[] info_array = EffectDB.GetEffectInfo(whale_type);

        // If the whale type has no entries, the state cleared by Stop stays, so LateUpdate does
        // nothing.
        if (null != info_array)
        {
            // A first pass counts the matching entries so that the three arrays can be sized
            // exactly before the second pass fills them.
            int eff_cnt = 0;

            for (int n = 0; n < info_array.Length; n++)
            {
                if (info_array[n].mtn_id == mtn_id)
                {
                    eff_cnt++;
                }
            }

            m_MotionID = mtn_id;
            m_AnimeState = m_Animation[WhaleMotion.GetMotionName(mtn_id)];
            m_EffectInfo = new EffectDB.EffectInfo[eff_cnt];
            m_Speed = 1.0f;
            m_EffectInst = new int[eff_cnt];
            // Starts the window at the clip's current time, e.g. 1.5 s gives frame 45, so that
            // frames already passed do not fire.
            m_PrevFrame = m_AnimeState.time * 30.0f;
            m_EffectNode = new GameObject[eff_cnt];

            int cnt = 0;

            for (int n = 0; n < info_array.Length; n++)
            {
                if (info_array[n].mtn_id == mtn_id)
                {
                    m_EffectInfo[cnt] = info_array[n];
                    m_EffectInst[cnt] = -1;
                    m_EffectNode[cnt] = null;
                    cnt++;
                }
            }
        }
    }

    public void Stop()
    {
        // Only drops the array; the node objects belong to the model and are not destroyed.
        if (null != m_EffectNode)
        {
            m_EffectNode = null;
        }

        if (null != m_EffectInst)
        {
            for (int n = 0; n < m_EffectInst.Length; n++)
            {
                if (-1 != m_EffectInst[n])
                {
                    EffectManage.DeleteEffect(m_EffectInst[n]);
                }

                m_EffectInst[n] = -1;
            }

            m_EffectInst = null;
        }

        if (null != m_EffectInfo)
        {
            for (int n = 0; n < m_EffectInfo.Length; n++)
            {
                m_EffectInfo[n] = null;
            }

            m_EffectInfo = null;
        }

        m_AnimeState = null;
        m_MotionID = eWhaleMotion.None;
    }

    public float speed
    {
        get
        {
            return m_Speed;
        }

        set
        {
            // Clamped to 0 to 10 (e.g. 15 becomes 10), then pushed to each handle so running
            // effects change speed at once.
            m_Speed = Mathf.Clamp(value, 0.0f, 10.0f);

            if (null != m_EffectInst)
            {
                foreach (int n in m_EffectInst)
                {
                    EffectManage.SetSpeed(n, m_Speed);
                }
            }
        }
    }

    /// <summary>
    /// Returns the running time of the first Blow entry's effect, or -1 when nothing was played or
    /// the motion has no Blow entry.
    /// </summary>
    public float GetBlowTime()
    {
        if (null != m_EffectInfo)
        {
            for (int n = 0; n < m_EffectInfo.Length; n++)
            {
                if (eWhaleEffect.Blow == m_EffectInfo[n].effect_id)
                {
                    return EffectManage.GetTime(m_EffectInst[n]);
                }
            }
        }

        return -1.0f;
    }

    //---------------------------------------------------------

    void Start()
    {
        if (null == m_Animation)
        {
            m_Animation = GetComponentInChildren<Animation>();
        }

        m_RiseBlowCount = 0;
    }

    void Update()
    {
    }

    void OnDestroy()
    {
        Stop();
    }

    /// <summary>
    /// LateUpdate reads node transforms after this frame's animation pose has been applied.
    /// </summary>
    void LateUpdate()
    {
        if (eWhaleMotion.None == m_MotionID ||
            null == m_AnimeState ||
            null == m_EffectInfo ||
            null == m_EffectInst)
        {
            return;
        }

        //---

        float cur_frame = m_AnimeState.time * 30.0f;

        for (int n = 0; n < m_EffectInfo.Length; n++)
        {
            // A handle that is not alive, whether never created or already finished, is reset to
            // -1, so an entry can spawn again whenever its start frame is crossed.
            if (false == EffectManage.CheckAlive(m_EffectInst[n]))
            {
                m_EffectInst[n] = -1;

                // Fires when prev <= start < current; e.g. prev 29.5, current 30.5 and start 30
                // spawn the effect once.
                if ((m_PrevFrame <= m_EffectInfo[n].start_frame) &&
                    (m_EffectInfo[n].start_frame < cur_frame))
                {
                    m_EffectNode[n] = Utility.SearchChild(gameObject, m_EffectInfo[n].node_name);

                    // A missing node skips the spawn, and the slot stays -1.
                    if (null != m_EffectNode[n])
                    {
                        eWhaleEffect eff_id = m_EffectInfo[n].effect_id;
                        Vector3 node_scl = m_EffectNode[n].transform.lossyScale;

                        //---

                        bool exec_on = true;

                        // Rise shows only its first blow; Hyper shows a blow with 30% chance per
                        // start.
                        if (eWhaleEffect.Blow == eff_id)
                        {
                            if (eWhaleMotion.Rise == m_MotionID)
                            {
                                exec_on = (0 == m_RiseBlowCount++);                                
                            }

                            if (eWhaleMotion.Hyper == m_MotionID)
                            {
                                exec_on = (0.3f > Random.value);
                            }
                        }

                        if (exec_on)
                        {
                            eWhaleEffect use_eff_id = eff_id;

                            // The chosen variant depends on the motion, then on the node's world Y
                            // scale: below 10 picks Splash_w00 or Splash_w01, below 20 also allows
                            // Splash (e.g. scale 15), otherwise Splash_w01 or Splash.
                            if (eWhaleEffect.Splash == eff_id)
                            {
                                if (eWhaleMotion.Flipper == m_MotionID ||
                                    eWhaleMotion.Pecslap == m_MotionID ||
                                    eWhaleMotion.Peduncle == m_MotionID ||
                                    eWhaleMotion.Taleslap_up == m_MotionID ||
                                    eWhaleMotion.Taleslap_down == m_MotionID)
                                {
                                    use_eff_id = eWhaleEffect.SplashE;
                                }
                                else
                                {
                                    if (10.0f > node_scl.y)
                                    {
                                        int[] eff_id_list = { (int)eWhaleEffect.Splash_w00, (int)eWhaleEffect.Splash_w01 };
                                        use_eff_id = (eWhaleEffect)Utility.RandomSelect(eff_id_list);
                                    }
                                    else if (20.0f > node_scl.y)
                                    {
                                        int[] eff_id_list = { (int)eWhaleEffect.Splash_w00, (int)eWhaleEffect.Splash_w01, (int)eWhaleEffect.Splash };
                                        use_eff_id = (eWhaleEffect)Utility.RandomSelect(eff_id_list);
                                    }
                                    else
                                    {
                                        int[] eff_id_list = { (int)eWhaleEffect.Splash_w01, (int)eWhaleEffect.Splash };
                                        use_eff_id = (eWhaleEffect)Utility.RandomSelect(eff_id_list);
                                    }
                                }
                            }

                            m_EffectInst[n] = EffectManage.CreateEffect(use_eff_id);

                            Vector3 node_pos = m_EffectNode[n].transform.position;

                            // Water effects are placed at height 0 while keeping the node's X and
                            // Z.
                            if (m_EffectInfo[n].is_water)
                            {
                                node_pos.y = 0.0f;
                            }

                            Vector3 mdl_ang = gameObject.transform.eulerAngles;

                            // Keeps only the model's yaw, so the effect turns with the whale but
                            // stays upright.
                            mdl_ang.x = 0.0f;
                            mdl_ang.z = 0.0f;

                            EffectManage.SetTransform(m_EffectInst[n], node_pos, mdl_ang, node_scl);
                            EffectManage.SetSpeed(m_EffectInst[n], m_Speed);

                            //---

                            if (eWhaleEffect.Blow == eff_id)
                            {
                                if (10.0f <= node_scl.y)
                                {
                                    SoundManage.Play3D(gameObject, SoundManage.e3D.Whale_Blow);
                                }
                            }
                            else if (eWhaleEffect.Splash == eff_id)
                            {
                                if (10.0f <= node_scl.y)
                                {
                                    SoundManage.Play3D(gameObject, SoundManage.e3D.Whale_Splash_L);
                                }
                                else if (6.0f <= node_scl.y)
                                {
                                    SoundManage.Play3D(gameObject, SoundManage.e3D.Whale_Splash_S);
                                }
                                else
                                {
                                    if (0.5f <= Random.value)
                                    {
                                        SoundManage.Play3D(gameObject, SoundManage.e3D.Whale_Splash_SS1);
                                    }
                                    else
                                    {
                                        SoundManage.Play3D(gameObject, SoundManage.e3D.Whale_Splash_SS2);
                                    }
                                }
                            }

                            //---
                        }
                    }
                }
            }
            else
            {
                // A following effect is moved to its node each frame while the animation plays,
                // using the node's current scale.
                if (m_Animation.isPlaying && m_EffectInfo[n].is_follow)
                {
                    Vector3 node_pos = m_EffectNode[n].transform.position;

                    if (m_EffectInfo[n].is_water)
                    {
                        node_pos.y = 0.0f;
                    }

                    Vector3 mdl_ang = gameObject.transform.eulerAngles;

                    mdl_ang.x = 0.0f;
                    mdl_ang.z = 0.0f;

                    EffectManage.SetTransform(m_EffectInst[n], node_pos, mdl_ang, m_EffectNode[n].transform.lossyScale);
                }

                // An end frame of 0 or less never ends the effect here; it runs until it dies or
                // Stop is called.
                if ((0.0f < m_EffectInfo[n].end_frame) &&
                    (m_PrevFrame <= m_EffectInfo[n].end_frame) && 
                    (m_EffectInfo[n].end_frame < cur_frame))
                {
                    EffectManage.DeleteEffect(m_EffectInst[n]);
                    m_EffectInst[n] = -1;
                }
            }
        }

        //---

        m_PrevFrame = cur_frame;
    }

}

//-------------------------------------------------------------
