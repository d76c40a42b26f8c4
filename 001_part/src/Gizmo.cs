/*
 * Draws a radius-one wire sphere at this object's position whenever gizmos are drawn, selected or
 * not.
 */
using UnityEngine;

public class Gizmo : MonoBehaviour
{
    void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position, 1);
    }
    
}
