/*
 * Keeps a pool of inactive copies of the valueManager prefab, built once in Start under Holder.
 * GetAValueManager hands out the first inactive copy after setting its child Text's string and
 * font size and moving it to the spawn object. It returns null when every copy is active, and a
 * copy rejoins the pool once something deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ValueManager : MonoBehaviour {
    public GameObject valueManager;

    //Creating Pool
    public List<GameObject> valuesManager;

    public int valuePoolSize;

    private GameObject tempvalueReturn;
    private int valueMonitor;

    public List<GameObject> values;
    public int valuesNumber;

    public GameObject Holder;

    void Start () {
        CreatePool();
    }
	
	void Update ()
    {
	    
	}

    public GameObject GetAValueManager(GameObject SpawnPosition, string reqText, int fontSize)
    {
        tempvalueReturn = null;

        for (int i = 0; i < valuesManager.Count; i++)
        {
            if(!valuesManager[i].activeInHierarchy)
            {
                tempvalueReturn = valuesManager[i];
                // The true argument lets the search find the Text while the copy is still
                // inactive.
                tempvalueReturn.GetComponentInChildren<Text>(true).text = reqText;
                tempvalueReturn.transform.position = SpawnPosition.transform.position;
                tempvalueReturn.GetComponentInChildren<Text>(true).fontSize = fontSize;
                tempvalueReturn.gameObject.SetActive(true);
                break;
            }
        }

        return tempvalueReturn;
    }

    public void CreatePool()
    {
        for (int i = 0; i < valuePoolSize; i++)
        {
            // With no prefab assigned the pool stays empty, and every request returns null.
            if (valueManager != null)
            {
                GameObject tempValue = Instantiate(valueManager, this.transform.position, this.transform.rotation);
                tempValue.transform.parent = Holder.transform;
                tempValue.transform.localScale = Vector3.one;
                valuesManager.Add(tempValue);
                tempValue.SetActive(false);
            }
        }
    }
}
