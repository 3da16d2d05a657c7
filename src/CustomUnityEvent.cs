/*
 * Wraps a serializable parameterless UnityEvent so all Inspector-assigned listeners run through
 * ExecuteAllMethod.
 */
using UnityEngine;
using System;

public class CustomUnityEvent : MonoBehaviour {

    [Serializable]
    public class CustomEvent : UnityEngine.Events.UnityEvent
    {
    }
    [SerializeField]
    public CustomEvent Event;

    public void ExecuteAllMethod()
    {
        Event.Invoke();
    }
}
