/// <summary>
/// Each frame, measures this object's distance to target into one shared static value.
/// </summary>
[System.Serializable]
public class DistanceChecker : UnityEngine.MonoBehaviour
{
    [System.NonSerialized]
    public static float Distance;
    public UnityEngine.Transform target;

    public void Update()
    {
        Distance = UnityEngine.Vector3.Distance(transform.position, target.position);
    }
}
