/*
 * Gives the object a one-time random rotation in Start, drawing each axis from minus to plus its
 * maximum. By default only Y varies, up to ±360 degrees, because the X and Z maxima stay 0.
 */
using System;
[Serializable]
public class SM_randomRotation : UnityEngine.MonoBehaviour
{
    public float rotationMaxX;
    public float rotationMaxY;
    public float rotationMaxZ;
    
    public SM_randomRotation()
    {
        rotationMaxY = 360;
    }
    
    public virtual void Start()
    {
        var x = UnityEngine.Random.Range(-rotationMaxX, rotationMaxX);
        var y = UnityEngine.Random.Range(-rotationMaxY, rotationMaxY);
        var z = UnityEngine.Random.Range(-rotationMaxZ, rotationMaxZ);
        this.transform.Rotate(x, y, z);
    }
    
    public virtual void Main()
    {
    }
    
}
