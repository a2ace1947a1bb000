// Stand-in for the Unity engine's UI, event system and scene API (Unity is not rebuilt).
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    public class Image : Behaviour { public Sprite sprite; public Color color = Color.white; }
    public class Button : Behaviour { public bool interactable = true; }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private UnityAction calls;
        public void AddListener(UnityAction call) { calls += call; }
        public void Invoke() { if(calls != null) calls(); }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
        public GameObject currentSelectedGameObject { get; private set; }
        private void Awake() { current = this; }
        /// <summary>
        /// Only stores the object; Unity also sends deselect and select events to the old and new
        /// selection.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
    }

    public class PointerEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public int buildIndex; }

    // Scenes are not written: a switch prints the index and makes it the active one.
    public static class SceneManager
    {
        internal static int active;
        internal static List<AsyncOperation> loading = new List<AsyncOperation>();

        public static Scene GetActiveScene() { return new Scene { buildIndex = active }; }
        public static void LoadScene(int sceneBuildIndex) { active = sceneBuildIndex; Debug.Log("Scene " + sceneBuildIndex + " loaded"); }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            Debug.Log("Scene " + sceneBuildIndex + " loading");
            AsyncOperation operation = new AsyncOperation { scene = sceneBuildIndex };
            loading.Add(operation);
            return operation;
        }
    }
}
