using UnityEngine;

/// <summary>Screen effects of a match: the heal flash and the result effect.</summary>
public class QDT : MonoBehaviour
{
    public static QDT qdt;
    public GameObject addBlood;
    public GameObject result;

    void Awake()
    {
        qdt = this;
    }

    void Start()
    {
        addBlood.SetActive(false);
        result.SetActive(false);
    }

    public void ShowResult(bool bShow, bool bWin)
    {
        result.SetActive(bShow);
    }

    public void ShowAddBlood()
    {
        addBlood.SetActive(true);
        Invoke("HideAddBlood", 1);
    }

    void HideAddBlood()
    {
        addBlood.SetActive(false);
    }
}
