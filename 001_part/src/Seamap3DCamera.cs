/*
 * Moves a camera sideways so it lines up with a ship and can move it back. LookAtShip saves the
 * current position to lastPos, and ReturnToPlace restores it.
 */
using UnityEngine;
[System.Serializable]
public class Seamap3DCamera : MonoBehaviour {
    public Transform shipTrans;
    public Transform camTrans;
    public Vector3 lastPos;
    public float offset_a = - 1.738831f;
    public virtual void LookAtShip () {
        this.lastPos = camTrans.transform.position;
        // For example, ship x = 10 gives camera x = 10 - (-1.738831) = 11.738831. Only x changes.
        float num = shipTrans.position.x - this.offset_a;
        Vector3 position = camTrans.transform.position;
        float num2 = position.x = num;
        position = (camTrans.transform.position = position);
    }
    public virtual void ReturnToPlace () {
        // Calling LookAtShip twice first overwrites lastPos with the already moved position.
        camTrans.transform.position = lastPos;
    }
}
