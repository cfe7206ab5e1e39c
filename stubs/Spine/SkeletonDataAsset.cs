// Stand-in for Spine's SkeletonDataAsset (an empty asset; nothing is read from it).
public class SkeletonDataAsset : UnityEngine.Object {
}
