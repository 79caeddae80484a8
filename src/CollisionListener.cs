/*
 * Records ground heights in PhysxConfiguration on start and forwards moving collisions to
 * CollisionManager.
 */
using UnityEngine;

public class CollisionListener : MonoBehaviour
{
    private void Start()
    {
        // Outside and board objects store their y position as the matching bottom level.
        if (gameObject.layer == PhysxConfiguration.PhysxOutside)
        {
            PhysxConfiguration.Instance.UnderOutsideBottom = transform.position.y;
        }
        else if (gameObject.layer == PhysxConfiguration.PhysxBoard)
        {
            PhysxConfiguration.Instance.UnderBoardBottom = transform.position.y;
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (gameObject != null)
        {
            // Contacts with zero relative velocity are not forwarded.
            if (collision.relativeVelocity.sqrMagnitude > 0)
            {
                CollisionManager.Instance.OnCollision(collision, gameObject);
            }
        }
    }
}
