using UnityEngine;

/// <summary>
/// Holds only a Ranged or Melee tag for inspector setup; no logic uses it here.
/// </summary>
public class EnemyImpulseStop_Col : MonoBehaviour {
    
  public enum EnemyType
  {
    Ranged, Melee
  };

    public EnemyType EnemyChoice;

    // Use this for initialization
    void Start () {

  }
	
  // Update is called once per frame
  void Update () {
	
  }
}
