/*
 * Spins the object's X euler angle at speed degrees per second, 45 by default. The angle builds up
 * in tmpDelta and is written each frame with Y and Z held at -90.
 */
using System;
[Serializable]
public class simpleRotator : UnityEngine.MonoBehaviour
{
    public float speed;
    private float tmpDelta;
    
    public simpleRotator()
    {
        speed = 45f;
    }
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        tmpDelta += (speed * UnityEngine.Time.deltaTime);
        this.transform.eulerAngles = new UnityEngine.Vector3(tmpDelta, -90, -90);
    }
    
    public virtual void Main()
    {
    }
}
