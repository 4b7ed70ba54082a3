/*
 * Drifts the object right at 0.75 units per second. Once x passes 18 it jumps back to x = -18, so
 * it loops over the same 36-unit span.
 */
using System;
[Serializable]
public class cloudMover : UnityEngine.MonoBehaviour
{
    
    public cloudMover()
    {
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        var position = this.transform.position;
        position.x = (position.x + (UnityEngine.Time.deltaTime * 0.75f));
        this.transform.position = position;
        if ((this.transform.position.x > 18))
        {
            var vector = this.transform.position;
            vector.x = -18;
            this.transform.position = vector;
        }
    }
    
    public virtual void Main()
    {
    }
}
