using UnityEngine;

public class ParticleRecycler : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem e;
    [SerializeField]
    private float duration;

    private void Start()
    {
        // Invoke looks the method up by name, so renaming SelfRecycle breaks this.
        Invoke("SelfRecycle", duration);
    }

    private void SelfRecycle()
    {
        e.Recycle();
    }
}
