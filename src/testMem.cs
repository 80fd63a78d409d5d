/*
 * A MonoBehaviour that draws four IMGUI buttons in OnGUI; only the GC button does anything,
 * forcing a full garbage collection, and the other three have empty handlers.
 */
using UnityEngine;

public class testMem : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }

    void OnGUI()
    {
        if( GUILayout.Button( "创建", new GUILayoutOption[ 0 ] ) )
        {
        }

        if( GUILayout.Button( "销毁实例", new GUILayoutOption[ 0 ] ) )
        {
        }

        if( GUILayout.Button( "销毁模板", new GUILayoutOption[ 0 ] ) )
        {
        }

        if( GUILayout.Button( "GC", new GUILayoutOption[ 0 ] ) )
        {
            System.GC.Collect();
        }
    }
}
