/*
 * Serializable settings for one spawn wave; the constructor sets type, spawn delay and enemy
 * count, leaving nextEnemySpawnEvent at zero.
 */
using System;
using UnityEngine;

[Serializable]
public class Wave  {
	public EnemyType enemyType;
	public float nextEnemySpawnEvent;
	public float spawnDelay;
	public int numberOfEnemies;
	
	public Wave(EnemyType enemyType,float spawnDelay, int numberOfEnemies){
		this.enemyType = enemyType;
		this.spawnDelay = spawnDelay;
		this.numberOfEnemies = numberOfEnemies;
	}
}
