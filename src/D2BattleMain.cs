using UnityEngine;
using cs;

/// <summary>
/// The battle's main loop. A battle begun from a D2SceneData builds its scene, runs its logic file
/// and starts its frame manager (frame-synced over the network, or local); each tick then drives
/// the frame manager and the scene, in milliseconds.
/// </summary>
public class D2BattleMain : Singleton<D2BattleMain>
{
    private D2Scene m_scene = null;
    private IFrameManager m_frameManager = null;
    private float m_fMillisecondRemainder = 0f;

    public IFrameManager frameManager
    {
        get { return m_frameManager; }
    }

    public void StartBattle(D2SceneData a_data)
    {
        EndBattle();
        m_scene = new D2Scene();
        m_scene.Init(a_data.scenePrefabPath, Vector3Int.FromVector3(a_data.scenePos), Vector3Int.zero);
        if (a_data.isFrameSync)
        {
            m_frameManager = new D2FrameSyncManager();
        }
        else
        {
            m_frameManager = new FrameLocalManager();
        }
        if (!string.IsNullOrEmpty(a_data.sceneLogicPath))
        {
            Singleton<LuaManager>.Get().DoFile(a_data.sceneLogicPath);
        }
        m_frameManager.StartFrame(new FrameData());
    }

    public void EndBattle()
    {
        if (m_frameManager != null)
        {
            m_frameManager.StopFrame();
            m_frameManager = null;
        }
        if (m_scene != null)
        {
            m_scene.Destroy();
            m_scene = null;
        }
    }

    /// <summary>
    /// a_fElapsed is in seconds; the fraction of a millisecond left over is carried to the next
    /// tick.
    /// </summary>
    public void Tick(float a_fElapsed)
    {
        float fMilliseconds = a_fElapsed * Utility.floatRate + m_fMillisecondRemainder;
        int nMilliseconds = (int)fMilliseconds;
        m_fMillisecondRemainder = fMilliseconds - nMilliseconds;

        if (m_frameManager != null)
        {
            m_frameManager.UpdateFrame(nMilliseconds);
        }
        D2Scene scene = D2Scene.Get();
        if (scene != null)
        {
            scene.UpdateScene(nMilliseconds);
        }
    }

    protected override void _Clear()
    {
        EndBattle();
    }
}
