/*
 * Drives a small preview panel, reached from the pause and QGAMEOVER screens, that shows the
 * picture and name of one gun that is still locked. Show picks the gun, redirecting to a random
 * locked one when the requested gun is owned or has no entry, and hides the panel when none are
 * left. ResetGun only re-rolls curGun and hides the old picture; the new pick appears on the next
 * Show(true, curGun), which WpRecommend issues when its popup closes.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class WpRecommend2 : MonoBehaviour
{
    public static WpRecommend2 wpRecommendScript;
    public GameObject wpRecommendObj;

    [HideInInspector]
    public GUNS curGun;
    UILabel wpName;

    Transform bg1;
    ArrayList al = new ArrayList();

    void Awake()
    {
    }

    void Start()
    {
        bg1 = wpRecommendObj.transform.Find("Bg1");
        wpRecommendScript = this;
        wpRecommendObj.SetActive(false);
        wpName = wpRecommendObj.transform.Find("front/GunName").GetComponent<UILabel>();
    }

    public void Show(bool bShow, GUNS gun = GUNS.NULL)
    {
        if (bShow)
        {
            // Hides the previous gun's picture while curGun still names it, before the new gun is
            // assigned.
            ShowWeapon(false);
            WeaponR weapon = GameR.weaponManager.GetWeapon((int)gun);
            if (weapon == null || (weapon.active == true && gun != GUNS.BOMB))
            {
                Debug.Log("wp:" + weapon);
                Debug.Log("gun:" + gun);
                int ret = ShowRandowGun();
                if (ret != -1)
                {
                    Debug.Log("ret:" + ret);
                    Show(true, (GUNS)ret);
                }
                else
                {
                    curGun = GUNS.NULL;
                    wpRecommendObj.SetActive(false);
                }

                return;
            }

            curGun = gun;
            ShowWeapon(bShow);
            wpName.text = weapon.name;
        }
        else
        {
            ShowWeapon(false);
        }

        wpRecommendObj.SetActive(bShow);
    }

    public void ResetGun()
    {
        // Hides the current picture before re-rolling, since ShowWeapon can only hide the gun that
        // curGun names.
        ShowWeapon(false);
        int ret = ShowRandowGun();
        if (ret != -1)
            curGun = (GUNS)ret;
        else
            curGun = GUNS.NULL;
    }

    public int ShowRandowGun()
    {
        al.Clear();
        for (int i = 0; i < 12; i++)
        {
            if (GameR.weaponManager.GetWeapon(i).active == false)
                al.Add(i);
        }

        int ret = -1;
        if (al.Count > 0) ret = (int)al[Random.Range(0, al.Count)];
        return ret;
    }

    /// <summary>
    /// Shows or hides the picture for curGun; NULL matches no case and changes nothing. Every gun
    /// case turns the background on, even when hiding.
    /// </summary>
    void ShowWeapon(bool bShow)
    {
        switch (curGun)
        {
            case GUNS.M16:
                ShowBg(3);
                wpRecommendObj.transform.Find("front/M16").gameObject.SetActive(bShow);
                break;
            case GUNS.AWP:
                ShowBg(1);
                wpRecommendObj.transform.Find("front/AWP").gameObject.SetActive(bShow);
                break;
            case GUNS.AK47:
                ShowBg(3);
                wpRecommendObj.transform.Find("front/AK47").gameObject.SetActive(bShow);
                break;
            case GUNS.SL8G:
                ShowBg(3);
                wpRecommendObj.transform.Find("front/SL8G").gameObject.SetActive(bShow);
                break;
            case GUNS.AS50:
                ShowBg(Random.Range(1, 4));
                wpRecommendObj.transform.Find("front/AS50").gameObject.SetActive(bShow);
                break;
            case GUNS.M400:
                ShowBg(2);
                wpRecommendObj.transform.Find("front/M400").gameObject.SetActive(bShow);
                break;
            case GUNS.WA2000:
                ShowBg(Random.Range(1, 4));
                wpRecommendObj.transform.Find("front/WA2000").gameObject.SetActive(bShow);
                break;
            case GUNS.deagle:
                ShowBg(2);
                wpRecommendObj.transform.Find("front/Deagle").gameObject.SetActive(bShow);
                break;
            case GUNS.P90:
                ShowBg(1);
                wpRecommendObj.transform.Find("front/P90").gameObject.SetActive(bShow);
                break;
            case GUNS.M249:
                ShowBg(1);
                wpRecommendObj.transform.Find("front/M249").gameObject.SetActive(bShow);
                break;
            case GUNS.MG3:
                ShowBg(1);
                wpRecommendObj.transform.Find("front/" + GUNS.MG3).gameObject.SetActive(bShow);
                break;
            case GUNS.Gatling:
                ShowBg(1);
                wpRecommendObj.transform.Find("front/" + GUNS.Gatling).gameObject.SetActive(bShow);
                break;
            case GUNS.BOMB:
                ShowBg(1);
                wpRecommendObj.transform.Find("front/Bomb").gameObject.SetActive(bShow);
                break;
        }
    }

    void ShowBg(int i)
    {
        bg1.gameObject.SetActive(true);
    }
}
