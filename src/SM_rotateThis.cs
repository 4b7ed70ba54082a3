/*
 * Spins the object every frame at rotationSpeedX/Y/Z degrees per second, scaled by deltaTime so
 * the rate does not depend on frame rate. The default is 90 degrees per second about X.
 */
using System;
[Serializable]
public class SM_rotateThis : UnityEngine.MonoBehaviour
{
    public float rotationSpeedX;
    public float rotationSpeedY;
    public float rotationSpeedZ;
    private UnityEngine.Vector3 rotationVector;
    
    public SM_rotateThis()
    {
        rotationSpeedX = 90;
        rotationVector = new UnityEngine.Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ);
    }
    
    public virtual void Update()
    {
        this.transform.Rotate((new UnityEngine.Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ) * UnityEngine.Time.deltaTime));
    }
    
    public virtual void Main()
    {
    }
    
}
