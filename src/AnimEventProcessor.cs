using System;
using UnityEngine;

/// <summary>
/// Sits on an effect prefab beside its Animator. The clips' animation events call OnAnimEvent with
/// the event's name, which is handed on to onEvent.
/// </summary>
public class AnimEventProcessor : MonoBehaviour
{
    public Action<string> onEvent = null;

    public void OnAnimEvent(string a_strEventName)
    {
        if (onEvent != null)
        {
            onEvent(a_strEventName);
        }
    }
}
