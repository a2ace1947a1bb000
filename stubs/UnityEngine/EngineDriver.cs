// Not Unity API: the engine's part of running a scene (frames with a fixed time step, input, focus,
// quit) and a text dump of the scene that stands in for the renderer.
using System.Linq;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine;

public static class EngineDriver
{
    public static bool quit;

    private static MonoBehaviour[] Behaviours() { return Object.FindObjectsOfType<MonoBehaviour>(); }
    private static MonoBehaviour[] All() { return GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray(); }

    public static void Frame()
    {
        Time.frameCount++;
        Time.time += Time.deltaTime;
        // An asynchronous load that may activate completes at the start of the next frame, before
        // any Start or Update, and only changes the active index; the scene's objects stay, where
        // Unity would replace them.
        foreach(AsyncOperation operation in SceneManager.loading.Where(o => o.allowSceneActivation).ToArray())
        {
            SceneManager.loading.Remove(operation);
            operation.isDone = true;
            SceneManager.LoadScene(operation.scene);
        }
        MonoBehaviour[] behaviours = Behaviours();
        foreach(MonoBehaviour b in behaviours)
            if(!b.started && b.enabled && b.gameObject.activeInHierarchy) { b.started = true; b.Send("Start"); }
        foreach(MonoBehaviour b in behaviours)
            if(b.enabled && b.gameObject.activeInHierarchy) b.Send("Update");
        foreach(MonoBehaviour b in All()) b.RunInvokes();
        foreach(MonoBehaviour b in Behaviours()) b.RunCoroutines();
        Input.mouseDown = false;
        Input.keyDown = KeyCode.None;
    }

    public static void Run(float seconds)
    {
        for(float end = Time.time + seconds - 0.0001f; !quit && Time.time < end; ) Frame();
    }

    public static void MousePress() { Input.mouseDown = true; Frame(); }
    public static void KeyPress(KeyCode key) { Input.keyDown = key; Frame(); }
    public static void PointerDown(GameObject target) { foreach(IPointerDownHandler h in target.components.OfType<IPointerDownHandler>()) h.OnPointerDown(new PointerEventData()); }
    public static void PointerUp(GameObject target) { foreach(IPointerUpHandler h in target.components.OfType<IPointerUpHandler>()) h.OnPointerUp(new PointerEventData()); }
    public static void Focus(bool focus) { foreach(MonoBehaviour b in Behaviours()) b.Send("OnApplicationFocus", focus); }

    public static void Quit()
    {
        foreach(MonoBehaviour b in Behaviours()) b.Send("OnApplicationQuit");
        foreach(MonoBehaviour b in All().Where(b => b.awoken)) b.Send("OnDestroy");
        // Nothing is torn down: objects stay in GameObject.all and only Run stops on quit, whereas
        // Unity's player would close.
        quit = true;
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
        Time.time = Time.frameCount = 0;
        quit = false;
    }

    public static string Dump()
    {
        StringBuilder text = new StringBuilder("Active scene: " + SceneManager.active + "\n");
        foreach(GameObject go in GameObject.all.Where(g => g.transform.parent == null)) Dump(go, "", text);
        return text.ToString();
    }

    private static void Dump(GameObject go, string indent, StringBuilder text)
    {
        if(!go.activeSelf) return;
        text.Append(indent + go.name + (EventSystem.current != null && EventSystem.current.currentSelectedGameObject == go ? " (selected)" : ""));
        foreach(Component c in go.components)
        {
            if(c is Text && ((Text)c).enabled) text.Append(" \"" + ((Text)c).text + "\"");
            Image image = c as Image;
            if(image != null && image.enabled) text.Append(" [image " + (image.sprite == null ? "none" : image.sprite.name) + (image.color.Equals(Color.white) ? "" : " " + image.color) + "]");
            if(c is Button) text.Append(((Button)c).enabled && ((Button)c).interactable ? " [button]" : " [button off]");
            if(c is CanvasGroup) text.Append(" [interactable " + ((CanvasGroup)c).interactable + ", alpha " + ((CanvasGroup)c).alpha + "]");
            if(c is Animator) foreach(var p in ((Animator)c).bools) text.Append(" [" + Animator.names[p.Key] + " " + p.Value + "]");
        }
        text.Append("\n");
        foreach(Transform child in go.transform.children) Dump(child.gameObject, indent + "  ", text);
    }
}
