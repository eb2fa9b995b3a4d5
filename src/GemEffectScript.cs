/*
 * Gem effects: MakeBGem spawns a blue gem under ParentGO and tweens it to a random destination,
 * and AddGems shrinks a given gem toward a point and destroys it when the one-second tween ends.
 */
using System.Collections.Generic;
using UnityEngine;

public class GemEffectScript : MonoBehaviour
{
    public static GemEffectScript _inst;
    public GameObject OriginPosition;
    public List<GameObject> DestinationPosition;
    public GameObject ParentGO;
    public GameObject BlueGemEffect;
    // Use this for initialization
    void Start()
    {
        _inst = this;
    }

    public void MakeBGem()
    {
        GameObject TempGem = Instantiate(BlueGemEffect, OriginPosition.transform.position, Quaternion.identity);
        TempGem.transform.SetParent(ParentGO.transform);
        iTween.ScaleTo(TempGem, Vector3.one, 1.0f);
        // Integer Random.Range excludes 3, so it picks index 0, 1 or 2 and the list needs at least
        // three entries.
        iTween.MoveTo(TempGem, DestinationPosition[Random.Range(0, 3)].transform.position, 1.0f);
    }

    public void AddGems(GameObject GO, Vector3 pos)
    {
        iTween.ScaleTo(GO, Vector3.zero, 1.0f);
        iTween.MoveTo(GO, pos, 1.0f);
        Destroy(GO, 1.0f);
    }
}
