// Stand-in for the Unity engine's animation, UI, event system and scene API (Unity is not rebuilt).
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public float normalizedTime;
    }

    // Every state is a 1 s clip that starts when a parameter changes value.
    public class Animator : Behaviour
    {
        internal static Dictionary<int, string> names = new Dictionary<int, string>();
        internal SortedDictionary<int, bool> bools = new SortedDictionary<int, bool>();
        private float changed = -1000f;

        public static int StringToHash(string name)
        {
            int hash = name.GetHashCode();
            names[hash] = name;
            return hash;
        }

        public void SetBool(string name, bool value)
        {
            SetBool(StringToHash(name), value);
        }

        public void SetBool(int id, bool value)
        {
            if(GetBool(id) != value)
                changed = Time.time;
            bools[id] = value;
        }

        public bool GetBool(string name)
        {
            return GetBool(StringToHash(name));
        }

        public bool GetBool(int id)
        {
            bool value;
            bools.TryGetValue(id, out value);
            return value;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            AnimatorStateInfo info = new AnimatorStateInfo();
            info.normalizedTime = Time.time - changed;
            return info;
        }
    }

    public class CanvasGroup : Component
    {
        public bool interactable = true;
        public float alpha = 1f;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private UnityAction calls;

        public void AddListener(UnityAction call)
        {
            calls += call;
        }

        public void Invoke()
        {
            if(calls != null)
                calls();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;

        public GameObject currentSelectedGameObject { get; private set; }

        private void Awake()
        {
            current = this;
        }

        public void SetSelectedGameObject(GameObject selected)
        {
            currentSelectedGameObject = selected;
        }
    }

    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    // Scenes are not written: a switch only prints the index and makes it the active one.
    public static class SceneManager
    {
        internal static int active;
        internal static List<AsyncOperation> loading = new List<AsyncOperation>();

        public static Scene GetActiveScene()
        {
            Scene scene = new Scene();
            scene.buildIndex = active;
            return scene;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            active = sceneBuildIndex;
            Debug.Log("Scene " + sceneBuildIndex + " loaded");
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            AsyncOperation operation = new AsyncOperation();
            operation.scene = sceneBuildIndex;
            loading.Add(operation);
            Debug.Log("Scene " + sceneBuildIndex + " loading");
            return operation;
        }
    }
}

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool allowSceneActivation = true;
        public bool isDone;
        internal int scene;

        internal override bool Ready()
        {
            return isDone;
        }
    }
}
