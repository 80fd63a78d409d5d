/// <summary>
/// A callback type taking a parallax, an element, an amount, a GameObject and a Renderer.
/// </summary>
public delegate void FreeParallaxElementRepositionLogicFunction( FreeParallax p, FreeParallaxElement element, float amount, UnityEngine.GameObject obj, UnityEngine.Renderer r);
