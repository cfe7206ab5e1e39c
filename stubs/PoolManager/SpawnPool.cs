// Stand-in for PathologicalGames SpawnPool: Spawn instantiates the prefab under the pool (or
// reactivates a despawned copy of it), Despawn deactivates; indexing lists the spawned items.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames {
	public class SpawnPool : MonoBehaviour {
		public string poolName = "";
		List<Transform> spawned = new List<Transform>();
		List<Transform> despawned = new List<Transform>();
		Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();

		void Awake() {
			if (poolName == "")
				poolName = name;
			PoolManager.Pools.Add(this);
		}

		public int Count { get { return spawned.Count; } }

		public Transform this[int index] { get { return spawned[index]; } }

		public Transform Spawn(Transform prefab) {
			Transform inst = despawned.Find(t => t != null && prefabOf[t] == prefab);
			if (inst != null) {
				despawned.Remove(inst);
			} else {
				inst = Object.Instantiate(prefab.gameObject).transform;
				inst.parent = transform;
				prefabOf[inst] = prefab;
			}
			inst.gameObject.SetActive(true);
			spawned.Add(inst);
			return inst;
		}

		public void Despawn(Transform instance) {
			if (!spawned.Remove(instance))
				return;
			instance.gameObject.SetActive(false);
			despawned.Add(instance);
		}
	}
}
