using System.Collections.Generic;
using UnityEngine;

// Hands the back key to the last added listener.
public class InputController : MonoBehaviour
{
    public static InputController Instance;
    private List<BackButtonController> listeners = new List<BackButtonController>();

    private void Awake()
    {
        Instance = this;
    }

    public void AddInputListener(BackButtonController listener)
    {
        listeners.Remove(listener);
        listeners.Add(listener);
    }

    public void RemoveInputListener(BackButtonController listener)
    {
        listeners.Remove(listener);
    }

    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape) && listeners.Count > 0)
            listeners[listeners.Count - 1].onBack.Invoke();
    }
}
