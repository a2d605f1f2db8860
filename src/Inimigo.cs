using UnityEngine;

/// <summary>
/// Quando a Vida do inimigo morre: liga o ragdoll, deixa de ser alvo e conta a morte para o player.
/// </summary>
public class Inimigo : MonoBehaviour
{
    [SerializeField] private Vida vida;
    [SerializeField] private Ragdoll ragdoll;
    [SerializeField] private Alvo alvo;
    public PlayerStateMachine player;

    void OnEnable()
    {
        vida.OnMorre += Morrer;
    }

    void OnDisable()
    {
        vida.OnMorre -= Morrer;
    }

    void Morrer()
    {
        ragdoll.AlterarRagdoll(true);
        Destroy(alvo); //OnDestruido tira ele do Alvejador
        player.inimigosMortos++;
    }
}
