/*
 * Moves this object onto the target's position each frame, after Update.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    public Transform targetTransform;

    void LateUpdate()
    {
        this.transform.position = targetTransform.position;
    }
}
