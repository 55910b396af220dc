[System.Serializable]
public class SpinRotator : UnityEngine.MonoBehaviour
{
    public UnityEngine.Vector3 mySpeed;

    public SpinRotator () 
    {
        mySpeed = new UnityEngine.Vector3 (0f, 0f, 0f);
    }
    public virtual void Update () 
    {
        // Rotates by mySpeed degrees every second, whatever the frame rate.
        this.transform.Rotate(mySpeed * UnityEngine.Time.deltaTime);
    }
}
