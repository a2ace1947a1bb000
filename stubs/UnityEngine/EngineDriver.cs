// Not Unity API: the engine's part of running a scene (frames, input, focus, quit) and a text dump of
// the scene that stands in for the renderer.
using System.Linq;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class EngineDriver
    {
        public static bool quit;

        private static MonoBehaviour[] Behaviours()
        {
            return Object.FindObjectsOfType<MonoBehaviour>();
        }

        public static void Frame()
        {
            Time.frameCount++;
            Time.time += Time.deltaTime;
            foreach(AsyncOperation operation in SceneManager.loading.ToArray())
            {
                if(operation.allowSceneActivation)
                {
                    SceneManager.loading.Remove(operation);
                    operation.isDone = true;
                    SceneManager.LoadScene(operation.scene);
                }
            }
            MonoBehaviour[] behaviours = Behaviours();
            foreach(MonoBehaviour b in behaviours)
            {
                if(!b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    b.Send("Start");
                }
            }
            foreach(MonoBehaviour b in behaviours)
            {
                if(b.enabled && b.gameObject.activeInHierarchy)
                    b.Send("Update");
            }
            foreach(MonoBehaviour b in Behaviours())
                b.RunInvokes();
            foreach(MonoBehaviour b in Behaviours())
                b.RunCoroutines();
            Input.mouseDown = false;
            Input.keyDown = KeyCode.None;
        }

        public static void Run(float seconds)
        {
            float end = Time.time + seconds - 0.0001f;
            while(!quit && Time.time < end)
                Frame();
        }

        public static void MousePress()
        {
            Input.mouseDown = true;
            Frame();
        }

        public static void KeyPress(KeyCode key)
        {
            Input.keyDown = key;
            Frame();
        }

        public static void PointerDown(GameObject target)
        {
            foreach(IPointerDownHandler handler in target.components.OfType<IPointerDownHandler>())
                handler.OnPointerDown(new PointerEventData());
        }

        public static void PointerUp(GameObject target)
        {
            foreach(IPointerUpHandler handler in target.components.OfType<IPointerUpHandler>())
                handler.OnPointerUp(new PointerEventData());
        }

        public static void Focus(bool focus)
        {
            foreach(MonoBehaviour b in Behaviours())
                b.Send("OnApplicationFocus", focus);
        }

        public static void Quit()
        {
            foreach(MonoBehaviour b in Behaviours())
                b.Send("OnApplicationQuit");
            foreach(GameObject go in GameObject.all.ToArray())
            {
                foreach(MonoBehaviour b in go.components.OfType<MonoBehaviour>().Where(b => b.awoken))
                    b.Send("OnDestroy");
            }
            quit = true;
            Debug.Log("Application quit");
        }

        // Empties the scene and resets the engine's state, for tests.
        public static void Clear()
        {
            GameObject.all.Clear();
            SceneManager.loading.Clear();
            SceneManager.active = 0;
            EventSystem.current = null;
            Application.platform = RuntimePlatform.LinuxPlayer;
            Application.reachability = null;
            Time.time = 0f;
            Time.frameCount = 0;
            quit = false;
        }

        public static string Dump()
        {
            StringBuilder text = new StringBuilder("Active scene: " + SceneManager.active + "\n");
            foreach(GameObject go in GameObject.all.Where(g => g.transform.parent == null))
                Dump(go, "", text);
            return text.ToString();
        }

        private static void Dump(GameObject go, string indent, StringBuilder text)
        {
            if(!go.activeSelf)
                return;
            text.Append(indent + go.name);
            if(EventSystem.current != null && EventSystem.current.currentSelectedGameObject == go)
                text.Append(" (selected)");
            foreach(Component c in go.components)
            {
                Text label = c as Text;
                Image image = c as Image;
                Button button = c as Button;
                CanvasGroup group = c as CanvasGroup;
                Animator animator = c as Animator;
                if(label != null && label.enabled)
                    text.Append(" \"" + label.text + "\"");
                if(image != null && image.enabled)
                    text.Append(" [image " + (image.sprite == null ? "none" : image.sprite.name) + " " + image.color + "]");
                if(button != null)
                    text.Append(button.enabled && button.interactable ? " [button]" : " [button off]");
                if(group != null)
                    text.Append(" [group interactable=" + group.interactable + " alpha=" + group.alpha + "]");
                if(animator != null)
                {
                    foreach(var parameter in animator.bools)
                        text.Append(" [" + Animator.names[parameter.Key] + "=" + parameter.Value + "]");
                }
            }
            text.Append("\n");
            foreach(Transform child in go.transform.children)
                Dump(child.gameObject, indent + "  ", text);
        }
    }
}
