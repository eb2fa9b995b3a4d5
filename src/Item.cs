/*
 * Serializable description of one enemy entry: which kind to spawn, its hand damage, attack rate,
 * health and speed, how many to spawn and the timing gaps around it, plus a boss flag.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Item
{
    public enum EnemiesChoose
    {
        Grim,
        BigGrim,
        DarkAura,
        Death,
        FireBall,
        Punisher,
        CrystalDrake,
        Silencer,
        Skelly,
        Walker,
        CutThroatBitch,
        Rage,
        DamnedSoul
    };

    
    /// <summary>
    /// Hidden from the inspector, as are the trigger gap and the two lists below.
    /// </summary>
    [HideInInspector]
    public GameObject Enemy;
    [SerializeField]
    public EnemiesChoose EnemyChoice;

    [Header("Enemy Parameters")]
    public float DamageToHand;
    public float AttackRate;
    public float Health;
    public float MovementSpeed;
    /// <summary>
    /// Defaults to 1, giving a single enemy per entry.
    /// </summary>
    public float EnemyNumber = 1;

    [Header("Spawn Parameters")]
    public float multEnTimeGap;
    public float screenTimeGap;
    [HideInInspector]
    public float eventTriggerTimeGap;
    public float nextEnemyTimer;

    [HideInInspector]
    [Header("Health Event")]
    public List<float> nextEventHealthFact;

    [HideInInspector]
    [Header("Choosing Window")]
    public List<int> ChoosingWindow;

    public bool IsBoss;

    public Item(Item clone) { }
}
