/*
 * Fades out a flat color overlay. FadeIn builds a one-pixel texture of the color, puts it on a
 * GUITexture added to painFadeObj and starts DoFade. DoFade lowers the alpha of this object's
 * GUITexture from 1 to 0 over fadeLength seconds, then destroys this object and the texture.
 */
using UnityEngine;
using System.Collections;

public class PainFade : MonoBehaviour
{

    [HideInInspector]
    public GameObject painFadeObj;

    public void FadeIn(Color color, float fadeLength)
    {
        Texture2D newTexture = new Texture2D(1, 1);
        newTexture.SetPixel(0, 0, color);
        newTexture.Apply();
        
        painFadeObj.layer = 14;
        painFadeObj.AddComponent<GUITexture>();
        painFadeObj.transform.position = new Vector3(0.5f, 0.5f, 1000);
        painFadeObj.GetComponent<GUITexture>().texture = newTexture;
        StartCoroutine(DoFade(fadeLength, true));
    }

    private IEnumerator DoFade(float fadeLength, bool destroyTexture)
    {
        float time = 0.0f;
        Vector4 tempColorVec = GetComponent<GUITexture>().color;
        tempColorVec.w = 0;
        GetComponent<GUITexture>().color = tempColorVec;

        while (time < fadeLength)
        {
            time += Time.deltaTime;
            // InverseLerp(fadeLength, 0, time) equals 1 - time / fadeLength, clamped to 0..1; with
            // fadeLength 2, time 0.5 gives alpha 0.75.
            tempColorVec.w = Mathf.InverseLerp(fadeLength, 0, time);
            GetComponent<GUITexture>().color = tempColorVec;
            yield return 0;
        }

        Destroy(gameObject);

        if (destroyTexture)
        {
            Destroy(GetComponent<GUITexture>().texture);
        }
    }
}
