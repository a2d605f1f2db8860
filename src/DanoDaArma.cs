/*
 * Acts as a weapon hitbox that, while enabled, hits each other collider at most once. It damages
 * the collider's Vida and pushes its ReceptorDeForca away from the wielder, using the values last
 * given to SetarAtaque.
 */
using System.Collections.Generic;
using UnityEngine;

public class DanoDaArma : MonoBehaviour
{
    [SerializeField] private Collider meuCollider;
    private List<Collider> jaColidiuCom = new List<Collider>();
    private int dano;
    private float knockback;
    void OnEnable()
    {
        // Re-enabling starts a fresh swing, so targets hit by the previous one can be hit again.
        jaColidiuCom.Clear();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other == meuCollider) //colline com quem?
            return;

        if (jaColidiuCom.Contains(other)) //ja colidiu comigo antes?
            return;

        jaColidiuCom.Add(other); //se não colidiu, eu adiciono na lista de jaColidiuCom

        if(other.TryGetComponent(out Vida vida))
            vida.CausarDano(dano);

        if(other.TryGetComponent(out ReceptorDeForca receptorDeForca))
        {
            // The push points from the owner's collider to the target and is normalized, so its
            // strength is just knockback.
            Vector3 direcao = (other.transform.position - meuCollider.transform.position).normalized;
            receptorDeForca.AdicionarForca(direcao * knockback);
        }
    
    }

    public void SetarAtaque(int dano, float knockback)
    {
        this.dano = dano;
        this.knockback = knockback;
    }

}
