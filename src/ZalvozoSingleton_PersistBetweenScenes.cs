using UnityEngine;

// Base of the singletons that live across scenes. The first Inst finds the instance in the scene
// or makes one on its own GameObject kept by DontDestroyOnLoad; T's Awake runs inside that call.
// A destroyed instance (== null) is made again on the next Inst. All logic is here, as the
// subclasses declare their own private Awake.
public class ZalvozoSingleton_PersistBetweenScenes<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T inst;
	private static bool creating;

	public static T Inst
	{
		get
		{
			if (inst == null)
			{
				inst = FindObjectOfType<T>();
				// While T's Awake runs, a nested Inst finds the half-made instance above, or gets
				// null rather than a second copy.
				if (inst == null && !creating)
				{
					creating = true;
					GameObject obj = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(obj);
					try
					{
						inst = obj.AddComponent<T>();
					}
					finally
					{
						creating = false;
					}
				}
			}
			return inst;
		}
	}
}
