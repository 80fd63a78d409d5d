/*
 * Builds and tears down a scene. Init creates an empty root, puts a camera prefab and the scene
 * prefab under it, wires the camera controller into the scene's parallax, and publishes the scene
 * through the static Get. UpdateScene turns an integer elapsed time into a float by dividing by
 * Utility.floatRate, then ticks the camera and the parallax. Vector3Int is a fixed-point vector
 * whose integer components are scaled by the Utility rates. ToVector3 and FromVector3 convert to
 * and from Unity floats, and its products are rescaled so they stay in the same units.
 */
using System;
using UnityEngine;
using cs;

/* class */
public class D2SceneData
{
	public string	scenePrefabPath = string.Empty;
	public Vector3	scenePos = Vector3.zero;
	public string	sceneLogicPath = string.Empty;
	public bool		isFrameSync = false;
}

public class D2Scene
{
    /* const valude */
    public enum ECameraMoveType
    {
        Invalid=0,
        MoveToTarget,
        MoveAndScaleWithRange,
    }

	/* static method */
	private static D2Scene	ms_scene = null;

	/// <summary>
	/// Returns the scene whose Init last completed, or null before any Init and after a Destroy.
	/// </summary>
	public static D2Scene Get()
	{
		return ms_scene;
	}

	/* member method */
	public GameObject sceneRoot
	{
		get
		{
			return m_objRoot;
		}
	}

    public FreeParallax parallax
    {
        get
        {
            return m_parallax;
        }
    }

    public D2CameraController cameraController
    {
        get
        {
            return m_cameraController;
        }
    } 

	public void Init(string a_scenePrefabPath, Vector3Int a_scenePos, Vector3Int a_cameraPos)
	{
		// A second Init on the same instance is ignored until Destroy clears the flag, so the
		// prefabs are not created twice over one root.
		if(m_bInited)
			return;

		m_bInited = true;

		m_objRoot = new GameObject();
		// Every scene root sits 200 units above the world origin, and the scene prefab's position
		// set below is local to this root.
		m_objRoot.transform.position = new Vector3(0.0f, 200.0f, 0.0f);
		m_objRoot.name = cs.Utility.GetFileName(a_scenePrefabPath, false);

        m_assetCamera = Singleton<AssetManager>.Get().CreateObject("Main/Battle/Camera/BattleCamera.prefab", typeof(GameObject), false);
		// Passing false keeps the prefab's local transform, so it sits relative to the root
		// instead of keeping its world placement.
		m_assetCamera.gameObject.transform.SetParent(m_objRoot.transform, false);

        // The controller has to exist before the parallax is wired up below, because that step
        // reads its camera.
        m_cameraController = new D2CameraController();
        // The camera position arrives in fixed-point units and is converted to floats here.
        m_cameraController.Initialize(m_assetCamera.gameObject.GetComponent<Camera>(), a_cameraPos.ToVector3());

        m_assetObjScene = Singleton<AssetManager>.Get().CreateObject(a_scenePrefabPath, typeof(GameObject), false);
		Transform trans = m_assetObjScene.gameObject.transform;
		trans.SetParent(m_objRoot.transform, false);
        trans.localPosition = a_scenePos.ToVector3();

        // The scene prefab's root object must carry a FreeParallax; otherwise the next line throws
        // NullReferenceException.
        m_parallax = m_assetObjScene.gameObject.GetComponent<FreeParallax>();
        m_parallax.parallaxCamera = m_cameraController.camera;
        m_parallax.Speed = 0.0f;

		// Published last, so Get returns this scene only once every step above has completed.
		ms_scene = this;
	}

	public void Destroy()
	{
		// Cleared first so that Init can rebuild this instance after teardown.
		m_bInited = false;

		if(m_assetObjScene != null)
		{
			Singleton<AssetManager>.Get().DestroyObject(m_assetObjScene);
			m_assetObjScene = null;
		}

		if(m_assetCamera != null)
		{
			Singleton<AssetManager>.Get().DestroyObject(m_assetCamera);
			m_assetCamera = null;
		}

		if(m_objRoot != null)
		{
			// Assets went back through AssetManager first; UnityEngine.Object.Destroy only takes
			// effect at the end of the frame.
			UnityEngine.Object.Destroy(m_objRoot);
			m_objRoot = null;
		}

		ms_scene = null;
	}

	public void UpdateScene(int a_timeElapsed)
	{
        // Elapsed time arrives as a fixed-point integer; with a rate of 1000, say, 16 becomes
        // 0.016.
        float dt = a_timeElapsed / Utility.floatRate;

        // The null checks let this run before Init without touching anything.
        if (m_cameraController != null)
        {
            m_cameraController.Tick(dt);
        }

        if (m_parallax != null)
        {
            m_parallax.Tick(dt);
        }
	}

    //
    // member value
    //
    private ECameraMoveType m_cameraMoveType = ECameraMoveType.Invalid;
    private Vector3 m_cameraTargetPos;
    private Vector3 m_vec3MoveVelocity = Vector3.zero;


	private GameObject	m_objRoot = null;
    private GameObject m_objRootEntity = null;

    private AssetObj m_assetObjScene = null;
    private AssetObj m_assetCamera = null;
    
    private D2CameraController m_cameraController = null;
    private FreeParallax m_parallax = null;

    private bool m_bInited = false;
}

/// <summary>
/// Declared in the global namespace, so wherever UnityEngine is imported the short name Vector3Int
/// means this struct, and the Unity type has to be written in full.
/// </summary>
public struct Vector3Int
{
    public int x;   //   :   data = x / floatRate
    public int y;   //   :   data = y / floatRate
    public int z;   //   :   data = z / floatRate

    public Vector3Int(int a_nX, int a_nY, int a_nZ)
    {
        x = a_nX;
        y = a_nY;
        z = a_nZ;
    }

    public Vector3Int(Vector3Int a_copy)
    {
        x = a_copy.x;
        y = a_copy.y;
        z = a_copy.z;
    }

    /// <summary>
    /// Copies the raw components with no scaling, so a Unity vector (1,2,3) holds fixed-point
    /// values 1, 2 and 3, not 1.0, 2.0 and 3.0 once converted.
    /// </summary>
    public Vector3Int(UnityEngine.Vector3Int a_copy)
    {
        x = a_copy.x;
        y = a_copy.y;
        z = a_copy.z;
    }

    /// <summary>
    /// This is the sum of squares of the raw scaled components, so it is in rate-squared units. In
    /// the default unchecked context it wraps past int.MaxValue, and a single component of 46341 is
    /// already enough to do that.
    /// </summary>
    public int Square()
    {
        return x * x + y * y + z * z;
    }

    /// <summary>
    /// Each component becomes the fixed-point unit Utility.intRate, 0, or minus that unit,
    /// according to its sign; (-5, 0, 7) gives (-intRate, 0, intRate).
    /// </summary>
    public Vector3Int GetSign()
    {
        int nPositive = Utility.intRate;
        int nNegative = -Utility.intRate;

        Vector3Int sign = new Vector3Int();
        sign.x = x > 0 ? nPositive : x == 0 ? 0 : nNegative;
        sign.y = y > 0 ? nPositive : y == 0 ? 0 : nNegative;
        sign.z = z > 0 ? nPositive : z == 0 ? 0 : nNegative;

        return sign;
    }

    public Vector3 ToVector3()
    {
        // Integer components become floats by dividing by Utility.floatRate.
        return new Vector3(x / Utility.floatRate, y / Utility.floatRate, z / Utility.floatRate);
    }

    public static Vector3Int FromVector3(Vector3 a_pos)
    {
        // The cast truncates toward zero; with a rate of 1000, 1.2345 becomes 1234 and -1.2345
        // becomes -1234.
        return new Vector3Int((int)(a_pos.x * Utility.floatRate), (int)(a_pos.y * Utility.floatRate), (int)(a_pos.z * Utility.floatRate));
    }

    /// <summary>
    /// Returns the raw scaled components without converting them, and NoToLua keeps this method out
    /// of the Lua binding.
    /// </summary>
    [LuaInterface.NoToLua]
    public UnityEngine.Vector3Int ToUnityVector3Int()
    {
        UnityEngine.Vector3Int result = new UnityEngine.Vector3Int();
        result.x = x;
        result.y = y;
        result.z = z;
        return result;
    }

    /* static property */
    public static Vector3Int zero
    {
        get
        {
            return new Vector3Int(0, 0, 0);
        }
    }

    /// <summary>
    /// Each component is the fixed-point unit, so v * one returns v unchanged, since x * intRate /
    /// intRate is exact.
    /// </summary>
    public static Vector3Int one
    {
        get
        {
            return new Vector3Int(Utility.intRate, Utility.intRate, Utility.intRate);
        }
    }

    /* operator overload */
    public static Vector3Int operator +(Vector3Int a_left, Vector3Int a_right)
    {
        Vector3Int result = new Vector3Int(a_left);
        result.x += a_right.x;
        result.y += a_right.y;
        result.z += a_right.z;

        return result;
    }

    public static Vector3Int operator -(Vector3Int a_left, Vector3Int a_right)
    {
        Vector3Int result = new Vector3Int(a_left);
        result.x -= a_right.x;
        result.y -= a_right.y;
        result.z -= a_right.z;

        return result;
    }

    /// <summary>
    /// A component-wise product rescaled by intRate, so both operands and the result stay
    /// fixed-point. With intRate 1000, 2000 times 3000 gives 6000, i.e. 2 times 3 is 6. The raw
    /// product is formed before the division, so it can overflow int.
    /// </summary>
    public static Vector3Int operator *(Vector3Int a_left, Vector3Int a_right)
    {
        Vector3Int result = new Vector3Int();
        result.x = a_left.x * a_right.x / Utility.intRate;
        result.y = a_left.y * a_right.y / Utility.intRate;
        result.z = a_left.z * a_right.z / Utility.intRate;

        return result;
    }

    /// <summary>
    /// The scalar is fixed-point too. With intRate 1000, multiplying by 2000 doubles the vector,
    /// while multiplying by 2 gives x * 2 / 1000.
    /// </summary>
    public static Vector3Int operator *(Vector3Int a_left, int a_right)
    {
        Vector3Int result = new Vector3Int(a_left);
        result.x = result.x * a_right / Utility.intRate;
        result.y = result.y * a_right / Utility.intRate;
        result.z = result.z * a_right / Utility.intRate;

        return result;
    }

    public static bool operator ==(Vector3Int a_left, Vector3Int a_right)
    {
        return a_left.x == a_right.x && a_left.y == a_right.y && a_left.z == a_right.z;
    }

    public static bool operator !=(Vector3Int a_left, Vector3Int a_right)
    {
        return a_left.x != a_right.x || a_left.y != a_right.y || a_left.z != a_right.z;
    }

    /// <summary>
    /// ValueType.Equals compares the boxed fields one by one, which agrees with == for this struct.
    /// </summary>
    public override bool Equals(object obj)
    {
        return base.Equals(obj);
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
};
