using UnityEngine;
using UnityEngine.Events;

// Listens for the back key while enabled and invokes what the scene wires to onBack.
public class BackButtonController : MonoBehaviour
{
    public UnityEvent onBack = new UnityEvent();

    private void OnEnable()
    {
        InputController.Instance.AddInputListener(this);
    }

    private void OnDisable()
    {
        InputController.Instance.RemoveInputListener(this);
    }
}
