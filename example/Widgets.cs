/*
 * Small builders that create named GameObjects under a parent and attach widget components.
 * MenuScene, MapScene and Prefabs compose them into scene trees. Every helper goes through Add,
 * which goes through Node, so each object gets its name, parent and active flag the same way.
 */
using UnityEngine;

/// <summary>What a scene file holds: objects under a parent, widgets, and buttons wired to their
/// responses.</summary>
public static class Widgets
{
    public static GameObject Node(Transform parent, string name, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        // Passing false builds the object hidden, for panels the screen components show later.
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(Transform parent, string name, bool active = true) where T : Component
    {
        return Node(parent, name, active).AddComponent<T>();
    }

    public static UILabel Label(Transform parent, string name, string text = "")
    {
        UILabel label = Add<UILabel>(parent, name);
        label.text = text;
        return label;
    }

    public static UISprite Sprite(Transform parent, string name, bool active = true)
    {
        UISprite sprite = Add<UISprite>(parent, name, active);
        // The sprite name is set to the node's name, which is what Host.Show prints after
        // "sprite".
        sprite.spriteName = name;
        return sprite;
    }

    public static UISlider Slider(Transform parent, string name, float value, EventDelegate.Callback onChange = null)
    {
        UISlider slider = Add<UISlider>(parent, name);
        slider.value = value;
        // The callback is added after the initial value is set, so setting that value cannot call
        // the response.
        if (onChange != null)
            slider.onChange.Add(new EventDelegate(onChange));
        return slider;
    }

    public static GameObject Button(Transform parent, string name, EventDelegate.Callback response, bool active = true)
    {
        GameObject go = Node(parent, name, active);
        // BtnClick is the component Host's click command looks for. UIButton's onClick holds the
        // response.
        go.AddComponent<BtnClick>();
        go.AddComponent<UIButton>().onClick.Add(new EventDelegate(response));
        return go;
    }

    public static void Buttons(Transform parent, EventDelegate.Callback response, params string[] names)
    {
        foreach (string name in names)
            Button(parent, name, response);
    }

    /// <summary>A popup panel with its Close button.</summary>
    public static T Popup<T>(Transform parent, string name, string panelName, string text) where T : PopupUI
    {
        // The PopupUI constraint is what provides panelObj and PopupBtnResponse here.
        T popup = Add<T>(parent, name);
        popup.panelObj = Node(popup.transform, panelName);
        Label(popup.panelObj.transform, "Text", text);
        Button(popup.panelObj.transform, "Close", popup.PopupBtnResponse);
        return popup;
    }

    /// <summary>Buttons of a prefab, wired as the prefab asset is.</summary>
    public static void WirePrefab(string path, EventDelegate.Callback response)
    {
        var prefab = (GameObject)Resources.Load(path);
        // Searches inactive children too. Only buttons with an empty onClick get the response, so
        // buttons the prefab already wires keep their own.
        foreach (UIButton button in prefab.GetComponentsInChildren<UIButton>(true))
            if (button.onClick.Count == 0)
                button.onClick.Add(new EventDelegate(response));
    }
}
