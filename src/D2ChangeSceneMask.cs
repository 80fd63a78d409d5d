/*
 * While active and enabled, pushes its color to the current scene's parallax mask every frame, if
 * a scene exists.
 */
using UnityEngine;

public class D2ChangeSceneMask : MonoBehaviour
{
    public Color color = Color.white;
    
    // Update is called once per frame
    void Update()
    {
        if (isActiveAndEnabled)
        {
            var scene = D2Scene.Get();
            if (scene != null)
            {
                scene.parallax.SetMaskColor(color);
            }
        }
    }
}
