// Stand-in for the NGUI library (not this project's code): the widgets the screens set and read.
// Nothing is drawn; each widget keeps its state for the host to show.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName = "";
    public float fillAmount = 1;
}

public class UISlider : UIWidget
{
    public float value;
    /// <summary>Run when the player moves the slider.</summary>
    public List<EventDelegate> onChange = new List<EventDelegate>();

    /// <summary>The older name of value.</summary>
    public float sliderValue { get { return value; } set { this.value = value; } }
}

public class UIButton : MonoBehaviour
{
    /// <summary>The button whose onClick is running.</summary>
    public static UIButton current;
    public List<EventDelegate> onClick = new List<EventDelegate>();
}

public class EventDelegate
{
    public delegate void Callback();
    readonly Callback callback;

    public EventDelegate(Callback call) { callback = call; }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate d in list.ToArray()) d.callback();
    }
}

/// <summary>Plays from its start to its end over duration seconds.</summary>
public class UITweener : MonoBehaviour
{
    public float duration = 0.3f;
    /// <summary>0 at the start, 1 at the end.</summary>
    public float tweenFactor = 1;

    public void ResetToBeginning() { tweenFactor = 0; }

    public void PlayForward() { enabled = true; }

    void Update() { tweenFactor = Mathf.Min(1, tweenFactor + Time.deltaTime / duration); }
}

public class TweenScale : UITweener { }

public class TweenAlpha : UITweener { }
