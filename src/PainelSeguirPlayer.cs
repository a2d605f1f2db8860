/*
 * Each late frame turns this panel to face the same way as the camera.
 */
using UnityEngine;

public class PainelSeguirPlayer : MonoBehaviour
{
    public Transform camera;
    void LateUpdate()
    {
        transform.LookAt(transform.position + camera.forward);
    }
}
