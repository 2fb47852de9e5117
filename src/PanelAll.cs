/*
 * Finds a PanelAll component in the loaded scenes and returns its transform; both scene cases do
 * the same lookup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PanelAll : MonoBehaviour
{
   public static Transform GetPanelAll()
   {
        if (SceneManager.GetActiveScene().buildIndex == (int)SCENENAME.MENU)
        {
            return FindObjectOfType<PanelAll>().transform;
        }
        return FindObjectOfType<PanelAll>().transform;
   }
}
