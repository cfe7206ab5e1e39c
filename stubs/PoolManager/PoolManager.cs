// Stand-in for PathologicalGames PoolManager: the named pools; a pool asked for by a name no scene
// object registered is made on a new object of that name.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames {
	public static class PoolManager {
		public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
	}

	public class SpawnPoolsDict {
		Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

		public SpawnPool this[string poolName] {
			get {
				SpawnPool pool;
				if (!pools.TryGetValue(poolName, out pool) || pool == null) {
					pool = new GameObject(poolName).AddComponent<SpawnPool>();
					pool.poolName = poolName;
					pools[poolName] = pool;
				}
				return pool;
			}
		}

		internal void Add(SpawnPool pool) {
			pools[pool.poolName] = pool;
		}
	}
}
