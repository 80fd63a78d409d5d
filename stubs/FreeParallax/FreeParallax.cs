// Stand-in for the Free Parallax asset's components. The project's copy is driven by hand: Tick
// scrolls each element's objects by Speed times the element's ratio, along x (or y when not
// horizontal); SetMaskColor keeps the mask colour. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class FreeParallax : MonoBehaviour
{
    public Camera parallaxCamera;
    public float Speed;
    public bool IsHorizontal = true;
    public List<FreeParallaxElement> Elements = new List<FreeParallaxElement>();
    public Color maskColor = Color.white;

    public void Tick(float a_fElapsed)
    {
        foreach (FreeParallaxElement element in Elements)
        {
            float amount = Speed * element.SpeedRatio * a_fElapsed;
            Vector3 move = IsHorizontal ? new Vector3(amount, 0f, 0f) : new Vector3(0f, amount, 0f);
            foreach (GameObject obj in element.GameObjects)
            {
                obj.transform.localPosition = obj.transform.localPosition + move;
            }
        }
    }

    public void SetMaskColor(Color a_color)
    {
        maskColor = a_color;
    }
}

[Serializable]
public class FreeParallaxElement
{
    public List<GameObject> GameObjects = new List<GameObject>();
    public float SpeedRatio = 1f;
}
