// Stand-in for the maker's cross-promotion panel: shows or hides its object and raises the events.
using System;
using UnityEngine;

namespace ZalderexMoreGames;

public class MoreGamesPanelController : MonoBehaviour
{
    public static MoreGamesPanelController Instance;
    public event Action showPanelEvent, hidePanelEvent;

    private void Awake() { Instance = this; }
    public void Show() { gameObject.SetActive(true); showPanelEvent.Invoke(); }
    // What the panel's close button does.
    public void Hide() { gameObject.SetActive(false); hidePanelEvent.Invoke(); }
}
