/*
 * Exposes one AnimationCurve, starting with no keys, on a component.
 */
using UnityEngine;

public class CustomCurve : MonoBehaviour
{
    public AnimationCurve curve0 = new AnimationCurve();
}
