/*
 * Provides a method that hides this text by deactivating its GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class Boss_FightText : MonoBehaviour {
    // Use this for initialization
    void Start ()
    {
        
	}

    void Update()
    {
       
    }

  
    public void TurnOff_Text()
    {
        gameObject.SetActive(false);
    }
}
