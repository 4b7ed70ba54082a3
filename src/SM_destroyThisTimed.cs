/*
 * Destroys its own GameObject destroyTime seconds after Start, five by default; the delay is read
 * once, in Start.
 */
using System;
[Serializable]
public class SM_destroyThisTimed : UnityEngine.MonoBehaviour
{
    public float destroyTime;
    
    public SM_destroyThisTimed()
    {
        destroyTime = 5;
    }
    
    public virtual void Start()
    {
        UnityEngine.Object.Destroy(this.gameObject, destroyTime);
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void Main()
    {
    }
    
}
