/*
 * ScriptableObject asset storing a list of storyline items and a hand punch damage upgrade value,
 * both editable in the Unity Inspector.
 */
using UnityEngine;
using System.Collections.Generic; 

public class Database: ScriptableObject {
	
	//============================== Complete STORYLINE
	[Header("Complete Storyline")]
	[Header("Storyline")]
	public List<Item> Stroyline_Difficulty;
	[Header("Hand Damage Upgrades")]
	public float HandPunchDamage_UPG;
}
