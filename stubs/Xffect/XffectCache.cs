// Stand-in for Xffect's XffectCache (an empty holder; the game only keeps a reference to it).
using UnityEngine;

namespace Xft {
	public class XffectCache : MonoBehaviour {
	}
}
