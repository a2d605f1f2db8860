using UnityEngine;

public class Ragdoll : MonoBehaviour
{
    [SerializeField] private Animator anim;
    [SerializeField] private CharacterController controller;
    Collider[] todosColliders;
    Rigidbody[] todosRigidbodies;

    void Start()
    {
        // Passing true also collects components on inactive children; only objects tagged Ragdoll
        // are toggled later.
        todosColliders = GetComponentsInChildren<Collider>(true); //isso pega os componentes de todos os filhos, inclisive do personagem, mas a tag serve pra diferenciar
        todosRigidbodies = GetComponentsInChildren<Rigidbody>(true);

        // Starts animated, so physics bones stay kinematic until death switches them on.
        AlterarRagdoll(false);
    }

    public void AlterarRagdoll(bool isRagdoll) //ativa e desativa quem é collider e rigidbody quando o personagem troca entre ragdolll e animado
    {
        foreach (Collider col in todosColliders)
        {
            if (col.gameObject.CompareTag("Ragdoll"))
                col.enabled = isRagdoll;
        }

        foreach (Rigidbody rb in todosRigidbodies)
        {
            if (rb.gameObject.CompareTag("Ragdoll"))
            {
                // Kinematic bodies follow the animation; non-kinematic ones fall under gravity
                // when ragdolled.
                rb.isKinematic = !isRagdoll;
                rb.useGravity = isRagdoll;
            }
        }
        // The CharacterController and Animator are turned off in ragdoll mode so they don't fight
        // the physics bodies.
        controller.enabled = !isRagdoll;
        anim.enabled = !isRagdoll;
    }
}
